/*
 * Holds a static catalog of helmet definitions keyed by HelmType, plus a fixed ordering list of
 * those keys, both filled by the static constructor. Each Helm is a struct of display-name and
 * description StringIDs, a model name, a price and an unlock rule, and it converts itself to and
 * from a JSON object string. Save writes the whole catalog as one JSON object whose values are
 * those per-helm JSON strings, into a text file under the project's Resources folder. Load reads
 * the same asset back through Resources.Load and rebuilds helmData from it, replacing the
 * constructor's table. helmOrder is set only once, in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSONs;

/// <summary>
/// Static-only container: all data lives in static fields, so every caller shares one catalog.
/// </summary>
public class Helmets
{
    /// <summary>
    /// Members are numbered from 0 in declaration order. Save and Load key entries by member name,
    /// so renaming a member leaves its saved entry unmatched on Load, while reordering members does
    /// not change the saved keys.
    /// </summary>
    public enum HelmType
    {
        normal = 0,
        bouncer,
        lowrider,
        snowhelm,
        surfhelm,
        theoriginal,
        starhelm,
        miami,
        monster,
        skullfire,
        liberty,
        speedhelm,
        toucan,
        treehugger,
        rome,
        soccer,
        theOutback,
        greatWhiteWakehelm,
        kitty,
        hotrod,
        flamingo,
        rose,
        panda,
        moscowHelm01,
        halloweenHelm01,
        londonHelm01,
        londonHelm02,
        mumbaiHelm01,
        telehelm,
        gliderhelm,
        seoulHelm01,
        mexicoHelm01,
        vancouverHelm01,
        saopauloHelm01,
        losangelesHelm01,
        cairoHelm01,
        bangkokHelm01,
        londonHelm03,
        lasVegasHelm01,
        hawaiiHelm01,
        arabiaHelm01,
        veniceHelm01,
    }

    /// <summary>
    /// Helm.Parse reads this field back as an integer, so stored values depend on these numbers.
    /// Because alwaysUnlocked is 0, it is also the value of any Helm that never sets unlockType.
    /// </summary>
    public enum UnlockType
    {
        alwaysUnlocked = 0,
        free,
        coins,
        hiddenUntillUnlocked,
        keys,
    }

    /// <summary>
    /// Value type: a Helm read out of helmData is a copy, so changing its fields leaves the
    /// dictionary entry unchanged until the copy is stored back.
    /// </summary>
    public struct Helm
    {
        public StringID name;
        public string helmModelName;
        public int price;
        public UnlockType unlockType;
        public StringID description;

        /// <summary>
        /// StringID fields go out as their member names so Parse can turn them back with
        /// Enum.Parse; the result is a JSON object string, not a nested dictionary.
        /// </summary>
        static public string ToJson(Helm helm)
        {
            Dictionary<string, object> helmDic = new Dictionary<string, object>();
            helmDic.Add("name", helm.name.ToString());
            helmDic.Add("helmModelName", helm.helmModelName);
            helmDic.Add("price", helm.price);
            helmDic.Add("unlockType", helm.unlockType);
            helmDic.Add("description", helm.description.ToString());
            return Json.Serialize(helmDic);
        }
        /// <summary>
        /// Builds a Helm from one JSON object string. Any absent key leaves its field at the struct
        /// default: price 0, unlockType alwaysUnlocked, helmModelName null.
        /// </summary>
        static public Helm Parse(string json)
        {
            Helm helm = new Helm();
            // json must decode to a JSON object; the ContainsKey checks below assume a non-null
            // dictionary.
            IDictionary<string, object> helmDic = Json.Deserialize(json) as IDictionary<string, object>;
            if (helmDic.ContainsKey("name"))
            {
                // An unknown name is logged instead of thrown, so one bad name leaves the name
                // field at its default while the other fields still load.
                try
                {
                    helm.name = (StringID)Enum.Parse(typeof(StringID), (string)helmDic["name"]);
                }
                catch (ArgumentException)
                {
                    Debug.LogError(helmDic["name"] + " is not one of StringID!");
                }
            }
            if (helmDic.ContainsKey("helmModelName"))
                helm.helmModelName = (string)helmDic["helmModelName"];
            // The JSON reader boxes whole numbers as long, and a boxed long can only be unboxed as
            // long. The value is therefore taken as long first and then narrowed to int; unboxing
            // straight to int would throw InvalidCastException. A price beyond int range keeps
            // only its low 32 bits in the narrowing.
            if (helmDic.ContainsKey("price"))
                helm.price = (int)(long)helmDic["price"];
            // Same long-then-int unboxing. The int is then cast to UnlockType with no range check,
            // so for example 7 yields an UnlockType value with no named member.
            if (helmDic.ContainsKey("unlockType"))
                helm.unlockType = (UnlockType)(int)(long)helmDic["unlockType"];
            if (helmDic.ContainsKey("description"))
            {
                try
                {
                    helm.description = (StringID)Enum.Parse(typeof(StringID), (string)helmDic["description"]);
                }
                catch (ArgumentException)
                {
                    Debug.LogError(helmDic["description"] + " is not one of StringID!");
                }
            }
            return helm;
        }
    }

    /// <summary>
    /// Resources-relative asset path without extension. Resources.Load uses it as is, and Save
    /// builds the matching file path as dataPath + "/Resources/" + path + ".txt".
    /// </summary>
    static string path = "Text/Helm";
    /// <summary>
    /// Catalog keyed by HelmType; set by the static constructor and replaced wholesale by Load.
    /// </summary>
    static public Dictionary<HelmType, Helm> helmData;
    /// <summary>
    /// Fixed sequence of keys, built once in the static constructor; neither Save nor Load reads or
    /// writes it.
    /// </summary>
    static public List<HelmType> helmOrder;

    /// <summary>
    /// Runs once, before the first use of Helmets. Dictionary.Add throws on a repeated key, so each
    /// HelmType can appear only once here. Fields left out of an initializer keep struct defaults;
    /// for example, normal gets price 0 and unlockType alwaysUnlocked.
    /// </summary>
    static Helmets()
    {
        helmData = new Dictionary<HelmType, Helm>();
        helmData.Add(HelmType.normal, new Helm() { name = StringID.HOVERBOARDS_HOVERBOARD, helmModelName = "Hoverhelm" });
        helmData.Add(HelmType.bouncer, new Helm() { name = StringID.HOVERBOARDS_BOUNCER, helmModelName = "Jumphelm", price = 280000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_BOUNCER_DESCRIPTION });
        helmData.Add(HelmType.lowrider, new Helm() { name = StringID.HOVERBOARDS_LOWRIDER, helmModelName = "Lowrider", price = 320000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_LOWRIDER_DESCRIPTION });
        // No description is set here, so this entry's description keeps the StringID default, as
        // do the other entries without one.
        helmData.Add(HelmType.snowhelm, new Helm() { name = StringID.HOVERBOARDS_FREESTYLER, helmModelName = "Snowhelm", price = 45000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.surfhelm, new Helm() { name = StringID.HOVERBOARDS_BIG_KAHUNA, helmModelName = "Surfhelm", price = 65000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.theoriginal, new Helm() { name = StringID.HOVERBOARDS_SUPERHERO, helmModelName = "Bamhelm", price = 8000, unlockType = UnlockType.coins });
        // starhelm sets UnlockType.free but no price, so its price stays 0.
        helmData.Add(HelmType.starhelm, new Helm() { name = StringID.HOVERBOARDS_STARBOARD, helmModelName = "Starhelm", unlockType = UnlockType.free });
        helmData.Add(HelmType.miami, new Helm() { name = StringID.HOVERBOARDS_MIAMI, helmModelName = "Miami", price = 12000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.monster, new Helm() { name = StringID.HOVERBOARDS_MONSTER, helmModelName = "Monster", price = 30000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.skullfire, new Helm() { name = StringID.HOVERBOARDS_SKULL_FIRE, helmModelName = "SkullFire", price = 75000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.liberty, new Helm() { name = StringID.HOVERBOARDS_LIBERTY, helmModelName = "Liberty", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_LIBERTY_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.speedhelm, new Helm() { name = StringID.HOVERBOARDS_DAREDEVIL, helmModelName = "Daredevil", price = 85000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_DAREDEVIL_DESCRIPTION });
        helmData.Add(HelmType.toucan, new Helm() { name = StringID.HOVERBOARDS_TOUCAN, helmModelName = "RioHelm", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_TOUCAN_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.treehugger, new Helm() { name = StringID.HOVERBOARDS_LUMBERJACK, helmModelName = "Treehugger", price = 4000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.rome, new Helm() { name = StringID.HOVERBOARDS_SCOOT, helmModelName = "Rome", price = 35000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.soccer, new Helm() { name = StringID.HOVERBOARDS_KICK_OFF, helmModelName = "Soccer", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_KICK_OFF_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.theOutback, new Helm() { name = StringID.HOVERBOARDS_OUTBACK, helmModelName = "TheOutback", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_OUTBACK_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.greatWhiteWakehelm, new Helm() { name = StringID.HOVERBOARDS_GREAT_WHITE, helmModelName = "GreatWhiteWakehelm", price = 20000, unlockType = UnlockType.coins });
        helmData.Add(HelmType.kitty, new Helm() { name = StringID.HOVERBOARDS_KITTY, helmModelName = "Fortune", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_KITTY_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.hotrod, new Helm() { name = StringID.HOVERBOARDS_HOTROD, helmModelName = "HotRod", price = 280000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_HOTROD_DESCRIPTION });
        helmData.Add(HelmType.flamingo, new Helm() { name = StringID.HOVERBOARDS_FLAMINGO, helmModelName = "Flamingo", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_FLAMINGO_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.rose, new Helm() { name = StringID.HOVERBOARDS_ROSE, helmModelName = "Rose", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_ROSE_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.panda, new Helm() { name = StringID.HOVERBOARDS_PANDA, helmModelName = "Panda", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_PANDA_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.moscowHelm01, new Helm() { name = StringID.HOVERBOARDS_MOSCOWBOARD01, helmModelName = "Teddy", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_MOSCOWBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.halloweenHelm01, new Helm() { name = StringID.HOVERBOARDS_HALLOWEENBOARD01, helmModelName = "Pumpkin", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_HALLOWEENBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.londonHelm01, new Helm() { name = StringID.HOVERBOARDS_LONDONBOARD01, helmModelName = "londonHelm01", price = 60, unlockType = UnlockType.hiddenUntillUnlocked, description = StringID.HOVERBOARDS_LONDONBOARD01_DESCRIPTION });
        helmData.Add(HelmType.londonHelm02, new Helm() { name = StringID.HOVERBOARDS_LONDONBOARD02, helmModelName = "londonHelm02", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_LONDONBOARD02_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.mumbaiHelm01, new Helm() { name = StringID.HOVERBOARDS_MUMBAIBOARD01, helmModelName = "mumbaiHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_MUMBAIBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.telehelm, new Helm() { name = StringID.HOVERBOARDS_TELEBOARD, helmModelName = "telehelm", price = 220000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_TELEBOARD_DESCRIPTION });
        helmData.Add(HelmType.seoulHelm01, new Helm() { name = StringID.HOVERBOARDS_SEOULBOARD01, helmModelName = "seoulHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_SEOULBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.mexicoHelm01, new Helm() { name = StringID.HOVERBOARDS_MEXICOBOARD01, helmModelName = "mexicoHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_MEXICOBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.vancouverHelm01, new Helm() { name = StringID.HOVERBOARDS_VANCOUVERBOARD01, helmModelName = "vancouverHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_VANCOUVERBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.gliderhelm, new Helm() { name = StringID.HOVERBOARDS_GLIDER, helmModelName = "gliderhelm", price = 360000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_GLIDER_DESCRIPTION });
        helmData.Add(HelmType.saopauloHelm01, new Helm() { name = StringID.HOVERBOARDS_SAOPAULOBOARD01, helmModelName = "saopauloHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_SAOPAULOBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.losangelesHelm01, new Helm() { name = StringID.HOVERBOARDS_LOSANGELESBOARD01, helmModelName = "losangelesHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_LOSANGELESBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.cairoHelm01, new Helm() { name = StringID.HOVERBOARDS_CAIROBOARD01, helmModelName = "cairoHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_CAIROBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.bangkokHelm01, new Helm() { name = StringID.HOVERBOARDS_BANGKOKBOARD01, helmModelName = "bangkokHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_BANGKOKBOARD01_LIMITED_DESCRIPTION });
        helmData.Add(HelmType.londonHelm03, new Helm() { name = StringID.HOVERBOARDS_LONDONBOARD03, helmModelName = "londonHelm03", price = 1, unlockType = UnlockType.hiddenUntillUnlocked, description = StringID.HOVERBOARDS_LONDONBOARD03_LIMITED_DESCRIPTION});
        helmData.Add(HelmType.lasVegasHelm01, new Helm() { name = StringID.HOVERBOARDS_LAS_VEGAS_BOARD01, helmModelName = "lasVegasHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_LAS_VEGAS_BOARD01_LIMITED_DESCRIPTION});
        helmData.Add(HelmType.hawaiiHelm01, new Helm() { name = StringID.HOVERBOARDS_HAWAII_BOARD01, helmModelName = "hawaiiHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_HAWAII_BOARD01_LIMITED_DESCRIPTION});
        helmData.Add(HelmType.arabiaHelm01, new Helm() { name = StringID.HOVERBOARDS_ARABIA_BOARD01, helmModelName = "arabiaHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_ARABIA_BOARD01_LIMITED_DESCRIPTION});
        helmData.Add(HelmType.veniceHelm01, new Helm() { name = StringID.HOVERBOARDS_VENICE_BOARD01, helmModelName = "veniceHelm01", price = 50000, unlockType = UnlockType.coins, description = StringID.HOVERBOARDS_VENICE_BOARD01_LIMITED_DESCRIPTION});

        // Lists each of the 42 HelmType members exactly once, in an order unrelated to the enum's
        // numbering. A member added to the enum and to helmData is missing from this list unless
        // it is added here too.
        helmOrder = new List<HelmType>()
        {
            HelmType.snowhelm,
            HelmType.bouncer,
            HelmType.hotrod,
            HelmType.telehelm,
            HelmType.skullfire,
            HelmType.normal,
            HelmType.veniceHelm01,
            HelmType.losangelesHelm01,
            HelmType.arabiaHelm01,
            HelmType.hawaiiHelm01,
            HelmType.lasVegasHelm01,
            HelmType.londonHelm03,
            HelmType.bangkokHelm01,
            HelmType.cairoHelm01,
            HelmType.saopauloHelm01,
            HelmType.vancouverHelm01,
            HelmType.mexicoHelm01,
            HelmType.seoulHelm01,
            HelmType.mumbaiHelm01,
            HelmType.londonHelm02,
            HelmType.halloweenHelm01,
            HelmType.moscowHelm01,
            HelmType.panda,
            HelmType.rose,
            HelmType.flamingo,
            HelmType.liberty,
            HelmType.toucan,
            HelmType.soccer,
            HelmType.kitty,
            HelmType.theOutback,
            HelmType.lowrider,
            HelmType.starhelm,
            HelmType.speedhelm,
            HelmType.greatWhiteWakehelm,
            HelmType.gliderhelm,
            HelmType.rome,
            HelmType.treehugger,
            HelmType.theoriginal,
            HelmType.surfhelm,
            HelmType.miami,
            HelmType.monster,
            HelmType.londonHelm01,
        };
    }

    /// <summary>
    /// Returns false without writing when there is no catalog or serialization yields nothing;
    /// otherwise it overwrites the file and returns true. Enum keys become member names through
    /// ToString, which is the form Load's Enum.Parse expects.
    /// </summary>
    static public bool Save()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        // Checked before any serialization or file access, so a null catalog never touches the
        // file.
        if (helmData == null)
            return false;
        foreach (var pair in helmData)
        {
            // Each value is the per-helm JSON string, so the file holds strings containing escaped
            // JSON. Load depends on this layout when it casts each value to string before calling
            // Helm.Parse.
            dic.Add(pair.Key.ToString(), Helm.ToJson(pair.Value));
        }
        string json = Json.Serialize(dic);
        if (string.IsNullOrEmpty(json))
            return false;
        // File.CreateText creates the file or truncates an existing one. The path dataPath +
        // "/Resources/" + path is the location of the asset that Load requests through
        // Resources.Load(path).
        using (StreamWriter sw = File.CreateText(Application.dataPath + "/Resources/" + path + ".txt"))
        {
            sw.WriteLine(json);
        }
        return true;
    }

    /// <summary>
    /// Returns true only if every top-level entry parses and is added; it stops at the first bad or
    /// repeated key and returns false.
    /// </summary>
    static public bool Load()
    {
        // The old table is dropped before anything is read. Any false return therefore leaves
        // helmData empty, or holding only the entries parsed before the failure, rather than the
        // constructor's defaults.
        helmData = new Dictionary<HelmType, Helm>();
        // Resources.Load takes the path without ".txt"; a missing asset gives null, which is
        // handled on the next line.
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null || string.IsNullOrEmpty(textAsset.text))
            return false;
        // A document whose top level is not an object, or that is an empty object, counts as
        // failure.
        IDictionary<string, object> mainDic = Json.Deserialize(textAsset.text) as IDictionary<string, object>;
        if (mainDic == null || mainDic.Count <= 0)
            return false;
        foreach (var keyValue in mainDic)
        {
            try
            {
                // Enum.Parse is case-sensitive here; an unknown name throws ArgumentException,
                // which is caught below. A numeric string such as "3" also parses, to the member
                // numbered 3.
                HelmType key = (HelmType)Enum.Parse(typeof(HelmType), keyValue.Key);
                // The cast requires each value to be a string, the form Save writes; Helm.Parse
                // then decodes that inner JSON.
                Helm value = Helm.Parse((string)keyValue.Value);
                // Two different keys can name the same member, for example "bouncer" and "1", so a
                // repeat is rejected rather than overwriting the earlier entry.
                if (helmData.ContainsKey(key))
                {
                    Debug.LogError(keyValue.Key + " has exist!");
                    return false;
                }
                helmData.Add(key, value);
            }
            catch (ArgumentException)
            {
                // Returns false, with helmData holding whatever was added before this key.
                Debug.LogError(keyValue.Key + " is not a membor of HelmType!");
                return false;
            }
        }
        // Reached only after every entry has been added.
        return true;
    }
}
