/*
 * Points the generic product composition flow at the whisking bowl: parenting content, adding
 * volume, alternate positions and the equipment location all go to the WhiskingBowl found through
 * EquipmentID.WhiskingBowl. On spawn it applies the configured liquid material, if one is set, and
 * then resets the bowl's contents.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using System.Collections;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Whisking
{
	public class WhiskingCompositionController : ProductCompositionController
	{
		[SerializeField]
		private Material liquidMaterial;

		private WhiskingBowl whiskingBowl;

		private WhiskingBowl WhiskingBowl
		{
			get
			{
				// The bowl is looked up on first use and cached. A destroyed Unity object compares
				// equal to null, so it would be fetched again.
				if( whiskingBowl == null )
				{
					whiskingBowl = EquipmentID.WhiskingBowl.Get<WhiskingBowl>();
				}

				return whiskingBowl;
			}
		}

		public override void OnSpawn()
		{
			base.OnSpawn();

			// With no material set, the bowl keeps its current one, and ResetContents still runs.
			if( liquidMaterial != null )
			{
				WhiskingBowl.SetContentMaterial( liquidMaterial );
			}

			WhiskingBowl.ResetContents();
		}

		public override Transform GetTransformToParentTo()
		{
			return WhiskingBowl.transform;
		}

		public override LocationID GetEquipmentLocationID()
		{
			return EquipmentID.WhiskingBowl;
		}

		public override IEnumerator EndEnumerator()
		{
			yield return null;
		}

		public override void AddVolume( Volume volume )
		{
			WhiskingBowl.AddVolume( volume );
		}

		protected override void SetParentOfContent( GameObject contentObject )
		{
			WhiskingBowl.AddToContents( contentObject );
		}

		protected override AlternatePositions GetAlternatePositions()
		{
			return WhiskingBowl.GetComponent<AlternatePositions>();
		}
	}
}
