/*
 * Objective states; InProgress is the zero default, followed by Complete and Ready.
 */
namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public enum ObjectiveState
	{
		InProgress,
		Complete,
        Ready
	}
}
