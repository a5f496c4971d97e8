/*
 * Scene anchor for the wrapping minigame. It exposes the wrap spot and the pile's position
 * controller, and reports itself under the same WrappingArea location ID that Wrapping.Awake uses
 * to look it up.
 */
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Wrapping
{
	public class WrappingArea : LocationReporter<WrappingArea>
	{
		[SerializeField]
		private Transform wrapLocation;

		[SerializeField]
		private ProductPositionController productPositionController;

		public Transform WrapLocation
		{
			get
			{
				return wrapLocation;
			}
		}

		public ProductPositionController ProductPositionController
		{
			get
			{
				return productPositionController;
			}
		}

        public override LocationID LocationID
		{
			get
			{
                return LocationID.WrappingLocationIDs.WrappingArea;
			}
		}

		protected override WrappingArea Component
		{
			get
			{
				return this;
			}
		}
	}
}
