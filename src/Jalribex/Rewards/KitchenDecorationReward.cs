/*
 * A reward that unlocks one kitchen visual; Count is always 1, and the reward box transform values
 * come from the snapshot settings on the reward's instance.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class KitchenDecorationReward : Reward
	{
		private CameraLocationPositionSettings definedSettings = null;

		/// <summary>
		/// Read lazily from Instance's SnapshotSettings, so SetInstance must be called before
		/// Rotation, Offset or Scale; the result is cached, and a later SetInstance does not change
		/// it.
		/// </summary>
		private CameraLocationPositionSettings DefinedSettings
		{
			get
			{
				if (definedSettings == null)
				{
					CameraLocationPositionSettings[] settings = Instance.GetComponent<SnapshotSettings>().DefinedSettings;
					// Uses the second defined setting when there are two or more, otherwise the
					// first.
					int index = settings.Length > 1 ? 1 : 0;
					definedSettings = settings[index];
				}

				return definedSettings;
			}
		}

		[SerializeField] private KitchenVisual kitchenVisual;

		public KitchenVisual KitchenVisual
		{
			get { return kitchenVisual; }
		}

		public override int Count
		{
			get { return 1; }
		}

		public override Vector3 Rotation
		{
			get { return DefinedSettings.localEulerAngles; }
		}

		public override Vector3 Offset
		{
			// The stored local position lowered by 0.1 on y; e.g. (0, 0.5, 0) becomes (0, 0.4, 0).
			get { return DefinedSettings.localPosition - new Vector3(0, 0.1f, 0); }
		}

		public override float Scale
		{
			// Only the x component of the stored scale is used, as one uniform scale.
			get { return DefinedSettings.localScale.x; }
		}

		public override Reward.Type RewardType
		{
			get { return Reward.Type.KitchenDecoration; }
		}

		public KitchenDecorationReward(KitchenVisual item) 
		{
			this.kitchenVisual = item;
		}

		public override void Obtain(string reason, TrackLocation trackLocation)
		{
			LocalPlayer.Instance.Locks.UnlockKitchenVisual(kitchenVisual);
		}
	}
}
