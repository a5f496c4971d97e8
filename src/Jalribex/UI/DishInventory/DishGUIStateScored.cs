/*
 * Shown for Scored slots. Before base.Initialize it marks itself as scored, so the dish's IsScored
 * flag is set to true. It then fills the title, the score text from TotalScore and the picture
 * from the dish's recipe. It changes nothing when the recipe is null.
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

  public class DishGUIStateScored : DishGUIState
  {
    protected override StoredDish.Slot State { get { return StoredDish.Slot.Scored; } }

    #region Fields

    [SerializeField]
    private Text title;

    [SerializeField]
    private Text score;

    [SerializeField]
    private RawImage image;

    #endregion

    #region Public

    public override void Initialize(StoredDish targetItem)
    {
      // This must come before base.Initialize, because base.Initialize copies Scored onto the
      // dish.
      this.Scored = true;

      base.Initialize(targetItem);

      if (this.dish.Recipe != null)
      {
        if (this.title != null)
        {
          this.title.text = this.dish.Recipe.DisplayName;
        }

        if (this.score != null)
        {
          // The score is shown as a plain number, with no formatting beyond ToString.
          this.score.text = this.dish.TotalScore.ToString();
        }

        var textureID = this.dish.Recipe.PresentationGUITexture;
        // Same on-demand texture load as in the Full state, so Texture is ready to read.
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
