/*
 * Processor that reports the Blender entry of EquipmentID as its LocationID; all other behaviour
 * comes from ProcessorBase.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;

namespace Pelsara.Jalribex.Gameplay.Minigames.Blending
{
  public class Blender : ProcessorBase
  {
    public override LocationID LocationID
    {
      get
      {
        return EquipmentID.Blender;
      }
    }
  }
}
