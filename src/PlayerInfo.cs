using System;
using System.Collections.Generic;
using System.IO;
using MiniJSONs;
using UnityEngine;

/// <summary>
/// The player's state, saved as a JSON object in &lt;persistentDataPath&gt;/PlayerInfo.txt:
/// currentHelmet, unlockedHelmets (helm names), hasShownHelmetCustmoizationPopup and
/// helmetCustomizationData (the HelmetCustomizationData string).
/// </summary>
public class PlayerInfo
{
	private static PlayerInfo _instance;

	public Helmets.HelmType currentHelmet;
	public bool hasShownHelmetCustmoizationPopup;

	/// <summary>
	/// True when no save was found.
	/// </summary>
	public bool isFreshInstall;

	private List<Helmets.HelmType> _unlockedHelmets = new List<Helmets.HelmType>();

	public HelmetCustomizationData HelmetCustomizationData { get; private set; }

	/// <summary>
	/// Loaded from the save on first use.
	/// </summary>
	public static PlayerInfo Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PlayerInfo();
				_instance.Load();
			}
			return _instance;
		}
	}

	private static string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "PlayerInfo.txt"); }
	}

	private void Load()
	{
		string customizationData = null;
		isFreshInstall = !File.Exists(SavePath);
		if (!isFreshInstall)
		{
			IDictionary<string, object> saved = Json.Deserialize(File.ReadAllText(SavePath)) as IDictionary<string, object>;
			currentHelmet = (Helmets.HelmType)Enum.Parse(typeof(Helmets.HelmType), (string)saved["currentHelmet"]);
			foreach (object helm in (List<object>)saved["unlockedHelmets"])
			{
				_unlockedHelmets.Add((Helmets.HelmType)Enum.Parse(typeof(Helmets.HelmType), (string)helm));
			}
			hasShownHelmetCustmoizationPopup = (bool)saved["hasShownHelmetCustmoizationPopup"];
			customizationData = (string)saved["helmetCustomizationData"];
		}
		HelmetCustomizationData = new HelmetCustomizationData(customizationData);
	}

	/// <summary>
	/// A helm that is always unlocked, or one that the player has unlocked.
	/// </summary>
	public bool isHelmetUnlocked(Helmets.HelmType helmType)
	{
		return Helmets.helmData[helmType].unlockType == Helmets.UnlockType.alwaysUnlocked || _unlockedHelmets.Contains(helmType);
	}

	public void Save()
	{
		List<string> unlockedHelmets = _unlockedHelmets.ConvertAll(helm => helm.ToString());
		Dictionary<string, object> saved = new Dictionary<string, object>();
		saved.Add("currentHelmet", currentHelmet.ToString());
		saved.Add("unlockedHelmets", unlockedHelmets);
		saved.Add("hasShownHelmetCustmoizationPopup", hasShownHelmetCustmoizationPopup);
		saved.Add("helmetCustomizationData", HelmetCustomizationData.ToSerializedString());
		File.WriteAllText(SavePath, Json.Serialize(saved));
	}
}
