using Pelsara.Jalribex.Gameplay.Products.Minigames;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
	/// <summary>
	/// One product waiting in a minigame's pile: what it makes and its spawned input visual.
	/// </summary>
	public class ProductToProcess<MinigameProductType> where MinigameProductType : SingleInputProduct
	{
		private readonly MinigameProductType product;
		private readonly GameObject spawnedProduct;
		private readonly int actionCount;

		public ProductToProcess( MinigameProductType product, GameObject spawnedProduct, int actionCount )
		{
			this.product = product;
			this.spawnedProduct = spawnedProduct;
			this.actionCount = actionCount;
		}

		public MinigameProductType Product { get { return product; } }

		public GameObject SpawnedProduct { get { return spawnedProduct; } }

		/// <summary>
		/// The actions (slices, peel steps, wraps) this product takes.
		/// </summary>
		public int ActionCount { get { return actionCount; } }
	}
}
