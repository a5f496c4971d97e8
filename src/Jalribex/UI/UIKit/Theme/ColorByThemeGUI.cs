/*
 * Colours a list of images with the colour the UiKitConfiguration singleton returns for a theme,
 * then records the theme in the base class.
 */
using Pelsara.Jalribex.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Theme {
  public class ColorByThemeGUI : BaseThemeGUI {
    [SerializeField]
    private Image[] colorizedImages;

    public override void SetTheme(UiKitConfiguration.ColorTheme targetColorTheme) {
      var color = SingletonScriptableObject<UiKitConfiguration>.Instance.GetColor(targetColorTheme);

      for (var i = 0; i < colorizedImages.Length; i++) {
        var image = colorizedImages[i];
        // Null entries are skipped, so images removed from the hierarchy do not stop the rest from
        // being coloured.
        if (image == null) {
          continue;
        }

        image.color = color;
      }

      base.SetTheme(targetColorTheme);
    }

    [ContextMenu("Get all Images on Children")]
    private void GetAllChildImages() {
      // Collects every Image on this object and its children, including inactive ones, and
      // replaces the current list.
      this.colorizedImages = GetComponentsInChildren<Image>(true);
    }
  }
}
