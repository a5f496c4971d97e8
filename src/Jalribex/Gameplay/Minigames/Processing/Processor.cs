using Pelsara.Jalribex.Gameplay.Kitchen;

namespace Pelsara.Jalribex.Gameplay.Minigames.Processing
{
	/// <summary>
	/// Processing equipment reported under the Processor equipment location ID.
	/// </summary>
	public class	Processor	: Kitchen.ProcessorBase
	{
		public override Locations.LocationID	LocationID	=> EquipmentID.Processor;
	}
}
