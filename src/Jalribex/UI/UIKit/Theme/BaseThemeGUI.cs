/*
 * Applies a colour theme picked in the inspector. Because it runs in edit mode, Update picks up
 * inspector changes live. Subclasses override SetTheme to do the actual colouring and then call
 * the base method to record the theme.
 */
using Pelsara.Jalribex.Utils;
using UnityEngine;

namespace Pelsara.Jalribex.UI.UIKit.Theme {
  [ExecuteInEditMode]
  public abstract class BaseThemeGUI : MonoBehaviour {
    [SerializeField]
    private UiKitConfiguration.ColorTheme theme;

    private UiKitConfiguration.ColorTheme internalTheme;

    protected virtual void Update() {
      // None means no theme is chosen, and an unchanged theme is not applied again every frame.
      if (theme != UiKitConfiguration.ColorTheme.None && theme != internalTheme) {
        SetTheme(theme);
      }
    }

    public virtual void SetTheme(UiKitConfiguration.ColorTheme targetColorTheme) {
      internalTheme = targetColorTheme;
      // Both fields are written, so a theme set from code stays in the serialized field and Update
      // does not apply it again.
      theme = internalTheme;
    }
  }
}
