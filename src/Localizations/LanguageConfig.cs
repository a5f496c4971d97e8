/*
 * Per-language settings: a language name and a list of font swaps that are looked up by the
 * original font.
 */
using System;
using UnityEngine;

namespace Pelsara.Localizations
{

  [Serializable]
  public struct LanguageConfig
  {

    public string Language
    {
      get
      {
        return this.language;
      }
    }

    [SerializeField]
    [LanguageChoice]
    private string language;

    [SerializeField]
    private FontReplacement[] fontReplacements;

    public bool HasReplacementForFont(Font sourceFont,
        out Font targetReplacementFont)
    {
      // Linear scan in which the first entry whose Original matches wins. No match yields false
      // with a null font.
      foreach (FontReplacement fontReplacement in this.fontReplacements)
      {
        if (fontReplacement.Original == sourceFont)
        {
          targetReplacementFont = fontReplacement.Replacement;
          return true;
        }
      }

      targetReplacementFont = null;
      return false;
    }

  }

}
