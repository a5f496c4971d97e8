/*
 * Binds a mixing composition to the mixer equipment. Content and the composition are parented
 * under the mixer, and added volume is forwarded to it. On each pool spawn it applies an optional
 * liquid material and resets the mixer's contents.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.Mixing
{
	public class MixingCompositionController : ProductCompositionController
	{
		[SerializeField]
		private Material liquidMaterial;

		private Mixer mixer;
		
		public Mixer Mixer
		{
			get
			{
				// Looked up through EquipmentID.Mixer on first use and cached; a destroyed Unity
				// object also compares equal to null, so the lookup runs again then.
				if (mixer == null)
				{
					mixer = EquipmentID.Mixer.Get<Mixer>();
				}
				
				return mixer;
			}
		}

		public override void OnSpawn()
		{
			base.OnSpawn();
			
			if (liquidMaterial != null)
			{
				Mixer.SetContentMaterial(liquidMaterial);
			}

			Mixer.ResetContents();
		}

		public override Transform GetTransformToParentTo()
		{
			return Mixer.transform;
		}

		public override LocationID GetEquipmentLocationID()
		{
			return EquipmentID.Mixer;
		}

		public override System.Collections.IEnumerator EndEnumerator()
		{
			// Finishes after a single frame with no teardown of its own.
			yield return null;
		}

		public override void AddVolume(Volume volume)
		{
			Mixer.AddVolume(volume);
		}

		protected override void SetParentOfContent(GameObject contentObject)
		{
			Mixer.AddToContents(contentObject);
		}

		protected override AlternatePositions GetAlternatePositions()
		{
			return Mixer.GetComponent<AlternatePositions>();
		}
	}
}
