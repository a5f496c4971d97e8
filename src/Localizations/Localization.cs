/*
 * Static front for localized strings, shared by all callers. Localize, LanguageLocalization,
 * ChangeLanguage and GetLanguage call Initialize on first use, which parses the current language
 * asset named by LocalizationData. A lookup takes the caller's default text, else the language
 * table entry, else a NOLOC marker. It passes that text as the default to Applanga.GetString and
 * then substitutes %tag% replacements. ChangeLanguage swaps the table, picks a CultureInfo and
 * raises OnLanguageChangeEvent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ApplangaSDK.Unity;

namespace Pelsara.Localizations
{
    /// <summary>
    /// Holds session based localization data and provides a static interface for easy access.
    /// </summary>
    public class Localization
    {
        public static event Action OnLanguageChangeEvent;

        private static LanguageData currentLanguageData;
        private static LanguageDataFactory dataFactory;
        /// <summary>
        /// AddStringReplacement stores the keys with their surrounding % signs.
        /// </summary>
        private static Dictionary<string, string> tagReplacements = new Dictionary<string, string>();
        private static CultureInfo cultureInfo;
        public static CultureInfo CultureInfo
        {
            get
            {
                return Localization.cultureInfo;
            }
        }

        private static bool initialized;
        /// <summary>
        /// Set only by ChangeLanguage. Initialize leaves it null, so GetLanguageConfig finds
        /// nothing and the first ChangeLanguage call always reloads.
        /// </summary>
        private static string currentLanguageName;

        /// <summary>
        /// Shortcut method for Localize. Takes a string and assumes it is a key for a localized string.
        /// </summary>
        /// <param name="key">message to print</param>
        /// <returns>Localized string</returns>
        public static string Localize(string key, bool checkForStringReplacements = true, bool noloc = true,
            LanguageData languageData = null)
        {
            return Localization.Localize(key, string.Empty, checkForStringReplacements, noloc, languageData);
        }

        public static string Localize(
            string key,
            string defaultText,
            bool checkForStringReplacements = true,
            bool noloc = true,
            LanguageData languageData = null)
        {
            if (!Localization.initialized)
            {
                Localization.Initialize();
            }

            if (languageData == null)
            {
                languageData = Localization.currentLanguageData;
            }

            // A caller-supplied default text wins over the language table. With no default and no
            // entry, the key TITLE becomes "NOLOC:TITLE"; with noloc false, the empty value is
            // passed on as is.
            if (string.IsNullOrEmpty(defaultText))
            {
                defaultText = languageData.GetString(key);

                if (string.IsNullOrEmpty(defaultText))
                {
                    if (noloc)
                    {
                        defaultText = "NOLOC:" + key;
                    }
                }
            }

            // Applanga has the final word and receives the resolved text as its default.
            string result = Applanga.GetString(key, defaultText);

            if (checkForStringReplacements)
            {
                result = Localization.CheckStringReplacements(result);
            }

            return result;
        }

        private static string CheckStringReplacements(string result)
        {
            // Replacements are applied one after another in dictionary order. For example, after
            // AddStringReplacement("COINS", "25"), "You have %COINS%" becomes "You have 25".
            foreach (var replacement in tagReplacements)
            {
                result = result.Replace(replacement.Key, replacement.Value);
            }

            return result;
        }

        /// <summary>
        /// Like Localize, but looks the key up in the given target language instead of the current one,
        /// without applying string replacements.
        /// </summary>
        /// <param name="key">Text to localize</param>
        /// <param name="targetLanguage"> Target Language to translate to</param>
        /// <returns></returns>
        public static string LanguageLocalization(string key, string targetLanguage)
        {
            if (!Localization.initialized)
            {
                Localization.Initialize();
            }

            //load the data without touching the current messages variable.
            LanguageData data = Localization.dataFactory.LoadLanguageData(targetLanguage);
            // If loading fails, data is null and Localize falls back to the current language
            // table.
            return Localization.Localize(key, checkForStringReplacements: false, languageData: data);
        }

        public static void Initialize()
        {
            if (Localization.dataFactory == null)
            {
                Localization.dataFactory = new LanguageDataFactory();
            }

            // Parse exceptions are not caught here, and cultureInfo is left unset.
            var languageData = LocalizationData.Instance.GetCurrentLanguageTextAsset();
            Localization.currentLanguageData = Localization.dataFactory
                .ParseTextFile(languageData);

            Localization.initialized = true;
        }

        public static void ChangeLanguage(string language, bool force = false)
        {
            if (!Localization.initialized)
            {
                Localization.Initialize();
            }

            // With force set, the same language is parsed again and the event still fires.
            if (!force && string.Equals(Localization.currentLanguageName, language))
            {
                return;
            }

            Localization.currentLanguageName = language;
            var asset = LocalizationData.Instance.GetCurrentLanguageTextAsset(language);
            Localization.currentLanguageData = Localization.dataFactory.ParseTextFile(asset);

            // The culture is matched on the language name from the CSV header, not the asset name.
            // A header name "english" matches the first culture whose EnglishName upper-cases to
            // ENGLISH, and no match leaves CultureInfo null.
            CultureInfo[] languageInfos = CultureInfo.GetCultures(CultureTypes.AllCultures);
            Localization.cultureInfo = languageInfos.FirstOrDefault(r => r.EnglishName.ToUpper() ==
                                                                         Localization.currentLanguageData.Name.ToUpper());

            //Call our language changed event
            Localization.DispatchOnLanguageChangedEvent();
        }

        private static void DispatchOnLanguageChangedEvent()
        {
            // The null check covers the case where the event has no subscribers.
            if (Localization.OnLanguageChangeEvent != null) {
                Localization.OnLanguageChangeEvent();
            }
        }

        public static bool GetLanguageConfig(out LanguageConfig targetLanguageConfig) {
            // Matches against the name last passed to ChangeLanguage; the first config with that
            // exact name wins.
            for (int i = 0; i < LocalizationData.Instance.LanguageConfig.Length; i++) {
                var languageConfig = LocalizationData.Instance.LanguageConfig[i];
                if (string.Equals(languageConfig.Language, Localization.currentLanguageName)) {
                    targetLanguageConfig = languageConfig;
                    return true;
                }
            }

            targetLanguageConfig = default(LanguageConfig);
            return false;
        }

        /// <summary>
        /// Retrun the current language name
        /// </summary>
        /// <returns></returns>
        public static string GetLanguage()
        {
            if (!Localization.initialized)
            {
                Localization.Initialize();
            }

            // Returns the name from the CSV header, which can differ from the asset name used by
            // ChangeLanguage.
            return Localization.currentLanguageData.Name;
        }


        /// <summary>
        /// Return the current culture info
        /// </summary>
        /// <returns></returns>
        public static CultureInfo GetCultureInfo()
        {
            // Null until ChangeLanguage finds a matching culture.
            return Localization.cultureInfo;
        }

        public static void AddStringReplacement(string targetString, string replacementString)
        {
            // Wraps the target in % signs and overwrites any earlier value for it.
            Localization.tagReplacements["%" + targetString + "%"] = replacementString;
        }
    }
}
