/*
 * Processing composition that uses the Blender equipment, found by the Blender equipment ID.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Minigames.Blending;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class BlendingCompositionController : ProcessingCompositionControllerBase
	{
		protected override ProcessorBase GetEquipment()
		{
			return EquipmentID.Blender.Get<Blender>();
		}

		public override Locations.LocationID GetEquipmentLocationID()
		{
			return EquipmentID.Blender;
		}
	}
}
