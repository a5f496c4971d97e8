/*
 * Shows a button icon chosen in the inspector. Update compares the serialized icon with the one
 * last applied, and on a change SetIcon looks up the sprite in the UiKitConfiguration singleton
 * and shows or hides the icon image. The base Update call keeps the theme colouring working.
 */
using Pelsara.Jalribex.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Buttons {
  [RequireComponent(typeof(Button))]
  [DisallowMultipleComponent]
  [SelectionBase]
  public class IconButtonGUI : Theme.ColorByThemeGUI {
    [SerializeField]
    private UiKitConfiguration.IconType icon;

    [SerializeField]
    private Image iconImage;

    /// <summary>
    /// Starts at None, so a button serialized with None never calls SetIcon and its image keeps
    /// whatever active state it has in the scene.
    /// </summary>
    private UiKitConfiguration.IconType internalIcon = UiKitConfiguration.IconType.None;

    #region Override
    protected override void Update() {
      base.Update();

      if (this.icon != this.internalIcon) {
        SetIcon(this.icon);
      }
    }
    #endregion

    private void SetIcon(UiKitConfiguration.IconType targetIconType) {
      if (targetIconType != UiKitConfiguration.IconType.None) {
        this.iconImage.sprite = SingletonScriptableObject<UiKitConfiguration>.Instance.GetIcon(targetIconType);
        // Sizing to the sprite's own pixel size keeps icons of different dimensions from being
        // stretched to the previous icon's rect.
        this.iconImage.SetNativeSize();

        this.iconImage.gameObject.SetActive(true);
      } else {
        this.iconImage.gameObject.SetActive(false);
        this.iconImage.sprite = null;
      }

      this.internalIcon = targetIconType;
    }
  }
}
