using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// SubPrefab for UnlockGUIS
	/// </summary>
	[UnityEngine.RequireComponent(typeof(HorizontalLayoutGroup))]
	public class LevelUpUnlockGUISSubPrefab : Framework.SubPrefab.SubPrefab<LevelUpUnlockGUIs>
	{
		
	}
}
