/*
 * Shown for Full slots. After base.Initialize, it fills the title and picture from the dish's
 * recipe and loads the presentation texture first when needed. It changes nothing when the dish
 * has no recipe.
 */
#region Using Directives

using Pelsara.Jalribex.UI.Generic;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Pelsara.Jalribex.UI.DishInventory
{
  #region Using Directives


  using Pelsara.Jalribex.Gameplay.DishInventory;

  #endregion

  public class DishGUIStateFull : DishGUIState
  {
    protected override StoredDish.Slot State { get { return StoredDish.Slot.Full; } }

    #region Fields

    [SerializeField]
    private Text title;

    [SerializeField]
    private RawImage image;

    #endregion

    #region Public

    public override void Initialize(StoredDish targetItem)
    {
      base.Initialize(targetItem);

      if (this.dish.Recipe != null)
      {
        // The title is optional, but the image field is used without a check whenever a recipe is
        // present.
        if (this.title != null)
        {
          this.title.text = this.dish.Recipe.DisplayName;
        }

        var textureID = this.dish.Recipe.PresentationGUITexture;
        // The texture is loaded on demand so that the Texture read below has something to return.
        if (!textureID.IsLoaded)
        {
          textureID.Load();
        }

        this.image.texture = textureID.Texture;
      }
    }

    #endregion
  }
}
