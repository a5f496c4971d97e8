/*
 * Kitchen equipment states, with a waiting state between off and on in each direction.
 */
namespace Pelsara.Jalribex.Gameplay.Kitchen
{
	public enum EquipmentState
	{
		TurnedOff,
        Reserved,
        WaitingForTurnOn,
        TurnedOn,
        WaitingForTurnOff
	}
}
