/*
 * Indexes the ingredient bag items in the SpilService inventory by quality type. Indexing waits
 * until SpilService is ready and is retried on each access until it succeeds; after that, the
 * dictionary and list are fixed.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;

namespace Pelsara.Jalribex.PlayerData.IngredientBags
{
  public class IngredientBags
  {
    private static ServiceReference<SpilService> spilService;

    private Dictionary<IngredientQualityType, IngredientBagItem> itemsAsDictionary;

    private List<IngredientBagItem> itemsAsList;

    public List<IngredientBagItem> ItemsAsList
    {
      get
      {
        this.Initialize();
        return this.itemsAsList;
      }
    }

    public IngredientBagItem this[IngredientQualityType type]
    {
      get
      {
        this.Initialize();
        // Returns null before SpilService is ready; once initialized, a quality type that has no
        // bag throws KeyNotFoundException.
        return this.itemsAsDictionary != null ? this.itemsAsDictionary[type] : null;
      }
    }

    public int Count
    {
      // Does not initialize, so it throws NullReferenceException until ItemsAsList or the indexer
      // has initialized successfully.
      get { return this.itemsAsDictionary.Count; }
    }

    private void Initialize()
    {
      if (this.itemsAsDictionary != null)
      {
        return;
      }

      if (!spilService.IsReady)
      {
        return;
      }

      // ToDictionary throws if two bag items share a quality type.
      this.itemsAsDictionary = spilService.Reference.Inventory.Items.OfType<IngredientBagItem>().ToDictionary(i => i.QualityType);
      this.itemsAsList = this.itemsAsDictionary.Values.ToList();
    }
  }
}
