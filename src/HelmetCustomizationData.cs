/*
 * Stores three flags for each theme of each helm (owned, active, seen), read from one string and
 * written back to one. The constructor parses text like
 * Helm=Theme#owns:active:seen,Theme#...;Helm=... into a map of maps, and every query and setter
 * works on that map. Queries check it against the HelmetThemes.helmetCustomThemes catalog, and a
 * theme with no entry counts as unseen, unowned and inactive. Setters replace entries and raise
 * IsDirty, and ToSerializedString writes the map back in the format the constructor reads.
 */
using System;
using System.Collections.Generic;

public class HelmetCustomizationData
{
	/// <summary>
	/// A helm whose theme list failed to load maps to an empty map, which reads as no data.
	/// </summary>
	private Dictionary<Helmets.HelmType, Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>> _customizationData;
	/// <summary>
	/// Raised by every setter call whose theme id is not NONE, even when SetThemeActive then logs
	/// and changes nothing. No method in this class clears it.
	/// </summary>
	private bool _dirty;

	/// <summary>
	/// A null or empty string gives an empty map, so every query returns false until a setter adds
	/// entries.
	/// </summary>
	public HelmetCustomizationData(string helmCustomizationData)
	{
		LoadCustomizationData(helmCustomizationData);
	}

	/// <summary>
	/// Starts true and ANDs in the seen flag of each theme marked new in this update, so a helm
	/// with no new themes returns true. The catalog indexer throws for a helm that is not a key, so
	/// check DoesHelmHaveThemes first.
	/// </summary>
	public bool AreAllNewThemesSeenForHelm(Helmets.HelmType helmType)
	{
		bool isSeen = true;
		foreach(HelmetThemes.HelmetTheme theme in HelmetThemes.helmetCustomThemes[helmType])
		{
			if(theme.isNewInThisUpdate)
			{
				isSeen = isSeen && HasThemeBeenSeen(helmType, theme.identifier);
			}
		}
		return isSeen;
	}

	/// <summary>
	/// Checks the theme catalog, not the loaded flags, so a helm can have themes before any flags
	/// are saved for it.
	/// </summary>
	public bool DoesHelmHaveThemes(Helmets.HelmType helmType)
	{
		return HelmetThemes.helmetCustomThemes.ContainsKey(helmType);
	}

	/// <summary>
	/// Parses the part of one helm after '='. An empty string or more than two themes returns an
	/// empty map. A theme without exactly three values is logged and left out.
	/// </summary>
	private Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> GetCustomizationValues(string rawValues)
	{
		Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> retVal = new Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>();
		if(!string.IsNullOrEmpty(rawValues))
		{
			string[] splitData = rawValues.Split(',');
			if(splitData.Length > 0 && splitData.Length <= 2)
			{
				for(int i = 0; i < splitData.Length; i++)
				{
					// Text before the first '#' is the theme name and the part after it holds the
					// flags. An entry with no '#' throws at themeRawData[1]. That exception, like
					// a bad bool, an unknown theme name or a repeated theme, reaches the catch in
					// ParseCustomizationData, which then drops the whole helm.
					string[] themeRawData = splitData[i].Split('#');
					string themeName = themeRawData[0];
					string[] customizationValues = themeRawData[1].Split(':');
					if(customizationValues.Length == 3)
					{
						CustomizationData customizationData = new CustomizationData();
						// bool.Parse ignores case, so the True/False text written by
						// CustomizationData.ToString reads back.
						customizationData.ownsTheme = bool.Parse(customizationValues[0]);
						customizationData.isThemeActive = bool.Parse(customizationValues[1]);
						customizationData.themeHasBeenSeen = bool.Parse(customizationValues[2]);

						// Theme names are matched case-sensitively, unlike helm names in
						// ParseCustomizationData.
						retVal.Add((HelmetThemes.ThemeIdentifier)Enum.Parse(typeof(HelmetThemes.ThemeIdentifier), themeName), customizationData);
					}
					else
					{
						UnityEngine.Debug.LogError("Incorrect number of values for a specific theme.");
					}
				}
				return retVal;
			}
			else
			{
				UnityEngine.Debug.LogError("Incorrect number of themes for a specific helm.");
			}
		}
		return retVal;
	}

	/// <summary>
	/// Walks every helm in the theme catalog and counts themes that are new in this update and not
	/// marked seen. A theme with no saved entry counts as unseen. Example: one helm with two new
	/// themes, one saved as seen, gives 1.
	/// </summary>
	public int GetNumberOfNewUnseenHelmThemes()
	{
		int newUnseenCount = 0;
		foreach(KeyValuePair<Helmets.HelmType, List<HelmetThemes.HelmetTheme>> helmTypeThemes in HelmetThemes.helmetCustomThemes)
		{
			foreach(HelmetThemes.HelmetTheme theme in HelmetThemes.helmetCustomThemes[helmTypeThemes.Key])
			{
				if(!HasThemeBeenSeen(helmTypeThemes.Key, theme.identifier) && theme.isNewInThisUpdate)
				{
					newUnseenCount++;
				}
			}
		}
		
		return newUnseenCount;
	}

