/*
 * A reward that grants a recipe by adding its recipe tips to the player; Count is always 1.
 * Rotation and Scale come lazily from the snapshot settings on the reward's instance, while Offset
 * is a fixed value.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.PlayerData.Locking;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class RecipeReward : Reward
	{
		private CameraLocationPositionSettings definedSettings = null;

		private CameraLocationPositionSettings DefinedSettings
		{
			get
			{
				if (definedSettings == null)
				{
					// Needs SetInstance to have run first; the setting chosen is cached, and the
					// second one is used when two or more exist.
					CameraLocationPositionSettings[] settings = Instance.GetComponent<SnapshotSettings>().DefinedSettings;
					int index = settings.Length > 1 ? 1 : 0;
					definedSettings = settings[index];
				}

				return definedSettings;
			}
		}

		[SerializeField] private Recipe recipe;

		public Recipe Recipe
		{
			get { return recipe; }
		}

		public override int Count
		{
			get { return 1; }
		}

		public override Vector3 Rotation
		{
			// A fixed tilt is added on top of the stored angles; e.g. stored (0, 0, 0) gives (-30,
			// 65, -20).
			get { return DefinedSettings.localEulerAngles + new Vector3(-30, 65, -20); }
		}

		public override Vector3 Offset
		{
			get { return new Vector3(0, -0.1f, 0); }
		}

		public override float Scale
		{
			get { return DefinedSettings.localScale.x; }
		}

		public override Reward.Type RewardType
		{
			get { return Reward.Type.Recipe; }
		}

		public RecipeReward(Recipe item) 
		{
			this.recipe = item;
		}

		public override void Obtain(string reason, TrackLocation trackLocation)
		{
			// Adds as many tips as the recipe needs, e.g. 3 gives three new RecipeTip entries; 0
			// adds none.
			for(int i = 0; i < recipe.TipTotalNeededCount; ++i)
			{
				RecipeTip recipeTip = new RecipeTip(recipe);
				LocalPlayer.Instance.AddRecipeTip(recipeTip);
			}
		}
	}
}
