/*
 * Builds the 3D dinner table from the player's saved table-visuals data and keeps its item
 * visualizers, served dishes and guest avatars in sync with it. Initialize runs once the declared
 * dependencies are ready: it instantiates the table prefab, collects the visualizers and serving
 * locations under tablePosition, and calls Populate. Populate first reduces tableItems to one item
 * per category GUID, then shows, clears or hides each visualizer. A try mode works on copies:
 * tableItems holds the edited selection and activeItems the equipped one, and the player's data
 * only changes when SaveItems runs. Pooled servings and avatars spawned for a blog session stay in
 * lists until Reset or DespawnGuests returns them to SimplePool.
 */
using Pelsara.Pooling;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.PlayerData.Blog;
using Pelsara.Jalribex.Tutorial;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Jalribex.TableVisuals
{
	[DependsOn(typeof(LocalPlayer), typeof(TutorialSystem))]
	public class TableVisualsController : SingletonBehaviour<TableVisualsController>
	{
		/// <summary>
		/// Subtracted from the tablecloth's world height to get each avatar's local y under its
		/// chair; a tablecloth at y 1.0 gives 0.433.
		/// </summary>
		private const float AVATAR_Y_OFFSET = .567f;
		/// <summary>
		/// Compared with tableItems.Count, which also counts null entries.
		/// </summary>
		private const int itemsRequiredToDecorate = 4;

		[SerializeField] private Transform tablePosition;
		[SerializeField] private UnityEngine.Camera tableRenderCamera;

		[SerializeField] private Avatars.DinnerPartyAvatar avatarPrefab;

		private Table table;
		private List<TableItem> tableItems;

		private GameObject tableGameObject;

		private TableConfig tableConfig;
		private TableItemVisualizer[] visualizers;
		/// <summary>
		/// One item per category GUID, rebuilt on each Populate; when a category appears twice, the
		/// first item in tableItems wins.
		/// </summary>
		private Dictionary<string, TableItem> itemDictionary = new Dictionary<string, TableItem>();

		private List<GameObject> tableServings = new List<GameObject>();
		private List<Avatars.DinnerPartyAvatar> tableAvatars = new List<Avatars.DinnerPartyAvatar>();


		private RenderTexture tablePhotoTexture;
		private List<TablePhotoCamera> photoCameraComponents;
		/// <summary>
		/// Cleared by Reset and DespawnGuests so that the next GetPhoto gathers the photo cameras
		/// again and obtains a new texture.
		/// </summary>
		private bool tablePhotoDataInitialized;

		private TableServingLocation[] tableServingLocations;

		/// <summary>
		/// Caches GetTotalItemsBySet results per set name; it is filled on first request and never
		/// cleared.
		/// </summary>
		private Dictionary<string, int> tableSetElements = new Dictionary<string, int>();

		/// <summary>
		/// Equipped items used for set counts and try mode; it is null until ActivateTryMode or the
		/// first GetActiveItemsBySet call.
		/// </summary>
		private List<TableItem> activeItems;

		public TableConfig TableConfig
		{
			get { return tableConfig; }
		}

		public static TableVisualsController Instance
		{
			get { return instance; }
		}

		private void Start()
		{
			// Initialize must wait for LocalPlayer and TutorialSystem, because it reads player
			// data and tutorial progress.
			WaitForDependencies(Initialize);
		}

		protected override void Awake()
		{
		}

		private void Initialize()
		{
			// A player without saved table data gets one built from the empty theme, so the reads
			// below always find a Table and an item list.
			if (!LocalPlayer.Instance.HasTableVisualData)
			{
				LocalPlayer.Instance.SetTableVisualsData(TableVisualsData.GenerateNew());
			}

			table = LocalPlayer.Instance.TableVisualsData.Table;
			tableItems = LocalPlayer.Instance.TableVisualsData.Items;

			tableGameObject = Instantiate(table.Prefab, tablePosition, false);
			tableConfig = tableGameObject.GetComponent<TableConfig>();

			// The search runs after the table prefab is instantiated under tablePosition, so it
			// picks up the visualizers and serving locations inside the new table as well.
			visualizers = tablePosition.GetComponentsInChildren<TableItemVisualizer>();
			tableServingLocations = tablePosition.GetComponentsInChildren<TableServingLocation>();

			Populate(false, false);

			// Registration comes last, so Instance only becomes usable once the table is built and
			// populated.
			RegisterInstance(this);
		}

		public void Populate(bool animated = true, bool showAll = false)
		{
			PopulateItemDictionary();
			PopulateVisualizers(animated, showAll);
		}

		private void PopulateVisualizers(bool animated, bool showAll)
		{
			for (int j = 0; j < visualizers.Length; j++)
			{
				var visualizer = visualizers[j];

				// Visualizers whose category has no item in this selection are emptied; the rest
				// are handled per item below.
				if (!itemDictionary.ContainsKey(visualizer.GetCategoryGuid()))
				{
					visualizer.Clear();
				}
			}

			// Until tutorial Step10 has played, every visualizer is shown regardless of how many
			// seats the player owns.
			showAll |= !TutorialID.Step10.Tutorial.HasPlayed;
			int ownedTableSeats = LocalPlayer.Instance.Locks.TableSeatsOwnedCount;

			foreach (var item in itemDictionary)
			{
				int variationCount = 0;
				// variationCount is incremented before use and wraps to 0 once it passes this
				// maximum. With 3 prefabs the maximum is 2, so matching visualizers get variations
				// 1, 2, 0, 1, 2, 0. With a single prefab every visualizer gets 0.
				int maxVariations = item.Value.ResourcePrefabs.Length - 1;
				int itemIndex = 0;

				for (int j = 0; j < visualizers.Length; j++)
				{
					var visualizer = visualizers[j];

					if (visualizer.GetCategoryGuid() != item.Value.ParentEnum.EnumGuid)
					{
						continue;
					}

					variationCount++;

					if (variationCount > maxVariations)
					{
						variationCount = 0;
					}

					// itemIndex counts the visualizers matched within this category, so with 2
					// owned seats the first two are visualized and the rest hidden.
					if (showAll || itemIndex < ownedTableSeats)
					{
						visualizer.Visualize(item.Value, variationCount, itemIndex, animated);
					}
					else
					{
						visualizer.Hide(itemIndex, animated);
					}

					itemIndex++;
				}
			}
		}

		private void PopulateItemDictionary()
		{
			itemDictionary.Clear();

			for (int j = 0; j < tableItems.Count; j++)
			{
				if (tableItems[j] == null)
				{
					continue;
				}

				string category = tableItems[j].ParentEnum.EnumGuid;
				// The first item in each category is kept; later ones are only logged.
				if (!itemDictionary.ContainsKey(category))
				{
					itemDictionary.Add(category, tableItems[j]);
				}
				else
				{
					Debug.LogWarning("Category already added to theme! ");
				}
			}
		}

		public void VisualizeDinnerPartySession(DinnerPartyBlogEntry sessionBlogEntry)
		{
			// Replaces the current selection with the blog entry's data; Reset reloads the
			// player's own data afterwards.
			table = sessionBlogEntry.TableVisualData.Table;
			tableItems = sessionBlogEntry.TableVisualData.Items;

			Populate(false, false);

			InstantiateRecipes(sessionBlogEntry.DinnerPartySession);
			InstantiateAvatars(sessionBlogEntry.DinnerPartySession);
		}

		public void HideCategory(TableItemCategory category)
		{
			var visualItems = GetVisualItemsFromCategory(category);

			foreach (var visualItem in visualItems)
			{
				visualItem.gameObject.SetActive(false);
			}
		}

		public void ShowCategory(TableItemCategory category)
		{
			var visualItems = GetVisualItemsFromCategory(category);

			foreach (var visualItem in visualItems)
			{
				visualItem.gameObject.SetActive(true);
			}
		}

		private void InstantiateAvatars(DinnerPartySession session)
		{
			// Chairs are paired with guests by index, so the visualizer order decides which guest
			// sits where.
			var chairLocations = visualizers.Where(o => o.GetCategoryGuid() == TableItemCategory.Chairs.Items.EnumGuid).ToArray();
			// Single throws unless exactly one tablecloth visualizer exists.
			var tableCloth = visualizers.Single(o => o.GetCategoryGuid() == TableItemCategory.TableCloths.Items.EnumGuid);
			int maximumAgents = Mathf.Min(chairLocations.Length, session.InvitedGuests.Count);

			var headSelection = new int[] { 2, 3, 4 };
			// The int overload of Random.Range excludes its upper bound, so the start index is 0
			// or 1; the loop then cycles through all three heads.
			int currentHeadSelection = UnityEngine.Random.Range(0, headSelection.Length - 1);

			for (int j = 0; j < maximumAgents; j++)
			{
				var avatarData = session.InvitedGuests[j].AvatarData;

				// A guest without avatar data leaves its chair empty and does not advance the head
				// selection.
				if (avatarData == null)
				{
					continue;
				}

				Avatars.DinnerPartyAvatarData dinnerPartyAvatarData = new Avatars.DinnerPartyAvatarData(
					avatarData.GetPartFromCategory(Jalribex.Avatars.PartCategories.AvatarPartCategory.Body).ColorSetting,
					avatarData.GetPartFromCategory(Jalribex.Avatars.PartCategories.AvatarPartCategory.Clothing).ColorSetting,
					headSelection[currentHeadSelection]);

				CreateAvatar(chairLocations[j].transform, tableCloth.transform.position.y - AVATAR_Y_OFFSET, dinnerPartyAvatarData);
				currentHeadSelection++;
				if (currentHeadSelection == headSelection.Length)
					currentHeadSelection = 0;
			}
		}

		private void CreateAvatar(Transform parent, float heightOffset, Avatars.DinnerPartyAvatarData avatarData)
		{
			Avatars.DinnerPartyAvatar instance = SimplePool.Spawn(avatarPrefab);
			instance.transform.SetParent(parent, false);
			instance.transform.localPosition = new Vector3(0.0f, heightOffset, 0.0f);
			instance.transform.localRotation = Quaternion.identity;

			instance.Visualize(avatarData);
			tableAvatars.Add(instance);
		}

		private void InstantiateRecipes(DinnerPartySession session)
		{
			// Dishes beyond the number of serving locations are not placed; recipe j goes to
			// location j.
			int maximumAgents = Mathf.Min(tableServingLocations.Length, session.Recipes.Count);

			for (int j = 0; j < maximumAgents; j++)
			{
				GameObject servingInstance = SimplePool.Spawn(session.Recipes[j].Recipe.ServedPrefab.Get());
				servingInstance.transform.SetParent(tableServingLocations[j].transform, false);
				servingInstance.transform.localPosition = Vector3.zero;
				servingInstance.transform.localRotation = Quaternion.identity;
				servingInstance.transform.localScale = Vector3.one;


				// Kept so that Reset can return the serving to the pool.
				tableServings.Add(servingInstance);
			}
		}

		public void Reset(bool animated = false)
		{
			for (int j = 0; j < tableServings.Count; j++)
			{
				SimplePool.Despawn(tableServings[j]);
			}

			for (int j = 0; j < tableAvatars.Count; j++)
			{
				SimplePool.Despawn(tableAvatars[j]);
			}

			tableServings.Clear();
			tableAvatars.Clear();

			// The flag is reset so that the next GetPhoto gathers the photo cameras and obtains a
			// render texture again.
			tablePhotoDataInitialized = false;
			table = LocalPlayer.Instance.TableVisualsData.Table;
			tableItems = LocalPlayer.Instance.TableVisualsData.Items;

			// Populate re-evaluates all visualizers against the player's saved items.
			Populate(animated, false);
		}

		public void DespawnGuests()
		{
			for (int j = 0; j < tableAvatars.Count; j++)
			{
				SimplePool.Despawn(tableAvatars[j]);
			}

			tableAvatars.Clear();

			tablePhotoDataInitialized = false;
			Populate(false, false);
		}

		private void InitializePhotoData(Vector2 resolution)
		{
			// Passing true includes inactive photo camera objects. The resolution is used only
			// here, so later GetPhoto calls keep the first size until the flag is cleared.
			photoCameraComponents = new List<TablePhotoCamera>(tablePosition.GetComponentsInChildren<TablePhotoCamera>(true));
			tablePhotoTexture = RenderTextures.Obtain((int)resolution.x, (int)resolution.y, 16);

			tablePhotoDataInitialized = true;
		}

		public RenderTexture GetPhoto(Vector2 resolution)
		{
			if (!tablePhotoDataInitialized)
			{
				InitializePhotoData(resolution);
			}

			// A random camera placement is picked for each photo; Range with ints excludes Count,
			// so every index is valid.
			photoCameraComponents[UnityEngine.Random.Range(0, photoCameraComponents.Count)].PositionCamera(tableRenderCamera);

			tableRenderCamera.targetTexture = tablePhotoTexture;
			tableRenderCamera.Render();

			return tablePhotoTexture;
		}

		public int GetActiveItemsBySet(string name)
		{
			if (activeItems == null)
			{
				// On first use this points at the player's live list; ActivateTryMode replaces it
				// with a copy.
				activeItems = LocalPlayer.Instance.TableVisualsData.Items;
			}

			return activeItems.Count(item => item != null && item.Name.Equals(name));
		}

		public int GetTotalItemsBySet(string name)
		{
			int totalSetItems;

			if (!tableSetElements.TryGetValue(name, out totalSetItems))
			{
				// Only items with a non-negative Bonus count toward a set's total; the count is
				// cached by name.
				totalSetItems = TableItem.Values.Count(item => item != null && item.Name.Equals(name) && item.Bonus >= 0);
				tableSetElements.Add(name, totalSetItems);
			}

			return totalSetItems;
		}

		/// <summary>
		/// Returns the sum of all positive item bonuses plus the BonusSet of the first bonus item
		/// whose set is fully equipped. For example, items with bonuses 2 and 3 forming a complete
		/// set with BonusSet 5 give 10. Only one set bonus is ever added.
		/// </summary>
		public int GetActiveItemsBonus()
		{
			int elementsBonus = 0;
			int setBonus = 0;

			List<TableItem> items = LocalPlayer.Instance.TableVisualsData.Items;
			foreach (TableItem item in items)
			{
				if (item != null && item.Bonus > 0)
				{
					elementsBonus += item.Bonus;
					if (setBonus == 0)
					{
						int activeItemsBySet = GetActiveItemsBySet(item.Name);
						int totalItemsBySet = GetTotalItemsBySet(item.Name);

						if (activeItemsBySet == totalItemsBySet)
						{
							setBonus = item.BonusSet;
						}
					}
				}
			}

			return elementsBonus + setBonus;
		}

		public void ActivateTryMode()
		{
			table = LocalPlayer.Instance.TableVisualsData.Table;
			// Both lists are copies, so edits made in try mode leave the player's data untouched
			// until SaveItems.
			tableItems = new List<TableItem>(LocalPlayer.Instance.TableVisualsData.Items);
			activeItems = new List<TableItem>(tableItems);
		}

		public bool ReplaceItem(TableItemCategory tableItemCategory, TableItem targetItem)
		{
			// Only the first item in the category is replaced. The method returns false only when
			// that item already is targetItem.
			for (int j = 0; j < tableItems.Count; j++)
			{
				if (tableItems[j] != null && tableItems[j].Category == tableItemCategory)
				{
					if (tableItems[j] == targetItem)
					{
						return false;
					}

					tableItems[j] = targetItem;
					return true;
				}
			}

			// With no item in the category, a non-null target is appended; a null target changes
			// nothing but still returns true.
			if (targetItem != null)
			{
				tableItems.Add(targetItem);
			}

			return true;
		}

		public void UseItem(TableItemCategory tableItemCategory, TableItem targetItem)
		{
			bool isExternAvailability = false;

			// The loop does not stop at the first match, so every active entry of the category is
			// replaced, and each replacement dispatches an equip and an unequip event keyed as
			// "Category_Name".
			for (int j = 0; j < activeItems.Count; j++)
			{
				if (activeItems[j] != null && activeItems[j].Category == tableItemCategory)
				{
					isExternAvailability = true;
					TableItem previousItem = activeItems[j];
					activeItems[j] = targetItem;

					Events.TableItems.OnEquip.Dispatch(activeItems[j].Category + "_" + activeItems[j].Name);
					Events.TableItems.OnUnequip.Dispatch(previousItem.Category + "_" + previousItem.Name);
				}
			}

			if (!isExternAvailability)
			{
				activeItems.Add(targetItem);

				Events.TableItems.OnEquip.Dispatch(tableItemCategory + "_" + targetItem.Name);
			}
		}

		public bool RemoveItem(TableItem targetItem)
		{
			return tableItems.Remove(targetItem);
		}

		public bool GetCurrentItemFromCategory(TableItemCategory targetCategory, out TableItem equipedItem)
		{
			for (int j = 0; j < tableItems.Count; j++)
			{
				TableItem item = tableItems[j];
				if (item != null && item.Category == targetCategory)
				{
					equipedItem = item;
					return true;
				}
			}

			equipedItem = null;
			return false;
		}

		/// <summary>
		/// Overwrites each non-null tableItems entry with the active item of its category, or with
		/// null when none is active. It returns true if any entry was processed. activeItems must
		/// be set first.
		/// </summary>
		public bool ValidateItems()
		{
			if (tableItems == null)
			{
				return false;
			}

			bool validated = false;

			for (int j = 0; j < tableItems.Count; j++)
			{
				TableItem item = tableItems[j];

				if (item != null)
				{
					var activeItem = GetActiveItemFromCategory(item.Category);
					ReplaceItem(item.Category, activeItem);
					validated = true;
				}
			}

			return validated;
		}

		public TableItem GetActiveItemFromCategory(TableItemCategory targetCategory)
		{
			for (int j = 0; j < activeItems.Count; j++)
			{
				TableItem item = activeItems[j];
				if (item != null && item.Category == targetCategory)
				{
					return item;
				}
			}

			return null;
		}

		public void SaveItems()
		{
			ValidateItems();
			// SetItems stores a copy, so later try-mode edits do not reach the saved list.
			LocalPlayer.Instance.TableVisualsData.SetItems(tableItems);
		}

		public TableItemVisualizer[] GetVisualItemsFromCategory(TableItemCategory targetCategory)
		{
			return visualizers.Where(o => o.GetCategoryGuid() == targetCategory.Items.EnumGuid).ToArray();
		}

		public bool IsTableDecorated()
		{
			// Null entries in tableItems count toward this threshold.
			return tableItems.Count >= itemsRequiredToDecorate;
		}
	}
}
