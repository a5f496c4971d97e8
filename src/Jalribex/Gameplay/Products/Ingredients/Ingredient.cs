/*
 * Defines a raw ingredient that can be used as a minigame input. It stores its pantry location,
 * its visual size and whether guests may prefer it, and it resolves its display name through
 * localization.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.Framework.ResourceAssets.Types;
using Pelsara.Framework.Utilities;
using Pelsara.Localizations;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Gameplay.Products.Ingredients
{
    public class Ingredient : InputProduct, ILocalizable
    {
        [SerializeField, FormerlySerializedAs("storeLocation")]
        private PantryLocation pantryLocation;

	    [SerializeField]
	    private VisualSize size;

        [SerializeField]
        private bool canBeGuestPreference = true;

		public bool CanBeGuestPreference { get { return canBeGuestPreference; } }
		public PantryLocation PantryLocation { get { return pantryLocation; } }
        public VisualSize Size { get { return size; } }

	    public override string DisplayName { get { return Localization.Localize (GetLocalizeKey ()); } }

	    /// <summary>
	    /// The key joins the parent enum asset's name with this ingredient's Name with no
	    /// separator; for example, a parent named "Pantry" and an ingredient named "Egg" give
	    /// "PantryEgg".
	    /// </summary>
	    public string GetLocalizeKey()
	    {
		    return ParentEnum.name + Name;
	    }

		public override ILoadable[] LoadingDependencies
		{
			get {
				// The array is built on first access and cached in the inherited field, so later
				// changes to Prefab or GUITexture are not picked up.
				if(loadingDependencies == null)
					loadingDependencies = new ILoadable[] { Prefab, GUITexture };

				return loadingDependencies;
			}
		}
    }
}
