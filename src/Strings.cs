using System.Collections.Generic;
using MiniJSONs;
using UnityEngine;

/// <summary>
/// The interface's texts, read once from Resources/Text/Strings: a JSON object keyed by each
/// StringID's number.
/// </summary>
public static class Strings
{
	private static IDictionary<string, object> _texts;

	/// <summary>
	/// A text with no entry is logged and reads as an empty string.
	/// </summary>
	public static string Get(StringID id)
	{
		if (_texts == null)
		{
			TextAsset textAsset = Resources.Load<TextAsset>("Text/Strings");
			_texts = (textAsset == null ? null : Json.Deserialize(textAsset.text) as IDictionary<string, object>) ?? new Dictionary<string, object>();
		}
		object text;
		if (_texts.TryGetValue(((int)id).ToString(), out text))
		{
			return (string)text;
		}
		Debug.LogError("No text for " + id + ".");
		return string.Empty;
	}
}
