using System;
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Products;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.IngredientSorting
{
	/// <summary>
	/// The kitchen's shelf spots the sorting minigame lays the ingredients out on, found through the locator.
	/// </summary>
	public class IngredientSpotsController : LocationReporter<IngredientSpotsController>
	{
		public override LocationID LocationID
		{
			get
			{
				return LocationID.IngredientSortingLocationIDs.SpotsController;
			}
		}

		protected override IngredientSpotsController Component
		{
			get
			{
				return this;
			}
		}

		[SerializeField]
		private IngredientSpot[] spots;

		public int SpotCount { get { return spots.Length; } }

		/// <summary>
		/// One ingredient a spot, in the order given; spots left over stay empty.
		/// </summary>
		public void Fill( IList<Product> products, Action<IngredientSpot> onTapped )
		{
			for ( int i = 0; i < spots.Length; i++ )
			{
				spots[i].Clear();
				if ( i < products.Count )
				{
					spots[i].Show( products[i], onTapped );
				}
			}
		}

		/// <summary>
		/// The spot holding the product, or null when it is on none.
		/// </summary>
		public IngredientSpot GetSpot( Product product )
		{
			return Array.Find( spots, spot => spot.Product == product );
		}

		public void Clear()
		{
			for ( int i = 0; i < spots.Length; i++ )
			{
				spots[i].Clear();
			}
		}
	}
}
