/*
 * Represents one ingredient quality level as an item of a registry-backed enum. It exposes lazily
 * looked-up instances for three levels, a localized display name, package prefabs, rendered
 * package textures and a bonus value read from game config. Values and each Level property fetch
 * from EnumRegistry on first access and cache the result.
 */
using System;
using System.Linq;

using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Localizations;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.Snapshots;
using Pelsara.Jalribex.Snapshots.Camera;

using UnityEngine;

namespace Pelsara.Jalribex.PlayerData.IngredientBags
{
	public class IngredientQualityType : EnumItem
	{
		static IngredientQualityTypes values;
		public new static IngredientQualityTypes Values
		{
			get
			{
				if (values == null)
				{
					values = (IngredientQualityTypes)EnumRegistry.GetEnum("fcfcf092078f1ce499af1c0a5d63a089");
				}
				return values;
			}

		}

		static IngredientQualityType level1;
		public static IngredientQualityType Level1
		{
			get
			{
				// A level stays null while Values is null, so the lookup is retried on a later
				// access instead of caching the miss.
				if (level1 == null && Values != null)
				{
					level1 = (IngredientQualityType)Values.GetEnumItem("9c24553d81507ac47bc8e87dfc6bff36");
				}

				return level1;
			}
		}

		static IngredientQualityType level2;
		public static IngredientQualityType Level2
		{
			get
			{
				if (level2 == null && Values != null)
				{
					level2 = (IngredientQualityType)Values.GetEnumItem("31003dc7f0b6fa146b4393709c0e2856");
				}

				return level2;

			}
		}

		static IngredientQualityType level3;
		public static IngredientQualityType Level3
		{
			get
			{
				if (level3 == null && Values != null)
				{
					level3 = (IngredientQualityType)Values.GetEnumItem("bccbcf7988d80f34c94d73234f14aee8");
				}

				return level3;

			}
		}

		static ServiceReference<GameConfigService> gameConfigService = new ServiceReference<GameConfigService>();

		/// <summary>
		/// Both caches are rebuilt at runtime and are not saved with the asset.
		/// </summary>
		[NonSerialized]
		private float? bonusPercentage;

		[NonSerialized]
		private Texture[] packageTextures;


		[SerializeField]
		private GameObject[] prefab;

		[SerializeField]
		private string nameLocalizationKey;

		public string DisplayName
		{
			get
			{
				return Localization.Localize(nameLocalizationKey);
			}
		}

		public GameObject[] Prefab { get { return prefab; } }


		public Texture GetPackageTexture(int packageIndex)
		{
			if (packageTextures == null)
			{
				// The cache array has one slot per prefab, so packageIndex must be between 0 and
				// prefab.Length - 1 or indexing throws.
				packageTextures = new Texture[prefab.Length];
			}
			// Each package is rendered to a texture only on its first request and reused after
			// that.
			if (packageTextures[packageIndex] == null)
			{
				var prefab = this.prefab[packageIndex];
				packageTextures[packageIndex] = SnapshotSystem.Renderer.ShootPrefab(prefab, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.IngredientQualityType);
			}
			return packageTextures[packageIndex];
		}

		public float GetBonusPercentage()
		{
			// The check is against null rather than zero, so a cached bonus of 0 is returned
			// without another search of the sheet.
			if (bonusPercentage != null)
			{
				return bonusPercentage.Value;
			}

			// Takes the BonusScore of the first sheet row whose quality type is this instance.
			// With no matching row, the default value from FirstOrDefault is what gets cached.
			bonusPercentage =
				(from r in gameConfigService.Reference.IngredientQualitiesSheet
				 where r.IngredientQualityType == this
				 select r.BonusScore)
				.FirstOrDefault();

			return bonusPercentage.Value;
		}
	}
}
