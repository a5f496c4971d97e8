/*
 * Project asset listing the language CSV TextAssets, the per-language configs, the current
 * language name and the editor import and save folders. Instance loads it from a Resources asset
 * named LocalizationData, caches it statically, and fills in "english" when no current language is
 * stored. Language names throughout are the TextAssets' names, matched case-sensitively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Localizations
{
  [CreateAssetMenu(
      fileName = "Localization Data",
      menuName = "Pelsara/Localization/Create LocalizationData Scriptable Object")]
  public class LocalizationData : ScriptableObject
  {

    public const string GENERIC_LOCALIZATION_FILENAME = "localization_strings.csv";

    private const string DEFAULT_LANGUAGE = "english";

    public string CurrentLanguage
    {
      get
      {
        return this.currentLanguage;
      }
    }

    public LanguageConfig[] LanguageConfig
    {
      get
      {
        return this.languageConfig;
      }
    }

    public string ImportLocation
    {
      get
      {
        return this.importLocation;
      }
    }

    public string SaveLocationAssetRelative
    {
      get
      {
        return this.saveLocationAssetRelative;
      }
    }

    /// <summary>
    /// This is the directory that we are saving arrangements to
    /// </summary>
    public string SaveLocation
    {
      get
      {
        // Application.dataPath ends in Assets, so removing Assets leaves the project root with a
        // trailing slash. For example, /proj/Assets gives /proj/, and with the relative path
        // Assets/Loc the result is /proj/Assets/Loc.
        return Application.dataPath.Replace(@"Assets", "")
                                   + this.saveLocationAssetRelative;
      }
    }

    public static LocalizationData Instance
    {
      get
      {
        if (LocalizationData.instance == null)
        {
          // Resources.Load runs only while no instance is cached. A missing asset leads to the
          // helper below, which logs and returns null.
          LocalizationData.instance =
              Resources.Load<LocalizationData>(nameof(LocalizationData));
        }

        if (LocalizationData.instance == null)
        {
          LocalizationData.instance = CreateLocalizationDataIfNotExist();
        }

        if (string.IsNullOrEmpty(LocalizationData.instance.CurrentLanguage))
        {
          LocalizationData.instance.SetDefaultLanguage(DEFAULT_LANGUAGE);
        }

        return LocalizationData.instance;
      }
    }

    private static LocalizationData instance;

    [HideInInspector]
    [SerializeField]
    [LanguageChoice]
    private string currentLanguage;

    [SerializeField]
    private LanguageConfig[] languageConfig;

    [HideInInspector]
    [SerializeField]
    private string importLocation;

    [SerializeField]
    private List<TextAsset> availableRawLanguages;

    [HideInInspector]
    [SerializeField]
    private string saveLocationAssetRelative;

    private void SetDefaultLanguage(string defaultLanguage)
    {
      this.currentLanguage = defaultLanguage;
    }

    private static LocalizationData CreateLocalizationDataIfNotExist()
    {
      Debug.LogError("Attempted to create LocalizationData.asset during runtime. " +
          "Please create this asset in the editor.");
      return null;
    }

    public void SetDefaultImportLocation(string targetImportLocation)
    {
      this.importLocation = targetImportLocation;
    }

    public void SetSaveLocation(string targetSavePath)
    {
      if (!targetSavePath.StartsWith(Application.dataPath))
      {
        Debug.LogError("Need to be inside project folder");
      }

      // Converts an absolute path inside the Assets folder to a project-relative one: with
      // dataPath /proj/Assets, /proj/Assets/Loc gives Assets/Loc. The error log above does not
      // stop this conversion.
      this.saveLocationAssetRelative = "Assets" + targetSavePath
          .Substring(
              Application.dataPath.Length,
              (targetSavePath.Length - Application.dataPath.Length));
    }

    /// <summary>
    /// A null or empty language means the current one. An unknown name logs an error and returns
    /// the first listed asset, which may itself be null; an empty list makes that index throw.
    /// </summary>
    public TextAsset GetCurrentLanguageTextAsset(string language = null)
    {
      if (string.IsNullOrEmpty(language))
      {
        language = this.currentLanguage;
      }

      foreach (var solvedLanguage in this.availableRawLanguages)
      {
        if (solvedLanguage != null && String.Equals(solvedLanguage.name, language))
        {
          return solvedLanguage;
        }
      }

      Debug.LogError("Can't found text asset for language " + language);
      return this.availableRawLanguages[0];
    }

    /// <summary>
    /// Returns the names of the non-null language assets in list order, the same names
    /// GetCurrentLanguageTextAsset accepts.
    /// </summary>
    public string[] GetLanguageOptions()
    {
      var options = new List<string>();

      foreach (var textAsset in this.availableRawLanguages)
      {
        if (textAsset == null)
        {
          continue;
        }

        options.Add(textAsset.name);
      }

      return options.ToArray();
    }

  }

}
