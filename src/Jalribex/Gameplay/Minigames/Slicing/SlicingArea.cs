/*
 * Scene-side holder for the slicing station: the knife and cutting-board spawners, the bowls
 * controller, the ingredient spot and the product position controller. It reports under
 * LocationID.SlicingLocationIDs.SlicingArea, and Slicing uses that ID to look it up with
 * Get<SlicingArea>(). The fields are set in the inspector and exposed read-only.
 */
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.Bowls;
using Pelsara.Jalribex.General;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Slicing
{
	public class SlicingArea : LocationReporter<SlicingArea>
	{

		public override LocationID LocationID
		{
			get
			{
				return LocationID.SlicingLocationIDs.SlicingArea;
			}
		}

		/// <summary>
		/// Returns itself as the component that the location base class hands out.
		/// </summary>
		protected override SlicingArea Component
		{
			get
			{
				return this;
			}
		}

		[SerializeField]
		private PrefabSpawner knifeSpawner;

		public PrefabSpawner KnifeSpawner
		{
			get
			{
				return knifeSpawner;
			}
		}

		[SerializeField]
		private PrefabSpawner cuttingBoardSpawner;

		public PrefabSpawner CuttingBoardSpawner
		{
			get
			{
				return cuttingBoardSpawner;
			}
		}

		[SerializeField]
		private BowlsController bowlsController;

		public BowlsController BowlsController
		{
			get
			{
				return bowlsController;
			}
		}

		[SerializeField]
		private Transform ingredientPosition;

		public Transform IngredientPosition
		{
			get
			{
				return ingredientPosition;
			}
		}

		[SerializeField]
		private ProductPositionController productPositionController;

		public ProductPositionController ProductPositionController
		{
			get
			{
				return productPositionController;
			}
		}
	}
}
