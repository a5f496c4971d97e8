/*
 * Marker attribute for string fields that hold a language name.
 */
using UnityEngine;

namespace Pelsara.Localizations
{

  public class LanguageChoiceAttribute : PropertyAttribute
  {

  }

}
