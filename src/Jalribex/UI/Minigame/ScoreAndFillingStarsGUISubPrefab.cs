/*
 * Binds ScoreAndFillingStarsGUI to the SubPrefab base as its component type.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.UI.Minigame
{
	public class ScoreAndFillingStarsGUISubPrefab : SubPrefab<ScoreAndFillingStarsGUI>
	{
	}
}
