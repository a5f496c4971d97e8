using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.Bowls;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Chopping
{
	/// <summary>
	/// The chopping board of the kitchen: the spot the product is chopped on, the bowls the pieces fall into and the
	/// pile of products waiting.
	/// </summary>
	public class ChoppingArea : LocationReporter<ChoppingArea>
	{
		public override LocationID LocationID
		{
			get
			{
				return LocationID.ChoppingLocationIDs.ChoppingArea;
			}
		}

		protected override ChoppingArea Component
		{
			get
			{
				return this;
			}
		}

		[SerializeField]
		private Transform ingredientPosition;

		[SerializeField]
		private BowlsController bowlsController;

		[SerializeField]
		private ProductPositionController productPositionController;

		/// <summary>
		/// Where the product lies on the board to be chopped.
		/// </summary>
		public Transform IngredientPosition
		{
			get
			{
				return ingredientPosition;
			}
		}

		public BowlsController BowlsController
		{
			get
			{
				return bowlsController;
			}
		}

		public ProductPositionController ProductPositionController
		{
			get
			{
				return productPositionController;
			}
		}
	}
}
