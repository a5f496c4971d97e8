/*
 * Scene component that holds the peel spot and the product position controller for the peeling
 * minigame, and reports itself under the PeelingArea location ID, the ID Peeling.Awake looks it up
 * by.
 */
using Pelsara.Localizations;
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Peeling
{
	public class PeelingArea : LocationReporter<PeelingArea>
	{
		[SerializeField]
		private Transform				peelLocation;
		[SerializeField]
		private ProductPositionController	productPositionController;

		/// <summary>
		/// Parent of the product being peeled; Peeling moves each product to its local zero.
		/// </summary>
		public Transform					PeelLocation					=> peelLocation;
		public ProductPositionController	ProductPositionController		=> productPositionController;

		public override Locations.LocationID LocationID => LocationID.PeelingLocationIDs.PeelingArea;
		protected override PeelingArea Component => this;
	}

}