	/// <summary>
	/// NONE, an unknown helm, an empty theme map or a missing theme all read as false. IsThemeActive
	/// and IsThemeOwned follow the same rule.
	/// </summary>
	public bool HasThemeBeenSeen(Helmets.HelmType helmType, HelmetThemes.ThemeIdentifier themeId)
	{
		if(HelmetThemes.ThemeIdentifier.NONE != themeId)
		{
			if(_customizationData.ContainsKey(helmType))
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> themesForHelm = _customizationData[helmType];
				if(themesForHelm != null && themesForHelm.ContainsKey(themeId))
				{
					return themesForHelm[themeId].themeHasBeenSeen;
				}
			}
		}
		return false;
	}

	public bool IsThemeActive(Helmets.HelmType helmType, HelmetThemes.ThemeIdentifier themeId)
	{
		if(HelmetThemes.ThemeIdentifier.NONE != themeId)
		{
			if(_customizationData.ContainsKey(helmType))
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> themesForHelm = _customizationData[helmType];
				if(themesForHelm != null && themesForHelm.ContainsKey(themeId))
				{
					return themesForHelm[themeId].isThemeActive;
				}
			}
		}
		return false;
	}

	public bool IsThemeOwned(Helmets.HelmType helmType, HelmetThemes.ThemeIdentifier themeId)
	{
		if(HelmetThemes.ThemeIdentifier.NONE != themeId)
		{
			if(_customizationData.ContainsKey(helmType))
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> themesForHelm = _customizationData[helmType];
				if(themesForHelm != null && themesForHelm.ContainsKey(themeId))
				{
					return themesForHelm[themeId].ownsTheme;
				}
			}
		}
		return false;
	}

	private void LoadCustomizationData(string helmCustomizationData)
	{
		_customizationData = ParseCustomizationData(helmCustomizationData);
	}

	private Dictionary<Helmets.HelmType, Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>> ParseCustomizationData(string rawData)
	{
		Dictionary<Helmets.HelmType, Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>> retVal = new Dictionary<Helmets.HelmType, Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>>();
        if (!string.IsNullOrEmpty(rawData))
        {
			// An empty entry, such as one after a trailing ';', has no '=', so IndexOf gives -1
			// and Substring throws. The per-entry catch logs that entry and skips it without
			// losing the others.
			string[] splitData = rawData.Split(';');
			foreach (string data in splitData)
			{
				try
				{
					// Only the first '=' splits the key from the values, and the helm name is
					// parsed ignoring case.
					int separatorIndex = data.IndexOf('=');
					string key = data.Substring(0,separatorIndex);
					string rawValues = data.Substring(separatorIndex + 1);
					// If a helm is named twice, Add throws on the second copy, so the first copy
					// is kept.
					retVal.Add((Helmets.HelmType)Enum.Parse(typeof(Helmets.HelmType), key, true), GetCustomizationValues(rawValues));
				}
				catch (Exception exc)
				{	
					UnityEngine.Debug.LogError("HelmetCustomizationData parse failed for item ERROR = " + exc.ToString());
				}
			}
		}
		return retVal;
	}

	/// <summary>
	/// Marks a theme owned and keeps its active and seen flags. A theme with no entry is created
	/// owned, seen and inactive, along with the helm's inner map if needed. A NONE id is only
	/// logged and leaves IsDirty as it was.
	/// </summary>
	public void SetThemeAcquired(Helmets.HelmType helmType, HelmetThemes.ThemeIdentifier themeId)
	{
		if(themeId != HelmetThemes.ThemeIdentifier.NONE)
		{
			_dirty = true;
			if(_customizationData.ContainsKey(helmType))
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> themesForHelm = _customizationData[helmType];
				if(themesForHelm != null && themesForHelm.ContainsKey(themeId))
				{
					// CustomizationData is a struct, so the indexer returns a copy whose fields
					// can't be assigned in place. A new value is built and stored back under the
					// same key.
					CustomizationData data = _customizationData[helmType][themeId];
					CustomizationData newData = new CustomizationData();
					newData.ownsTheme = true;
					newData.isThemeActive = data.isThemeActive;
					newData.themeHasBeenSeen = data.themeHasBeenSeen;

					_customizationData[helmType][themeId] = newData;
				}
				else
				{
					CustomizationData newData = new CustomizationData();
					newData.ownsTheme = true;
					newData.themeHasBeenSeen = true;
					newData.isThemeActive = false;

					_customizationData[helmType].Add(themeId, newData);
				}
			}
			else
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> newThemeDict = new Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>();
				CustomizationData newData = new CustomizationData();
				newData.ownsTheme = true;
				newData.themeHasBeenSeen = true;
				newData.isThemeActive = false;
				newThemeDict.Add(themeId, newData);

				_customizationData.Add(helmType, newThemeDict);
			}
		}
		else
		{
			UnityEngine.Debug.LogError("Trying to acquire an invalid theme.");
		}
	}

	/// <summary>
	/// Changes only the active flag, and only for an owned theme; the helm's other themes keep
	/// their flags. A missing helm, a missing theme or an unowned theme logs an error and changes
	/// nothing, although IsDirty has already been raised.
	/// </summary>
	public void SetThemeActive(Helmets.HelmType helmType, HelmetThemes.ThemeIdentifier themeId, bool active)
	{
		if(themeId != HelmetThemes.ThemeIdentifier.NONE)
		{
			_dirty = true;
			if(_customizationData.ContainsKey(helmType))
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> themesForHelm = _customizationData[helmType];
				if(themesForHelm != null && themesForHelm.ContainsKey(themeId))
				{
					if(_customizationData[helmType][themeId].ownsTheme)
					{					
						CustomizationData data = _customizationData[helmType][themeId];
						CustomizationData newData = new CustomizationData();
						newData.ownsTheme = data.ownsTheme;
						newData.isThemeActive = active;
						newData.themeHasBeenSeen = data.themeHasBeenSeen;

						_customizationData[helmType][themeId] = newData;
					}
					else
					{
						UnityEngine.Debug.LogError("Theme id " + themeId + " for helm " + helmType + " is not owned or data is not available. Activation aborted.");
					}
				}
				else
				{
					UnityEngine.Debug.LogError("Theme id " + themeId + " for helm " + helmType + " is not owned or data is not available. Activation aborted.");
				}
			}
			else
			{
				UnityEngine.Debug.LogError("Theme id " + themeId + " for helm " + helmType + " is not owned or data is not available. Activation aborted.");
			}
		}
		else
		{
			UnityEngine.Debug.LogError("Trying to activate an invalid theme.");
		}
	}

	/// <summary>
	/// Marks a theme seen and keeps its other flags. An unknown theme or helm is added as seen, not
	/// owned and inactive, which removes it from the GetNumberOfNewUnseenHelmThemes count.
	/// </summary>
	public void SetThemeSeen(Helmets.HelmType helmType, HelmetThemes.ThemeIdentifier themeId)
	{
		if(themeId != HelmetThemes.ThemeIdentifier.NONE)
		{
			_dirty = true;
			if(_customizationData.ContainsKey(helmType))
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> themesForHelm = _customizationData[helmType];
				if(themesForHelm != null && themesForHelm.ContainsKey(themeId))
				{
					CustomizationData data = _customizationData[helmType][themeId];
					CustomizationData newData = new CustomizationData();
					newData.ownsTheme = data.ownsTheme;
					newData.isThemeActive = data.isThemeActive;
					newData.themeHasBeenSeen = true;

					_customizationData[helmType][themeId] = newData;
				}
				else
				{
					CustomizationData newData = new CustomizationData();
					newData.ownsTheme = false;
					newData.themeHasBeenSeen = true;
					newData.isThemeActive = false;

					_customizationData[helmType].Add(themeId, newData);
				}
			}
			else
			{
				Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData> newThemeDict = new Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>();
				CustomizationData newData = new CustomizationData();
				newData.ownsTheme = false;
				newData.themeHasBeenSeen = true;
				newData.isThemeActive = false;
				newThemeDict.Add(themeId, newData);

				_customizationData.Add(helmType, newThemeDict);
			}
		}
		else
		{
			UnityEngine.Debug.LogError("Trying to set an invalid theme as seen.");
		}
	}
	
	/// <summary>
	/// Inverse of ParseCustomizationData. Dictionary order is not fixed, but parsing does not rely
	/// on it. No helms gives an empty string. A helm with an empty theme map writes "Helm=", which
	/// reloads as an empty map.
	/// </summary>
	public string ToSerializedString()
    {
		string[] serializedData = new string[_customizationData.Count];
		int i = 0;
		foreach(KeyValuePair<Helmets.HelmType, Dictionary<HelmetThemes.ThemeIdentifier, CustomizationData>> pair in _customizationData)
		{
			string[] serializedValues = new string[pair.Value.Count];

			int j = 0;
			foreach(KeyValuePair<HelmetThemes.ThemeIdentifier, CustomizationData> themePair in pair.Value)
			{
				// Enum values print as their names, which the parse methods read back.
				serializedValues[j] = themePair.Key + "#" + themePair.Value.ToString();
				j++;
			}

			string customizationData = string.Join(",", serializedValues);

			serializedData[i] = pair.Key + "=" + customizationData;
			i++;
        }
		return string.Join(";", serializedData);
    }
	
	public bool IsDirty
	{
		get { return _dirty; }
	}

	private struct CustomizationData
	{
		public bool ownsTheme;
		public bool isThemeActive;
		public bool themeHasBeenSeen;

		public override string ToString ()
		{
			// Starting with ownsTheme.ToString() makes the whole expression a string
			// concatenation, so the ':' chars and the bools after it are appended as text. The
			// field order must match the order GetCustomizationValues reads them.
			return ownsTheme.ToString() + ':' + isThemeActive + ':' + themeHasBeenSeen;
		}
	}
}
