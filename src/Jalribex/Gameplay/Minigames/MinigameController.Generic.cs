using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Products;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Gameplay.Products.Recipes;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// A minigame making products of one type: the outputs of the step it plays.
	/// </summary>
	public abstract class MinigameController<MinigameProductType> : MinigameController where MinigameProductType : MinigameProduct
	{
		private readonly List<MinigameProductType> resultingProducts = new List<MinigameProductType>();

		/// <summary>
		/// The step's outputs of this minigame's type; several when steps were merged.
		/// </summary>
		public IList<MinigameProductType> ResultingProducts { get { return resultingProducts; } }

		public MinigameProductType ResultingProduct { get { return resultingProducts.Count > 0 ? resultingProducts[0] : null; } }

		protected override void SetRecipeStep( RecipeController recipeController, RecipeStep recipeStep )
		{
			base.SetRecipeStep( recipeController, recipeStep );
			resultingProducts.Clear();
			foreach ( InputProduct output in recipeStep.Outputs )
			{
				MinigameProductType product = output as MinigameProductType;
				if ( product != null )
				{
					resultingProducts.Add( product );
				}
			}
		}

		/// <summary>
		/// Brings the step's inputs in one by one, each through onProductAdded.
		/// </summary>
		protected IEnumerator AddInputsToGameEnumerator( Func<Product, IEnumerator> onProductAdded )
		{
			foreach ( InputProduct input in RecipeStep.Inputs )
			{
				if ( input != null )
				{
					yield return onProductAdded( input );
				}
			}
		}
	}
}
