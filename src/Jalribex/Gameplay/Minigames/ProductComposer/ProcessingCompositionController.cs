/*
 * Ties the processing base class to the Processor equipment, fetching it as a Processor and
 * reporting the Processor ID as its location.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.Processing;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public class ProcessingCompositionController : ProcessingCompositionControllerBase
    {
        protected override ProcessorBase GetEquipment()
        {
            return EquipmentID.Processor.Get<Processor>();
        }

        public override LocationID GetEquipmentLocationID()
        {
            return EquipmentID.Processor;
        }
    }
}
