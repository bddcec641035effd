/*
 * Holds a fixed catalogue that maps each helm type to its alternative themes, and answers lookups
 * on it. Each theme records its price, unlock type, button colours, localized text ids, its UI
 * slot, the ability it grants, its identifier and its icon name. GetHelmPowerName searches one
 * helm's themes for an ability and returns that theme's localized title. GetThemeIdentifier maps a
 * UI slot index to an identifier. VerifyData checks every helm's list for repeated UI slots and
 * only logs what it finds. Nothing in the class writes to the catalogue after static
 * initialization, so every method reads the same shared data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// All members are static, so the class is used only as a namespace for the catalogue and its
/// lookups and is never instantiated here.
/// </summary>
public class HelmetThemes
{
	/// <summary>
	/// NONE is the first member, so it is the default value: a HelmetTheme whose identifier is not
	/// set, or a failed lookup in GetThemeIdentifier, yields NONE. Members take implicit sequential
	/// values, for example skullfireTheme1 is 15, romeTheme01 is 16 and romeTheme02 is 20. If these
	/// values are ever stored as numbers, inserting or reordering members would change what stored
	/// data means.
	/// </summary>
	[Serializable]
	public enum ThemeIdentifier
	{
        NONE,
        herohelmTheme01,
        herohelmTheme02,
        starhelmTheme01,
        starhelmTheme02,
        greatWhiteTheme01,
		greatWhiteTheme02,
		surfhelmTheme01,
        surfhelmTheme02,
        monsterTheme1,
        monsterTheme2,
        snowhelmTheme1,
        snowhelmTheme2,
        miamiTheme1,
        miamiTheme2,
        skullfireTheme1,
        romeTheme01,
        skullfireTheme02,
        lumberjackTheme01,
        lumberjackTheme02,
        romeTheme02
	}

    /// <summary>
    /// The underlying values First = 0 and Second = 1 are the slot indexes that GetThemeIdentifier
    /// compares against. A theme that does not set uiOrder gets First by default.
    /// </summary>
    [Serializable]
    public enum UIOrder
    {
        First,
        Second
    }

    /// <summary>
    /// Because this is a struct, the foreach loops below get copies of each entry. Fields an
    /// initializer leaves out keep their defaults: price 0, isNewInThisUpdate false, uiOrder First,
    /// identifier NONE. No entry here sets themeDescription, so every theme holds the default
    /// StringID there.
    /// </summary>
    public struct HelmetTheme 
    {
        /// <summary>
        /// Read together with unlockType. The free starhelm theme sets no price, so its price is 0.
        /// </summary>
        public int price;
        public Helmets.UnlockType unlockType;
        public Color32 buttonBgColor;
        public Color32 buttonIconColor;
        /// <summary>
        /// Set to true on only three entries, each the Second theme of skullfire, rome and
        /// treehugger.
        /// </summary>
        public bool isNewInThisUpdate;
        public StringID themeDescription;
        public StringID unlockDescription;
        public StringID title;
        /// <summary>
        /// Each helm should use a given slot at most once. ValidateUIOrder checks this, and
        /// GetThemeIdentifier relies on it, because it returns the first theme whose slot matches.
        /// </summary>
        public UIOrder uiOrder;
        /// <summary>
        /// Several helms share the same ability, for example Glider under greatWhiteWakehelm,
        /// surfhelm and miami. Lookups by ability are therefore always scoped to one helm first.
        /// </summary>
        public Helmet.HelmAbility power;
        public ThemeIdentifier identifier;
        public string iconName;
    }

    /// <summary>
    /// Ten helm types each map to two themes. The first theme of each pair leaves uiOrder at First,
    /// and the second sets it to Second. The readonly modifier only stops the field from being
    /// reassigned; the dictionary and its lists stay mutable. A key repeated in this initializer
    /// would make Add throw during static initialization. Helm types not listed here have no entry,
    /// and both lookups handle that case by logging or returning a fallback.
    /// </summary>
    public static readonly Dictionary<Helmets.HelmType, List<HelmetTheme>> helmetCustomThemes = new Dictionary<Helmets.HelmType, List<HelmetTheme>>()
    {
        { Helmets.HelmType.theoriginal, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // The original helm's first-slot theme, bought with keys and granting
                    // Teleport. The rome helm's first theme grants the same ability.
                    price = 80,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_HERO_TELEPORT_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_HERO_TELEPORT_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_HERO_TELEPORT_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_HERO_TELEPORT_TITLE,
                    identifier = ThemeIdentifier.herohelmTheme01,
                    power = Helmet.HelmAbility.Teleport,
                    iconName = "icon_upgrade_zap_sideways"
                },
                new HelmetTheme
                {
                    price = 110,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_HERO_SUPER_JUMP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_HERO_SUPER_JUMP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_HERO_SUPER_JUMP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_HERO_SUPER_JUMP_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.herohelmTheme02,
                    power = Helmet.HelmAbility.Jumper,
                    iconName = "icon_upgrade_super_jump"
                },
            }
        },
        { Helmets.HelmType.starhelm, new List<HelmetThemes.HelmetTheme>
            {
                new HelmetTheme
                {
                    // Only this theme is unlocked for free. Its price is left out and stays 0.
                    unlockType = Helmets.UnlockType.free,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_STARBOARD_TRAIL_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_STARBOARD_TRAIL_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_STARBOARD_TRAIL_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_STARBOARD_TRAIL_TITLE,
                    identifier = ThemeIdentifier.starhelmTheme01,
                    power = Helmet.HelmAbility.Vanity,
                    iconName = "icon_upgrade_star_trail"
                },
                new HelmetTheme
                {
                    price = 90,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_STARBOARD_DOUBLE_JUMP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_STARBOARD_DOUBLE_JUMP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_STARBOARD_DOUBLE_JUMP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_STARBOARD_DOUBLE_JUMP_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.starhelmTheme02,
                    power = Helmet.HelmAbility.DoubleJump,
                    iconName = "icon_upgrade_double_jump"
                },
            }
        },
        { Helmets.HelmType.greatWhiteWakehelm, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // A Glider theme also appears here. GetHelmPowerName resolves the ability
                    // within this helm's list only, so the same ability under other helms does not
                    // conflict.
                    price = 100,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_GREAT_WHITE_SPEEDUP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_GREAT_WHITE_SPEEDUP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_GREAT_WHITE_SPEEDUP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_GREAT_WHITE_SPEEDUP_TITLE,
                    identifier = ThemeIdentifier.greatWhiteTheme01,
                    power = Helmet.HelmAbility.HighSpeed,
                    iconName = "icon_upgrade_speed_up"
                },
                new HelmetTheme
                {
                    price = 150,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_GREAT_WHITE_GLIDER_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_GREAT_WHITE_GLIDER_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_GREAT_WHITE_GLIDER_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_GREAT_WHITE_GLIDER_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.greatWhiteTheme02,
                    power = Helmet.HelmAbility.Glider,
                    iconName= "icon_upgrade_smooth_drift"
                },
            }
        },
        { Helmets.HelmType.surfhelm, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // Lowrider is granted here and by the treehugger helm's second theme, with the
                    // same icon name.
                    price = 130,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_SURF_BOARD_LOWRIDER_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_SURF_BOARD_LOWRIDER_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_SURF_BOARD_LOWRIDER_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_SURF_BOARD_LOWRIDER_TITLE,
                    identifier = ThemeIdentifier.surfhelmTheme01,
                    power = Helmet.HelmAbility.Lowrider,
                    iconName= "icon_upgrade_stay_low"
                },
                new HelmetTheme
                {
                    price = 150,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_SURF_BOARD_GLIDER_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_SURF_BOARD_GLIDER_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_SURF_BOARD_GLIDER_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_SURF_BOARD_GLIDER_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.surfhelmTheme02,
                    power = Helmet.HelmAbility.Glider,
                    iconName = "icon_upgrade_smooth_drift"
                },
            }
        },
        { Helmets.HelmType.monster, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // Both monster themes use abilities that other helms also grant, HighSpeed and
                    // Jumper, each with a price unique to that pair.
                    price = 100,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_MONSTER_SPEEDUP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_MONSTER_SPEEDUP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_MONSTER_SPEEDUP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_MONSTER_SPEEDUP_TITLE,
                    identifier = ThemeIdentifier.monsterTheme1,
                    power = Helmet.HelmAbility.HighSpeed,
                    iconName = "icon_upgrade_speed_up"
                },
                new HelmetTheme
                {
                    price = 110,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_MONSTER_JUMPER_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_MONSTER_JUMPER_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_MONSTER_JUMPER_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_MONSTER_JUMPER_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.monsterTheme2,
                    power = Helmet.HelmAbility.Jumper,
                    iconName = "icon_upgrade_super_jump"
                },
            }
        },
        { Helmets.HelmType.snowhelm, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // The snowhelm list pairs DoubleJump in the first slot with Jumper in the
                    // second. Text and colours come from FREESTYLER-named entries.
                    price = 90,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_FREESTYLER_DOUBLE_JUMP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_FREESTYLER_DOUBLE_JUMP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_FREESTYLER_DOUBLE_JUMP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_FREESTYLER_DOUBLE_JUMP_TITLE,
                    identifier = ThemeIdentifier.snowhelmTheme1,
                    power = Helmet.HelmAbility.DoubleJump,
                    iconName = "icon_upgrade_double_jump"
                },
                new HelmetTheme
                {
                    price = 110,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_FREESTYLER_SUPER_JUMP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_FREESTYLER_SUPER_JUMP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_FREESTYLER_SUPER_JUMP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_FREESTYLER_SUPER_JUMP_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.snowhelmTheme2,
                    power = Helmet.HelmAbility.Jumper,
                    iconName = "icon_upgrade_super_jump"
                },
            }
        },
        { Helmets.HelmType.miami, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // The cheapest keyed theme in the catalogue, at 60 keys. It grants Vanity, as
                    // the free starhelm theme does.
                    price = 60,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_MIAMI_PINK_TRAIL_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_MIAMI_PINK_TRAIL_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_MIAMI_PINK_TRAIL_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_MIAMI_PINK_TRAIL_TITLE,
                    identifier = ThemeIdentifier.miamiTheme1,
                    power = Helmet.HelmAbility.Vanity,
                    iconName = "icon_upgrade_pink_trail"
                },
                new HelmetTheme
                {
                    price = 150,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_MIAMI_SMOOTHDRIFT_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_MIAMI_SMOOTHDRIFT_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_MIAMI_SMOOTHDRIFT_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_MIAMI_SMOOTHDRIFT_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.miamiTheme2,
                    power = Helmet.HelmAbility.Glider,
                    iconName = "icon_upgrade_smooth_drift"
                },
            }
        },
        { Helmets.HelmType.skullfire, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // Its identifier is skullfireTheme1, while the second skullfire theme uses
                    // skullfireTheme02. Both names are used exactly as the enum spells them.
                    price = 90,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_SKULLFIRE_DOUBLE_JUMP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_SKULLFIRE_DOUBLE_JUMP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_SKULLFIRE_DOUBLE_JUMP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_SKULLFIRE_DOUBLE_JUMP_TITLE,
                    identifier = ThemeIdentifier.skullfireTheme1,
                    power = Helmet.HelmAbility.DoubleJump,
                    iconName = "icon_upgrade_double_jump"
                },
                new HelmetTheme
                {
                    price = 100,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_SKULLFIRE_SPEEDUP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_SKULLFIRE_SPEEDUP_ICON,
                    isNewInThisUpdate = true,
                    unlockDescription = StringID.HOVERBOARD_THEME_SKULLFIRE_SPEEDUP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_SKULLFIRE_SPEEDUP_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.skullfireTheme02,
                    power = Helmet.HelmAbility.HighSpeed,
                    iconName = "icon_upgrade_speed_up"
                },
            }
        },
        { Helmets.HelmType.rome, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // Identifiers romeTheme01 and romeTheme02 are not next to each other in
                    // ThemeIdentifier. This is harmless here, because entries are linked by the
                    // identifier value, not by its position.
                    price = 80,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_ROME_ZAPSIDEWAYS_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_ROME_ZAPSIDEWAYS_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_ROME_ZAPSIDEWAYS_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_ROME_ZAPSIDEWAYS_TITLE,
                    identifier = ThemeIdentifier.romeTheme01,
                    power = Helmet.HelmAbility.Teleport,
                    iconName = "icon_upgrade_zap_sideways"
                },
                new HelmetTheme
                {
                    price = 100,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_ROME_SPEEDUP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_ROME_SPEEDUP_ICON,
                    isNewInThisUpdate = true,
                    unlockDescription = StringID.HOVERBOARD_THEME_ROME_SPEEDUP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_ROME_SPEEDUP_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.romeTheme02,
                    power = Helmet.HelmAbility.HighSpeed,
                    iconName = "icon_upgrade_speed_up"
                },
            }
        },
        { Helmets.HelmType.treehugger, new List<HelmetTheme>
            {
                new HelmetTheme
                {
                    // This list is keyed by treehugger but uses the lumberjack identifiers and
                    // LUMBERJACK-named colours and strings.
                    price = 90,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_LUMBERJACK_DOUBLE_JUMP_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_LUMBERJACK_DOUBLE_JUMP_ICON,
                    unlockDescription = StringID.HOVERBOARD_THEME_LUMBERJACK_DOUBLE_JUMP_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_LUMBERJACK_DOUBLE_JUMP_TITLE,
                    identifier = ThemeIdentifier.lumberjackTheme01,
                    power = Helmet.HelmAbility.DoubleJump,
                    iconName = "icon_upgrade_double_jump"
                },
                new HelmetTheme
                {
                    price = 130,
                    unlockType = Helmets.UnlockType.keys,
                    buttonBgColor = GlobalColors.HOVERBOARD_THEME_LUMBERJACK_LOWRIDER_FILL,
                    buttonIconColor = GlobalColors.HOVERBOARD_THEME_LUMBERJACK_LOWRIDER_ICON,
                    isNewInThisUpdate = true,
                    unlockDescription = StringID.HOVERBOARD_THEME_LUMBERJACK_LOWRIDER_DESCRIPTION,
                    title = StringID.HOVERBOARD_THEME_LUMBERJACK_LOWRIDER_TITLE,
                    uiOrder = UIOrder.Second,
                    identifier = ThemeIdentifier.lumberjackTheme02,
                    power = Helmet.HelmAbility.Lowrider,
                    iconName = "icon_upgrade_stay_low"
                },
            }
        }
    };

    /// <summary>
    /// Returns the localized title of the first theme under helm whose ability equals power, for
    /// example theoriginal with Jumper gives the text for HOVERBOARD_THEME_HERO_SUPER_JUMP_TITLE.
    /// On any miss it logs an error and returns an empty string, so callers must handle an empty
    /// name.
    /// </summary>
    public static string GetHelmPowerName(Helmets.HelmType helm, Helmet.HelmAbility power)
    {
        if (HelmetThemes.helmetCustomThemes.ContainsKey(helm))
		{
            // Entries are checked in list order, so if a helm ever had two themes with the same
            // ability, only the earlier one's title would be returned.
            foreach(HelmetTheme theme in HelmetThemes.helmetCustomThemes[helm])
			{
			    if (theme.power == power)
			    {
				    return Strings.Get(theme.title);
			    }
			}
            // Reached only when the helm has a list but no theme grants the ability, for example
            // starhelm with Teleport.
            Debug.LogError($"No helm theme of type {helm} not found. Returning empty string.");
        }
        else
		{
			Debug.LogError($"No helm themes exist for helm type: {helm}. Returning empty string.");
        }

        // Both miss paths fall through to this return after logging.
        return string.Empty;
    }

    /// <summary>
    /// Translates a UI slot index into a theme identifier by matching tIndex against each theme's
    /// uiOrder cast to int. For example, surfhelm with 1 gives surfhelmTheme02 and
    /// greatWhiteWakehelm with 0 gives greatWhiteTheme01.
    /// </summary>
    public static ThemeIdentifier GetThemeIdentifier(Helmets.HelmType helmType, int tIndex)
	{
        // A negative index is handled before the dictionary lookup. It logs a warning and returns
        // herohelmTheme01 whatever helmType is.
        if (tIndex < 0)
        {
            Debug.LogWarning("Theme index is smaller than 0");
            return ThemeIdentifier.herohelmTheme01;
        }

        if (HelmetThemes.helmetCustomThemes.ContainsKey(helmType))
        {
            foreach(HelmetTheme theme in HelmetThemes.helmetCustomThemes[helmType])
            {
                // The first theme in list order whose slot matches wins. This is why repeated
                // slots, which VerifyData reports, would hide the later theme.
                if ((int)theme.uiOrder == tIndex)
                {
                    return theme.identifier;
                }
            }
        }

        // An unknown helm type, or an index with no matching slot such as 2, gives NONE without
        // logging.
        return ThemeIdentifier.NONE;
    }

    /// <summary>
    /// Starts from every UIOrder value, First and Second, and removes each one as a theme claims
    /// it. A theme whose slot was already removed, or whose value is not a member of the enum, logs
    /// an error. For example, two themes both left at First log one error on the second. A list of
    /// three themes always logs at least once, since only two slots exist. Slots left unclaimed are
    /// not reported, so a single-theme list passes.
    /// </summary>
    private static void ValidateUIOrder(KeyValuePair<Helmets.HelmType, List<HelmetTheme>> themeSet)
	{
        // A fresh list is built on each call, so state from one helm's check never carries into
        // the next.
        List <UIOrder> orderList = Enum.GetValues(typeof(UIOrder)).Cast<UIOrder>().ToList();

        foreach (HelmetTheme theme in themeSet.Value)
        {
            if (orderList.Contains(theme.uiOrder))
            {
                orderList.Remove(theme.uiOrder);
            }
            else
			{
                Debug.LogError($"UIOrder is repeated in themes for helm: {themeSet.Key}. Please make sure no UIOrder enum member is repeated within the same theme set for a specific helm.");
			}
        }
    }

    /// <summary>
    /// Runs ValidateUIOrder over every helm entry in the catalogue. It only logs errors; it neither
    /// throws nor changes the data, so a bad entry stays in place and later lookups still see it.
    /// </summary>
    public static void VerifyData()
    {
        foreach (KeyValuePair<Helmets.HelmType, List<HelmetTheme>> themeSet in HelmetThemes.helmetCustomThemes)
        {
            ValidateUIOrder(themeSet);
        }
    }
}
