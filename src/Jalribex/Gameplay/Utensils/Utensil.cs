/*
 * Gives typed, cached access to utensil entries held in a registry-backed enum, and describes each
 * entry's kind, prefab, icon and localized name. Each static property first resolves the owning
 * enum through EnumRegistry by a string key, then asks it for one item by its own key and keeps
 * the result in a private static field. Instance members read serialized data and build the GUI
 * texture lazily. The nested BuyableUtensils class repeats the same lazy lookup pattern against a
 * second registry enum.
 */
using UnityEngine;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Jalribex.General;
using Pelsara.Framework.ResourceAssets;
using Pelsara.Jalribex.Snapshots.Camera;
using Pelsara.Localizations;
using Pelsara.Jalribex.Snapshots;
using System;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Gameplay.Utensils 
{
    public class Utensil : EnumItem
    {
		/// <summary>
		/// Marks an entry as a hand utensil or a machine; each item carries one value in the
		/// serialized field type.
		/// </summary>
		public enum utensilType 
		{ 
			utensil, 
			machine 
		}

		/// <summary>
		/// Stays null until Values is first read. It also stays null if the registry returns null,
		/// so the lookup is retried on the next read.
		/// </summary>
		private static Utensils values;

		public static Utensils Values
		{
			get
			{
				if(values == null)
				{
					// The explicit cast throws InvalidCastException if the registry returns an
					// object that is not a Utensils.
					values = (Utensils) EnumRegistry.GetEnum("a33210d5dbefabe4c942a4921d07ce37");
				}

				return values;
			}
		}

		private static Utensil chefsKnife;

		public static Utensil ChefsKnife
		{
			get
			{
				// Reading Values first keeps GetEnumItem from being called on a null enum. In that
				// case null is returned and nothing is cached, so a later read tries again. Every
				// accessor below follows this pattern with its own field and key.
				if(chefsKnife == null && Values != null)
				{
					// A key that matches no item leaves the field null, and the lookup repeats on
					// every read.
					chefsKnife = (Utensil) Values.GetEnumItem("5e4df5879d46fc64b83efcf8774cab8b");
				}

				return chefsKnife;
			}
		}

		private static Utensil fryingPan;

		public static Utensil FryingPan
		{
			get
			{
				if(fryingPan == null && Values != null)
				{
					fryingPan = (Utensil) Values.GetEnumItem("3b20bdf65731215489be371f138d709b");
				}

				return fryingPan;
			}
		}

		private static Utensil saucePan;

		public static Utensil SaucePan
		{
			get
			{
				if(saucePan == null && Values != null)
				{
					saucePan = (Utensil) Values.GetEnumItem("cc6e226f43a88124f9c74002d4c2cbc9");
				}

				return saucePan;
			}
		}

		private static Utensil boilingPan;

		public static Utensil BoilingPan
		{
			get
			{
				if(boilingPan == null && Values != null)
				{
					// BoilingPan has its own cache and key, separate from SaucePan and FryingPan.
					boilingPan = (Utensil) Values.GetEnumItem("416334075000447d483b8e1eae40c4b4");
				}

				return boilingPan;
			}
		}

		private static Utensil paringKnife;

		public static Utensil ParingKnife
		{
			get
			{
				if(paringKnife == null && Values != null)
				{
					paringKnife = (Utensil) Values.GetEnumItem("5ff333c8522c1154a9de03de59f924c1");
				}

				return paringKnife;
			}
		}

		private static Utensil rollingPin;

		public static Utensil RollingPin
		{
			get
			{
				if(rollingPin == null && Values != null)
				{
					rollingPin = (Utensil) Values.GetEnumItem("844eaea06af43e947a4cae2f94b874fd");
				}

				return rollingPin;
			}
		}

		private static Utensil collander;

		public static Utensil Collander
		{
			get
			{
				if(collander == null && Values != null)
				{
					collander = (Utensil) Values.GetEnumItem("757413f3756c85b49ad3082d6543afaf");
				}

				return collander;
			}
		}

		private static Utensil grater;

		public static Utensil Grater
		{
			get
			{
				if(grater == null && Values != null)
				{
					grater = (Utensil) Values.GetEnumItem("c03991034cb979641b5cb4bf91a4e31b");
				}

				return grater;
			}
		}

		private static Utensil whisk;

		public static Utensil Whisk
		{
			get
			{
				if(whisk == null && Values != null)
				{
					whisk = (Utensil) Values.GetEnumItem("36e4e024d4c2fc342ab9199e14b9c358");
				}

				return whisk;
			}
		}

		private static Utensil pastaMachine;

		public static Utensil PastaMachine
		{
			get
			{
				if(pastaMachine == null && Values != null)
				{
					pastaMachine = (Utensil) Values.GetEnumItem("c597f92c9b14d7e4ba7e8a3c595ea315");
				}

				return pastaMachine;
			}
		}

		private static Utensil cuttingBoard;

		public static Utensil CuttingBoard
		{
			get
			{
				if(cuttingBoard == null && Values != null)
				{
					cuttingBoard = (Utensil) Values.GetEnumItem("0095f21c153b0e74fb65e9878b67bbcf");
				}

				return cuttingBoard;
			}
		}

		private static Utensil whiskingBowl;

		public static Utensil WhiskingBowl
		{
			get
			{
				if(whiskingBowl == null && Values != null)
				{
					whiskingBowl = (Utensil) Values.GetEnumItem("de3b0147c09f65146825f72bd09c5cc9");
				}

				return whiskingBowl;
			}
		}

		/// <summary>
		/// Set in the serialized asset and exposed read-only through Type; nothing in this class
		/// changes it at runtime.
		/// </summary>
		[SerializeField]
		private utensilType type;

		public utensilType Type
		{
			get
			{
				return type;
			}
		}

		[SerializeField]
		private ResourcePooledGameObject prefab;

		public GameObject Prefab
		{
			get
			{
				// Calls Get on the pooled resource on every read; this property does not cache the
				// result.
				return prefab.Get();
			}
		}

		/// <summary>
		/// Left out of serialization, so the built texture is not saved with the asset and is
		/// rebuilt lazily at runtime.
		/// </summary>
		[NonSerialized]
		private LoadableTexture guiTexture;

		[SerializeField]
		private Texture defaultTexture;

		public LoadableTexture GUITexture
		{
			get
			{
				// The texture is built once, then reused. A serialized defaultTexture takes
				// priority. For example, an item with both a defaultTexture and a valid prefab
				// gets a PreloadedTexture and never takes a snapshot.
				if(guiTexture == null)
				{
					if(defaultTexture != null)
					{
						guiTexture = new PreloadedTexture(defaultTexture);
					}
					else if(prefab.IsValid)
					{
						// Renders the prefab from the ProductDisplay camera location at the
						// Utensil snapshot size.
						guiTexture = new SnapshotTexture(prefab, SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.Utensil);
					}
				}

				return guiTexture;
			}
		}

		public string DisplayName
		{
			get
			{
				// The string is localized anew on every read; this class does not cache the
				// result.
				return Localization.Localize(GetLocalizeKey(), true, true, null);
			}
		}

		private string GetLocalizeKey()
		{
			// The two names are joined with no separator. For example, a parent enum named
			// "Utensils" and an item named "Whisk" give the key "UtensilsWhisk".
			return ParentEnum.name + Name;
		}

		private Bounds? bounds;

		/// <summary>
		/// Holds lazy accessors for purchasable entries in a second registry enum, typed as
		/// BuyableUtensil rather than Utensil.
		/// </summary>
		public static class BuyableUtensils
		{
			/// <summary>
			/// The type is written in full because, inside this class, the bare name
			/// BuyableUtensils would refer to the nested class itself rather than the namespace
			/// type.
			/// </summary>
			private static Pelsara.Jalribex.Gameplay.Utensils.BuyableUtensils values;

			public static Pelsara.Jalribex.Gameplay.Utensils.BuyableUtensils Values
			{
				get
				{
					if(values == null)
					{
						// This lookup uses its own registry key and its own cache, separate from
						// the outer Utensil.Values.
						values = (Pelsara.Jalribex.Gameplay.Utensils.BuyableUtensils) EnumRegistry.GetEnum("1fd7a4af0cfea4241b502ba916c521df");
					}

					return values;
				}
			}

			private static BuyableUtensil pastaMachine;

			public static BuyableUtensil PastaMachine
			{
				get
				{
					// Same guard as in the outer class: a null Values or a missing key returns
					// null and caches nothing.
					if(pastaMachine == null && Values != null)
					{
						pastaMachine = (BuyableUtensil) Values.GetEnumItem("25fe23f937627e04a8879af3bd227ae1");
					}

					return pastaMachine;
				}
			}

			/// <summary>
			/// SoupPot1 through SoupPot3 are separate registry items, each resolved by its own key.
			/// </summary>
			private static BuyableUtensil soupPot1;

			public static BuyableUtensil SoupPot1
			{
				get
				{
					if(soupPot1 == null && Values != null)
					{
						soupPot1 = (BuyableUtensil) Values.GetEnumItem("915e6d6fe33bdf64295e31eaa0709e6c");
					}

					return soupPot1;
				}
			}

			private static BuyableUtensil whisk1;

			public static BuyableUtensil Whisk1
			{
				get
				{
					if(whisk1 == null && Values != null)
					{
						whisk1 = (BuyableUtensil) Values.GetEnumItem("d464d31190b4e994cb69eca17b6942af");
					}

					return whisk1;
				}
			}

			private static BuyableUtensil rollingPin;

			public static BuyableUtensil RollingPin
			{
				get
				{
					if(rollingPin == null && Values != null)
					{
						rollingPin = (BuyableUtensil) Values.GetEnumItem("f747f9f82772ac141bfff04b3e57811d");
					}

					return rollingPin;
				}
			}

			private static BuyableUtensil fryingPan;

			public static BuyableUtensil FryingPan
			{
				get
				{
					if(fryingPan == null && Values != null)
					{
						fryingPan = (BuyableUtensil) Values.GetEnumItem("3c9d1ccf87fe9064a82954d6c7728a5b");
					}

					return fryingPan;
				}
			}

			/// <summary>
			/// Grater1 and Grater2 are cached separately; reading one never resolves the other.
			/// </summary>
			private static BuyableUtensil grater1;

			public static BuyableUtensil Grater1
			{
				get
				{
					if(grater1 == null && Values != null)
					{
						grater1 = (BuyableUtensil) Values.GetEnumItem("0e88d7a0661cce94a8db895a02a2cd2f");
					}

					return grater1;
				}
			}

			private static BuyableUtensil soupPot2;

			public static BuyableUtensil SoupPot2
			{
				get
				{
					if(soupPot2 == null && Values != null)
					{
						soupPot2 = (BuyableUtensil) Values.GetEnumItem("a8d66887f941d0745a0b0f0ecdee5a93");
					}

					return soupPot2;
				}
			}

			private static BuyableUtensil chefsKnife1;

			/// <summary>
			/// ChefsKnife1 and ChefsKnife2 are separate BuyableUtensil entries, distinct from the
			/// outer Utensil.ChefsKnife.
			/// </summary>
			public static BuyableUtensil ChefsKnife1
			{
				get
				{
					if(chefsKnife1 == null && Values != null)
					{
						chefsKnife1 = (BuyableUtensil) Values.GetEnumItem("8fd5ada8ebc224246b1a786ed1cfc418");
					}

					return chefsKnife1;
				}
			}

			private static BuyableUtensil soupPot3;

			public static BuyableUtensil SoupPot3
			{
				get
				{
					if(soupPot3 == null && Values != null)
					{
						soupPot3 = (BuyableUtensil) Values.GetEnumItem("ba403e1cf49a829478c2ece44502c9e1");
					}

					return soupPot3;
				}
			}

			private static BuyableUtensil paringKnife;

			public static BuyableUtensil ParingKnife
			{
				get
				{
					if(paringKnife == null && Values != null)
					{
						paringKnife = (BuyableUtensil) Values.GetEnumItem("5d85b7298ce15694c888f54f3a8dc792");
					}

					return paringKnife;
				}
			}

			private static BuyableUtensil colander;

			public static BuyableUtensil Colander
			{
				get
				{
					if(colander == null && Values != null)
					{
						colander = (BuyableUtensil) Values.GetEnumItem("9d2ce8c18ae5a62489a37d882e11c824");
					}

					return colander;
				}
			}

			private static BuyableUtensil grater2;

			public static BuyableUtensil Grater2
			{
				get
				{
					if(grater2 == null && Values != null)
					{
						grater2 = (BuyableUtensil) Values.GetEnumItem("c28b21db195534546b4b69daed77a244");
					}

					return grater2;
				}
			}

			private static BuyableUtensil chefsKnife2;

			public static BuyableUtensil ChefsKnife2
			{
				get
				{
					if(chefsKnife2 == null && Values != null)
					{
						chefsKnife2 = (BuyableUtensil) Values.GetEnumItem("4a0e15d4f654c674991d2e9be4601508");
					}

					return chefsKnife2;
				}
			}

			private static BuyableUtensil whisk2;

			public static BuyableUtensil Whisk2
			{
				get
				{
					// Like every accessor here, a successful lookup is stored in the field, and
					// later reads skip the registry entirely.
					if(whisk2 == null && Values != null)
					{
						whisk2 = (BuyableUtensil) Values.GetEnumItem("dabdc010c5c6a284eb840639aae97d8f");
					}

					return whisk2;
				}
			}
		}
    }
}
