/*
 * Value type naming a localization key, with optional default text and parameter delegates whose
 * results fill {n} placeholders each time Localized is read.
 */
using System;

namespace Pelsara.Localizations
{
  public struct LocalizationKey
  {

    public string Key
    {
      get
      {
        return this.key;
      }
    }

    public string Localized
    {
      get
      {
        // A null or empty key, including default(LocalizationKey), gives an empty string without a
        // lookup.
        if (string.IsNullOrEmpty(this.key))
        {
          return string.Empty;
        }

        string localized = Localization.Localize(this.key, this.defaultText);

        // The delegates are called on every read. For example, "Level {0}" with one delegate
        // returning 3 gives "Level 3".
        if (this.parameterDelegates != null && this.parameterDelegates.Length > 0)
        {
          var parameters = new object[this.parameterDelegates.Length];

          for (var i = 0; i < parameters.Length; i++)
          {
            parameters[i] = this.parameterDelegates[i].Invoke();
          }

          return string.Format(localized, parameters);
        }

        return localized;
      }
    }

    private readonly string key;

    private readonly string defaultText;
    private readonly LocalizationParameterDelegate[] parameterDelegates;

    public LocalizationKey(
      string key,
      params LocalizationParameterDelegate[] parameterDelegates)
    : this(
        key: key,
        defaultText: string.Empty,
        parameterDelegates: parameterDelegates) {}

    /// <summary>
    /// Takes only the other key's name; its default text and delegates are dropped.
    /// </summary>
    public LocalizationKey(
      LocalizationKey key,
      params LocalizationParameterDelegate[] parameterDelegates)
    : this(
        key: key.key,
        defaultText: string.Empty,
        parameterDelegates: parameterDelegates) {}

    public LocalizationKey(
        string key,
        string defaultText,
        params LocalizationParameterDelegate[] parameterDelegates)
    {
      // Trailing whitespace is trimmed, so "TITLE " and "TITLE" look up the same entry.
      this.key = key == null ? null : key.TrimEnd();
      this.defaultText = defaultText;
      this.parameterDelegates = parameterDelegates;
    }

    public static implicit operator LocalizationKey(string key)
    {
      // No delegates are passed, so params supplies an empty array and Localized skips formatting.
      return new LocalizationKey(key);
    }

    public override string ToString()
    {
      return this.Key;
    }
  }

}
