using System;
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik
{
	/// <summary>
	/// The kind of a shop package. A package whose ID holds a type's name takes that type;
	/// otherwise its entries decide (see Package.DeterminePackageType).
	/// </summary>
	public class PackageType : EnumItem, IComparable<PackageType>
	{
		static PackageTypes values;
		public new static PackageTypes Values
		{
			get
			{
				if (values == null)
				{
					values = (PackageTypes)EnumRegistry.GetEnum("5635cd335d17b9051f171bc857f663ee");
				}
				return values;
			}
		}

		static PackageType starter, mixed, hardCurrency, softCurrency, tableVisuals, rewardBox, ingredientBags;

		public static PackageType Starter { get { return Get(ref starter, "2b7d433fad26cdfc4abadc786fa2774d"); } }
		public static PackageType Mixed { get { return Get(ref mixed, "dc7859f43eb5bf93ee0eebf4f10037da"); } }
		public static PackageType HardCurrency { get { return Get(ref hardCurrency, "d532eedc44c7e2b7b65a683808e8d884"); } }
		public static PackageType SoftCurrency { get { return Get(ref softCurrency, "bd908ac5d80778aa37edb417cbb691f4"); } }
		public static PackageType TableVisuals { get { return Get(ref tableVisuals, "be6ed631e44bec3c39868b81a37bb497"); } }
		public static PackageType RewardBox { get { return Get(ref rewardBox, "97c63a2efc31f868f83bdcc67f847e10"); } }
		public static PackageType IngredientBags { get { return Get(ref ingredientBags, "4a579032a21f143a834fc1a5e394a33d"); } }

		private static PackageType Get(ref PackageType cache, string guid)
		{
			// Stays null and retries on the next access while the enum registry has no values.
			if (cache == null && Values != null)
			{
				cache = (PackageType)Values.GetEnumItem(guid);
			}
			return cache;
		}

		[SerializeField]
		private GameObject prefab;

		/// <summary>
		/// Shown for every package of this type; null lets the package fall back to its entries.
		/// </summary>
		public GameObject Prefab { get { return prefab; } }

		/// <summary>
		/// Orders types as the PackageTypes asset lists them, so packages group by type in that order.
		/// </summary>
		public int CompareTo(PackageType other)
		{
			return Values.IndexOf(this).CompareTo(Values.IndexOf(other));
		}
	}
}
