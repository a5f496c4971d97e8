/*
 * Chooses between a right and a left transform, switching side each time Alternate is called, with
 * a separate default transform for when no alternation is used.
 */
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
	public class AlternatePositions : MonoBehaviour
	{
		[SerializeField]
		private Transform	rightTransform;
		[SerializeField]
		private Transform	leftTransform;
		[SerializeField,Tooltip("Transform used when left/right alternation is not used")]
		private Transform	defaultTransform;
		[SerializeField]
		private bool		startRight = true;

		private bool		takeRightTransform = true;

		public Transform RightTransform
		{
			get	{ return rightTransform; }
			set	{ rightTransform = value; }
		}

		public Transform LeftTransform
		{
			get	{ return leftTransform; }
			set	{ leftTransform = value; }
		}

		/// <summary>
		/// Resets the side to startRight; with startRight true the sequence is right, then left
		/// after one Alternate, then right again.
		/// </summary>
		public void	Initialize()
		{
			takeRightTransform = startRight;
		}

		public Transform	GetTransform()
		{
			return takeRightTransform ? rightTransform : leftTransform;
		}

		public void Alternate()
		{
			takeRightTransform = !takeRightTransform;
		}

		public	Transform	GetDefaultTransform()
		{
			return defaultTransform;
		}

		public	void	SetDefaultTransform(Transform transformDefault)
		{
			defaultTransform = transformDefault;
		}
	}
}
