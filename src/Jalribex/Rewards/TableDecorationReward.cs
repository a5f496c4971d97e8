/*
 * Reward granting one table item, whose display rotation, offset and scale come from a snapshot
 * camera setting.
 */
using System;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.TableVisuals;
using UnityEngine;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public class TableDecorationReward : Reward
	{
		private CameraLocationPositionSettings definedSettings;

		[SerializeField]
		private TableItem tableItem;

		public TableDecorationReward( TableItem item )
		{
			tableItem = item;
		}

		/// <summary>
		/// Read once from the SnapshotSettings on Instance and then cached. It takes the second
		/// defined entry when there are two or more, else the first, so an empty array throws.
		/// </summary>
		private CameraLocationPositionSettings DefinedSettings
		{
			get
			{
				if ( definedSettings == null )
				{
					var settings = Instance.GetComponent<SnapshotSettings>().DefinedSettings;
					int index = settings.Length <= 1 ? 0 : 1;
					definedSettings = settings[ index ];
				}
				return definedSettings; }
		}

        public TableItem TableItem
		{
			get { return tableItem; }
		}

		public override int Count { get { return 1; } }
		public override Vector3 Rotation { get { return DefinedSettings.localEulerAngles; } }
		public override Vector3 Offset { get { return DefinedSettings.localPosition; } }
		/// <summary>
		/// Only the x component of the stored scale is used.
		/// </summary>
		public override float Scale { get { return DefinedSettings.localScale.x; } }

		public override Type RewardType { get { return Type.TableDecoration; } }

		/// <summary>
		/// Obtains one unit of the item's shop entry under a fixed reason and
		/// TrackLocation.RewardScreen, whatever arguments are passed.
		/// </summary>
		public override void Obtain( string reason, TrackLocation trackLocation )
		{
			TableItem.ShopItem.Obtain( 1, "Obtain table decoration reward", TrackLocation.RewardScreen, null );
		}
	}
}
