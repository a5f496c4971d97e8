/*
 * Base for the things a package contains. Each entry reports its kind, consumability, visuals and
 * price multiplier, grants itself on purchase, and adds itself to a reward box.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Rewards;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.PackageEntries
{
	public abstract class PackageEntry
	{
		#region Initializer variables

		protected PackageEntry()
		{
		}

		protected static ServiceReference<SpilService> spilService;

		#endregion

		#region Public variables

		public abstract PackageEntryType Type { get; }
		public abstract bool IsConsumable { get; }

		public virtual Texture GUITexture
		{
			get { return null; }
		}

		public virtual GameObject Prefab
		{
			get { return null; }
		}

		#endregion

		/// <summary>
		/// Package.Obtain completes only after every entry has invoked this callback.
		/// </summary>
		internal abstract void Obtain(int buyCount, string reason, TrackLocation location, Action callback);
		internal abstract void AddRewards(RewardBox result);
		public abstract float PriceMultiplier { get; }
	}
}
