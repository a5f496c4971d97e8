using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Pooling;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.UI.Loading;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.UIKit.Items.Recipes
{
	/// <summary>
	/// This represents a recipe in the GUI.
	/// </summary>
	public abstract class RecipeGUIStatus : MonoBehaviour, IOnDespawn, IOnSpawn,
		IOnWindowLoaded, IOnWindowGetLoadables
	{

		///////////////////
		// Serialized Fields:

		/// <summary>
		/// The name of the recipe.
		/// </summary>
		[SerializeField]
		private Text name;

		/// <summary>
		/// The image of the recipe.
		/// </summary>
		[SerializeField]
		protected RawImage image;


		///////////////////
		// Fields:

		/// <summary>
		/// The recipe.
		/// </summary>
		protected Recipe recipe;


		///////////////////
		// Status:

		/// <summary>
		/// Whether the specified recipe matches the status shown by this object.
		/// </summary>
		public abstract bool MatchesStatus(Recipe targetRecipe);


		///////////////////
		// Initialization:

		/// <summary>
		/// Initializes a new RecipeGUIStatus object.
		/// </summary>
		protected RecipeGUIStatus() { }

		/// <summary>
		/// Initializes this object with the specified recipe.
		/// </summary>
		public virtual void Initialize(Recipe targetRecipe)
		{
			recipe = targetRecipe;
			// The image is not set here; OnWindowLoaded assigns it once the window has loaded the
			// recipe's texture.
			name.text = recipe.DisplayName;
		}


		///////////////////
		// Activation:

		/// <summary>
		/// Activates this GameObject.
		/// </summary>
		public void Activate()
		{
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Deactivates this GameObject.
		/// </summary>
		public void Deactivate()
		{
			gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Clears this object.
		/// </summary>
		public void Clear()
		{
			recipe = null;
			name.text = string.Empty;
			// Dropping the texture keeps a reused entry from showing the previous recipe's
			// picture.
			image.texture = null;
		}
		
		/// <summary>
		/// Despawns this recipe.
		/// </summary>
		public void OnDespawn()
		{
			Clear();
		}
		
		/// <summary>
		/// Spawns this recipe.
		/// </summary>
		public void OnSpawn()
		{
			// Clearing on both spawn and despawn means a pooled entry always starts empty.
			Clear();
		}


		///////////////////
		// "On" Methods:

		/// <summary>
		/// Assigns stuff.
		/// </summary>
		public virtual void OnWindowLoaded()
		{
			// Recipe is null before Initialize or after Clear; the image then stays empty.
			if (recipe == null) { return; }

			// Relies on OnGetLoadables having added this texture to the window's loadables.
			image.texture = recipe.PresentationGUITexture.Texture;
		}
		
		/// <summary>
		/// The loadables.
		/// </summary>
		public virtual void OnGetLoadables(IList<ILoadable> loadables)
		{
			// With no recipe there is nothing to load, so the list is left unchanged.
			if (recipe != null)
			{
				loadables.Add(recipe.PresentationGUITexture);
			}
		}

	}
}
