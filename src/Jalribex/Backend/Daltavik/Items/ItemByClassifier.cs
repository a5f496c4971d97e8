/*
 * A generic item base keeps a static dictionary that maps classifier values to item instances, one
 * dictionary per closed generic type. Subclasses fill it in one of two ways. They can call
 * RegisterItem directly, or use one of the two generators. Each generator reflects over the
 * classifier type, builds one item per value through a constructor, appends it to a
 * caller-supplied list and registers it. Lookup works both ways: by classifier through the
 * dictionary, or from an item back to its classifier by a linear scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pelsara.Framework.Enums;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
	public abstract class Item<ClassifierType, ItemType> : Item
		where ItemType : Item
	{
		/// <summary>
		/// Static fields of a generic class exist once per closed type, so RewardBoxItem,
		/// RecipeTipItem and the other subclasses each get a separate dictionary.
		/// </summary>
		static Dictionary<ClassifierType, ItemType> items = new Dictionary<ClassifierType, ItemType>();

		protected Item() { }

		protected static void RegisterItem(ClassifierType classifier, ItemType item)
		{
			// Dictionary.Add throws ArgumentException on a duplicate key, so each classifier can
			// be registered only once per item type.
			items.Add(classifier, item);
		}

		public static ItemType GetItem(ClassifierType classifier)
		{
			ItemType result;
			if (items.TryGetValue(classifier, out result))
				return result;
			// ItemType is constrained to Item, a class, so null can mark an unregistered
			// classifier.
			return null;
		}

		public static ClassifierType GetClassifier(ItemType item)
		{
			// Compares values by reference. With no match, FirstOrDefault returns a default pair,
			// so the result is default(ClassifierType), for example 0 for int or null for string.
			return items.FirstOrDefault(x => x.Value == item).Key;
		}

		protected static void GenerateAllItemsForEnum(List<Item> items)
		{
			// Create an item for each value in the classifier enum.
			var enumValues = System.Enum.GetValues(typeof(ClassifierType));
			var itemType = typeof(ItemType);
			// The item type must declare a non-public instance constructor taking exactly one
			// ClassifierType; a public constructor does not match these binding flags.
			var constructor = itemType.GetConstructor(
					BindingFlags.Instance | BindingFlags.NonPublic,
					null,
					new Type[] { typeof(ClassifierType) },
					null);
			for (var i = 0; i < enumValues.Length; i++)
			{
				var classifier = (ClassifierType) enumValues.GetValue(i);
				var item = (ItemType) constructor.Invoke(new object[] { classifier });
				items.Add(item);
				RegisterItem(classifier, item);
			}
		}

		protected static void GenerateAllItemsForDynEnum(List<Item> items)
		{
			// The classifier type must expose a public static Values property holding a framework
			// Enum collection, which is read by index below.
			var values = (Framework.Enums.Enum) typeof(ClassifierType)
					.GetProperty("Values", BindingFlags.Static | BindingFlags.Public)
					.GetValue(null, null);

			var itemType = typeof(ItemType);
			var constructor = itemType
					.GetConstructor(
						BindingFlags.Instance | BindingFlags.NonPublic, null,
						new Type[] { typeof(ClassifierType) }, null);
			for (var i = 0; i < values.Count; i++) {
				var item = (ItemType) constructor.Invoke(new object[] { values[i] });
				items.Add(item);
				// The cast goes through object because the generic ClassifierType has no
				// compile-time conversion from the collection's element type.
				RegisterItem((ClassifierType) (object) values[i], item);
			}
		}
	}
}
