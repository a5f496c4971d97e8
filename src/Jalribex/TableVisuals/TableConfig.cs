/*
 * Exposes the highlight Animator assigned in the inspector to other code that reads it from the
 * table object.
 */
using UnityEngine;

namespace Pelsara.Jalribex.TableVisuals
{
	public class TableConfig : MonoBehaviour
	{
		#region Serialized properties
		[SerializeField]
		private Animator highlightAnimator;
		#endregion

		#region Properties
		public Animator HighlightAnimator { get { return this.highlightAnimator; } }
		#endregion
	}
}
