/*
 * Holds a regular and a promoted amount together with a flag that picks which one is current.
 */
namespace Pelsara.Jalribex.Backend.Daltavik.PackageEntries
{
	public class PromotableAmount
	{
		#region Constructors

		public PromotableAmount(float originalAmount, float promotedAmount, bool isPromoted)
		{
			this.originalAmount = originalAmount;
			this.promotedAmount = promotedAmount;
			this.isPromoted = isPromoted;
		}

		#endregion

		public float OriginalAmount
		{
			get { return originalAmount; }
		}

		public float PromotedAmount
		{
			get { return promotedAmount; }
		}

		public float PromotionFraction
		{
			// For example, 100 promoted to 150 gives 1.5.
			get { return promotedAmount / originalAmount; }
		}

		public bool IsPromoted
		{
			get { return isPromoted; }
		}

		public float CurrentAmount
		{
			get
			{
				if (isPromoted)
				{
					return PromotedAmount;
				}
				else
				{
					return OriginalAmount;
				}
			}
		}

		#region Variables

		private float originalAmount;
		private float promotedAmount;
		private bool isPromoted;

		#endregion
	}
}
