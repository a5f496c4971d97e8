/*
 * In-memory table for one language: a display name plus a key-to-text dictionary that lookups read
 * with upper-cased keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Localizations {
    /// <summary>
    /// Data model for language data
    /// </summary>
    public class LanguageData {
        private string name;
        public string Name {
            get {
                return this.name;
            }
        }

        private Dictionary<string, string> mapping;
        public Dictionary<string, string> Mapping {
            get {
                return this.mapping;
            }
        }

        public LanguageData(string name) {
            this.name = name;
            this.mapping = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns null when the key is absent. For example, "title" is looked up as "TITLE".
        /// </summary>
        public string GetString(string key) {
            //keys should always be uppercase
            key = key.ToUpper();
            if (this.mapping.ContainsKey(key)) {
                return this.mapping[key];
            }

            return null;
        }

        public void SetMapping(Dictionary<string, string> mapping) {
            // Keeps the given dictionary itself, so later changes made through either reference
            // show in both.
            this.mapping = mapping;
        }

        /// <summary>
        /// Stores the key exactly as given, so only upper-case keys added here are reachable
        /// through GetString. A repeated key overwrites the old text and logs a warning.
        /// </summary>
        public void AddText(string key, string value) {
            if (this.mapping.ContainsKey(key)) {
                this.mapping[key] = value;
                Debug.LogWarningFormat(
                    "Key {0} already contains definition, overwriting with {1}",
                    key, value);
            } else {
                this.mapping.Add(key, value);
            }
        }
    }
}
