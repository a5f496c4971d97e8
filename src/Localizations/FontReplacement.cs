/*
 * Inspector-set pair mapping a font to the font used in its place for a language. Code can only
 * read it.
 */
using System;
using UnityEngine;

namespace Pelsara.Localizations
{

  [Serializable]
  public struct FontReplacement
  {

    [SerializeField]
    private Font original;

    [SerializeField]
    private Font replacement;

    public Font Original
    {
      get
      {
        return this.original;
      }
    }

    public Font Replacement
    {
      get
      {
        return this.replacement;
      }
    }

  }

}
