using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// The pile of products a minigame works through one by one: the step's resulting products
	/// taken in turn until their actions reach the desired count, each spawned in the pile.
	/// </summary>
	public class ProductsToProcess<MinigameProductType> where MinigameProductType : SingleInputProduct
	{
		private readonly List<ProductToProcess<MinigameProductType>> products = new List<ProductToProcess<MinigameProductType>>();
		private int obtainedCount;
		private int actionCount;
		private int actionsPerformed;

		/// <summary>
		/// Products in the pile, taken or not.
		/// </summary>
		public int Count { get { return products.Count; } }

		public int ActionCount { get { return actionCount; } }

		public bool HasProductsToProcess { get { return obtainedCount < products.Count; } }

		public bool HasActionsLeft { get { return actionsPerformed < actionCount; } }

		/// <summary>
		/// Every resulting product comes at least once, then more in turn while the actions are
		/// fewer than desired; e.g. one 3-slice product and 7 desired actions give 3 products, 9
		/// actions.
		/// </summary>
		public void InitializeUsingActionCount( MinigameController<MinigameProductType> controller, Transform pileLocation, int desiredActionCount )
		{
			Clear();
			IList<MinigameProductType> resultingProducts = controller.ResultingProducts;
			if ( resultingProducts.Count == 0 )
			{
				return;
			}

			for ( int i = 0; i < resultingProducts.Count || actionCount < desiredActionCount; i++ )
			{
				MinigameProductType product = resultingProducts[i % resultingProducts.Count];
				int productActions = product.GetActionCount();
				GameObject spawned = product.SpawnInputAt( pileLocation );
				products.Add( new ProductToProcess<MinigameProductType>( product, spawned, productActions ) );
				actionCount += productActions;
				if ( productActions <= 0 && i >= resultingProducts.Count )
				{
					break;
				}
			}
		}

		/// <summary>
		/// The spawned visuals, in the order they will be taken.
		/// </summary>
		public List<GameObject> GetInstancedProductsToProcess()
		{
			List<GameObject> instances = new List<GameObject>( products.Count );
			for ( int i = 0; i < products.Count; i++ )
			{
				instances.Add( products[i].SpawnedProduct );
			}
			return instances;
		}

		/// <summary>
		/// Takes the next product from the pile; null once all were taken.
		/// </summary>
		public ProductToProcess<MinigameProductType> ObtainProductToProcess()
		{
			if ( !HasProductsToProcess )
			{
				return null;
			}
			return products[obtainedCount++];
		}

		public void ReportActionPerformed()
		{
			actionsPerformed++;
		}

		/// <summary>
		/// Products never taken go back to the pool; the taken ones belong to the minigame.
		/// </summary>
		public void Clear()
		{
			for ( int i = obtainedCount; i < products.Count; i++ )
			{
				if ( products[i].SpawnedProduct != null )
				{
					SimplePool.Despawn( products[i].SpawnedProduct );
				}
			}
			products.Clear();
			obtainedCount = 0;
			actionCount = 0;
			actionsPerformed = 0;
		}
	}
}
