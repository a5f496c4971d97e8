/*
 * Builds LanguageData from a CSV text asset: a header row naming the language, then one key,value
 * row per string.
 */
using System;
using System.Collections.Generic;
using Pelsara.Localizations.CommaSeperatedValues;
using UnityEngine;
using Debug = UnityEngine.Debug; //UnityEngine.Debug

namespace Pelsara.Localizations {
    public class LanguageDataFactory {
        protected string fileLocation;

        public LanguageDataFactory() {

        }

        public LanguageData LoadLanguageData(string language) {
            // When the name is unknown, the asset lookup falls back to the first listed asset.
            var asset = LocalizationData.Instance.GetCurrentLanguageTextAsset(language);
            return this.LoadLanguageData(asset);
        }

        public LanguageData LoadLanguageData(TextAsset asset)
        {
            if (asset != null) {
                // Parse errors are logged here and turned into a null result. The TextAsset
                // overload of ParseTextFile lets them propagate instead.
                try {
                    LanguageData data = this.ParseTextFile(asset);
                    return data;
                } catch (Exception e) {
                    Debug.LogWarningFormat("Language data parsing failed!");
                    Debug.LogException(e);
                }
            } else {
                Debug.LogWarningFormat("Language file {0} not found!", asset);
            }

            return null;
        }

        public LanguageData ParseTextFile(TextAsset asset)
        {
            return this.ParseTextFile(asset.text);
        }

        protected LanguageData ParseTextFile(string text)
        {
            List<List<string>> lines = CSV.Read(text);
            Dictionary<string, string> newMapping = new Dictionary<string, string>();

            // Row 0 is the header, and its second cell becomes the language name, so the header
            // needs at least two cells. Only rows with exactly two cells count; blank lines and
            // rows with extra commas are skipped. A key that repeats after upper-casing, e.g.
            // "Title" and "TITLE", makes Add throw.
            for (var i = 1; i < lines.Count; i++) {
                if (lines[i].Count == 2) {
                    string key = lines[i][0];
                    key = key.ToUpper(); //Make sure keys are always upper case
                    string value = lines[i][1];

                    newMapping.Add(key, value);
                }
            }

            LanguageData newData = new LanguageData(lines[0][1]);
            newData.SetMapping(newMapping);

            return newData;
        }

        private string FilePath(string file)
        {
            return this.fileLocation + file;
        }
    }
}
