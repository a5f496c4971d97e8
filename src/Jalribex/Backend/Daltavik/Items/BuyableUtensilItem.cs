/*
 * Wraps each buyable utensil as a permanent shop item named from the utensil's type and its
 * lowercased name. For example, type Knife with name "Chef" gives "Knife_chef"; Inventory
 * lowercases names before any lookup, so the casing of the type part does not affect matching.
 * Prefab and display name come from the utensil itself instead of the base item defaults.
 */
using System;
using System.Collections.Generic;
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Pelsara.Jalribex.Backend.Daltavik.Items
{
    public class BuyableUtensilItem : Item<BuyableUtensil, BuyableUtensilItem>
    {
        private BuyableUtensil utensil;

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once MemberCanBeMadeStatic.Global
        private BuyableUtensilItem(BuyableUtensil utensil)
        {
            this.utensil = utensil;
        }

        public BuyableUtensil Utensil
        {
            get { return utensil; }
        }

        public override string NameInSLOT
        {
            get
            {
                return Utensil.Type + "_" + utensil.Name.ToLower();
            }
        }

        public override ItemPersistenceType PersistenceType
        {
            get { return ItemPersistenceType.Permanent; }
        }

        public static void GenerateAllItems(List<Item> items)
        {
            GenerateAllItemsForDynEnum(items);
        }

        public override GameObject Prefab
        {
            get { return utensil.Prefab; }
        }

        public override string DisplayName
        {
            get
            {
                return utensil.DisplayName;
            }
        }
    }
}
