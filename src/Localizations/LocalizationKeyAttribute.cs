/*
 * Marker attribute for fields that hold a localization key.
 */
using UnityEngine;

namespace Pelsara.Localizations
{

  public class LocalizationKeyAttribute : PropertyAttribute
  {

  }

}
