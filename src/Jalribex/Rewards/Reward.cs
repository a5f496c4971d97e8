/*
 * Base type of all rewards. It holds the serialized amount and obtained flag, the type tag each
 * subclass returns, presentation defaults that subclasses may override, and the reward box
 * GameObject set through SetInstance. Obtain is where each subclass applies the reward to the
 * player.
 */
using System;
using UnityEngine;
using Pelsara.Jalribex.Backend.Daltavik;

namespace Pelsara.Jalribex.Rewards
{
	[Serializable]
	public abstract class Reward
	{
		/// <summary>
		/// Changed through the Obtained setter; none of the Obtain overrides here set it.
		/// </summary>
		[SerializeField] protected bool obtained;
		[SerializeField] protected int count;

		/// <summary>
		/// Numbering starts at 1, so a default 0 matches no member; the rest count up from there
		/// (HardCurrency 2 through Recipe 10), and reordering the members changes their values.
		/// </summary>
		public enum Type
		{
			SoftCurrency = 1,
			HardCurrency,
			Tips,
			IngredientBag,
			Followers,
			InventorySlot,
			TableSeat,
			KitchenDecoration,
			TableDecoration,
			Recipe,
		}

		public abstract Reward.Type RewardType{ get; }

		public virtual bool Obtained
		{
			get { return obtained; }
			set { obtained = value; }
		}

		public virtual int Count
		{
			get { return count; }
		}

		/// <summary>
		/// Defaults are no rotation, no offset and a scale of 1.
		/// </summary>
		public virtual Vector3 Rotation
		{
			get { return Vector3.zero; }
		}

		public virtual Vector3 Offset
		{
			get { return Vector3.zero; }
		}

		public virtual float Scale
		{
			get { return 1; }
		}

		/// <summary>
		/// Reward box instance
		/// </summary>
		public GameObject Instance { get { return instance; } }

		/// <summary>
		/// Null until SetInstance is called; the snapshot-based overrides read it.
		/// </summary>
		GameObject instance;

		public void SetInstance(GameObject targetInstance)
		{
			instance = targetInstance;
		}

		public abstract void Obtain(string reason, TrackLocation trackLocation);
	}
}
