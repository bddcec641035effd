// Stand-in for NGUI: only the members that the project's scripts call. It draws nothing.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color32 color;
	public string spriteName;

	/// <summary>
	/// With no atlas to read a size from, the sprite keeps the size it has.
	/// </summary>
	public void MakePixelPerfect()
	{
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public static class NGUITools
{
	/// <summary>
	/// A copy of the prefab's hierarchy (names, layers, active states and local transforms) under
	/// parent.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject copy = new GameObject(prefab.name);
		copy.layer = prefab.layer;
		copy.SetActive(prefab.activeSelf);
		copy.transform.parent = parent.transform;
		copy.transform.localPosition = prefab.transform.localPosition;
		copy.transform.localRotation = prefab.transform.localRotation;
		copy.transform.localScale = prefab.transform.localScale;
		foreach (Transform child in prefab.transform)
		{
			AddChild(copy, child.gameObject);
		}
		return copy;
	}
}
