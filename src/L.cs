/*
 * Tracks which language the UI uses and turns text ids into localized strings. CurrentLang
 * resolves the language from the in-memory cache, then PlayerPrefs, then the device's system
 * language, and keeps the result in a static field. ChangeLang updates both the cache and
 * PlayerPrefs. Loc reads Model's langToLockit dictionaries for that language and falls back to the
 * "en" dictionary when the language or the id is missing, then fills named placeholders.
 */
using UnityEngine;
using System.Collections.Generic;

public class L : Singleton<L>
{
    /// <summary>
    /// PlayerPrefs key under which an explicitly chosen language is saved between sessions.
    /// </summary>
    const string PREFS_KEY = "currentLang";

    /// <summary>
    /// Static, so the resolved language outlives disposal of the L instance; null means it has not
    /// been resolved yet.
    /// </summary>
    static string currentLang;

    /// <summary>
    /// Maps the system language to a code and lowercases it, for example SystemLanguage.German
    /// gives "DE", returned as "de". A system language with no case keeps the initial "en".
    /// </summary>
    private static string DefaultPlayerLanguage {
        get {
           string language = "en";

           switch(Application.systemLanguage) {
                case SystemLanguage.Afrikaans:
                    language = "AF";
                    break;
                case SystemLanguage.Arabic:
                    language = "AR";
                    break;
                case SystemLanguage.Basque:
                    language = "EU";
                    break;
                case SystemLanguage.Belarusian:
                    language = "BY";
                    break;
                case SystemLanguage.Bulgarian:
                    language = "BG";
                    break;
                case SystemLanguage.Catalan:
                    language = "CA";
                    break;
                case SystemLanguage.Chinese:
                    language = "ZH";
                    break;
                case SystemLanguage.Czech:
                    language = "CS";
                    break;
                case SystemLanguage.Danish:
                    language = "DA";
                    break;
                case SystemLanguage.Dutch:
                    language = "NL";
                    break;
                case SystemLanguage.English:
                    language = "EN";
                    break;
                case SystemLanguage.Estonian:
                    language = "ET";
                    break;
                case SystemLanguage.Faroese:
                    language = "FO";
                    break;
                case SystemLanguage.Finnish:
                    language = "FI";
                    break;
                case SystemLanguage.French:
                    language = "FR";
                    break;
                case SystemLanguage.German:
                    language = "DE";
                    break;
                case SystemLanguage.Greek:
                    language = "EL";
                    break;
                case SystemLanguage.Hebrew:
                    language = "IW";
                    break;
                case SystemLanguage.Hungarian:
                    language = "HU";
                    break;
                case SystemLanguage.Icelandic:
                    language = "IS";
                    break;
                case SystemLanguage.Indonesian:
                    language = "IN";
                    break;
                case SystemLanguage.Italian:
                    language = "IT";
                    break;
                case SystemLanguage.Japanese:
                    language = "JA";
                    break;
                case SystemLanguage.Korean:
                    language = "KO";
                    break;
                case SystemLanguage.Latvian:
                    language = "LV";
                    break;
                case SystemLanguage.Lithuanian:
                    language = "LT";
                    break;
                case SystemLanguage.Norwegian:
                    language = "NO";
                    break;
                case SystemLanguage.Polish:
                    language = "PL";
                    break;
                case SystemLanguage.Portuguese:
                    language = "PT";
                    break;
                case SystemLanguage.Romanian:
                    language = "RO";
                    break;
                case SystemLanguage.Russian:
                    language = "RU";
                    break;
                case SystemLanguage.SerboCroatian:
                    language = "SH";
                    break;
                case SystemLanguage.Slovak:
                    language = "SK";
                    break;
                case SystemLanguage.Slovenian:
                    language = "SL";
                    break;
                case SystemLanguage.Spanish:
                    language = "ES";
                    break;
                case SystemLanguage.Swedish:
                    language = "SV";
                    break;
                case SystemLanguage.Thai:
                    language = "TH";
                    break;
                case SystemLanguage.Turkish:
                    language = "TR";
                    break;
                case SystemLanguage.Ukrainian:
                    language = "UK";
                    break;
                case SystemLanguage.Unknown:
                    language = "EN";
                    break;
                case SystemLanguage.Vietnamese:
                    language = "VI";
                    break;
           }

           return language.ToLower();
        }
    }

    /// <summary>
    /// Compares with the cache, which is still null if CurrentLang has never run, so the first call
    /// always writes PlayerPrefs. Passing the value already cached writes nothing.
    /// </summary>
    public void ChangeLang(string lang) {
        if (lang == currentLang)
            return;
        PlayerPrefs.SetString(PREFS_KEY, lang);
        currentLang = lang;
    }

    /// <summary>
    /// The system default is cached but not saved to PlayerPrefs, so until ChangeLang is called it
    /// is worked out again on each launch.
    /// </summary>
    public string CurrentLang() {
        if (currentLang != null)
            return currentLang;

		if (PlayerPrefs.HasKey (PREFS_KEY))
			return currentLang = PlayerPrefs.GetString(PREFS_KEY);

		return currentLang = DefaultPlayerLanguage;
    }
 
    /// <summary>
    /// Requires langToLockit to hold an "en" dictionary. It serves as the fallback for an unknown
    /// language and as a second lookup for an id that the current dictionary lacks.
    /// </summary>
    public static string Loc(string id, params string[] param)
    {
        Dictionary<string, string> dict;
        if (!Model.Get.langToLockit.TryGetValue(L.Get.CurrentLang(), out dict))
            dict = Model.Get.langToLockit["en"];

        string text;
        if (!dict.TryGetValue(id, out text)) {
            Model.Get.langToLockit["en"].TryGetValue(id, out text);
        }

        // param is read as name/value pairs: with text "Won {n} cups", passing "n", "3" returns
        // "Won 3 cups".
        if (!string.IsNullOrEmpty(text)) {
            for (int i = 0; i < param.Length; i += 2)
                text = text.Replace("{"+param[i]+"}", param[i+1]);
        }

        // Text that is missing or empty in both dictionaries shows as "???" rather than a blank
        // label.
        return string.IsNullOrEmpty(text) ? "???" : text;
    }
}
