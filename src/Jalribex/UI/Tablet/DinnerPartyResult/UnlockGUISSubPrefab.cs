using UnityEngine.UI;
using Pelsara.Framework.SubPrefab;

namespace Pelsara.Jalribex.UI.Tablet.DinnerPartyResult
{
	/// <summary>
	/// SubPrefab for UnlockGUIS
	/// </summary>
	[UnityEngine.RequireComponent(typeof(VerticalLayoutGroup))]
	public class UnlockGUISSubPrefab : SubPrefab<UnlockGUIs>
	{

	}
}
