/*
 * Displays one package entry as a count label and one icon chosen from an array indexed by icon
 * type. The entry overload maps currency entries to the soft or hard icon with their amount, and
 * item entries to their count, using the recipe tip icon for recipe tip items and otherwise
 * keeping the soft currency default. The second overload clears every icon, sets the label, shows
 * the chosen icon and activates the object.
 */
using System;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.SubPrefab;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.Daltavik.Items;
using Pelsara.Jalribex.Backend.Daltavik.PackageEntries;
using Pelsara.Jalribex.UI.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.UI.Shop
{
    public class PackageEntryGUI : MonoBehaviour
    {
        [SerializeField] private Text label;

        /// <summary>
        /// Indexed by PackageEntryIconType values; null slots are skipped.
        /// </summary>
        [SerializeField, EnumAsIndex(typeof(PackageEntryIconType))]
        private GameObject[] icons;

        public void Initialize(PackageEntry entry)
        {
            var iconType = PackageEntryIconType.SoftCurrency;
            int count = 0;
            
            switch (entry.Type)
            {
                case PackageEntryType.Currency:
                    CurrencyPackageEntry currency = (CurrencyPackageEntry) entry;
                    switch (currency.CurrencyType)
                    {
                        case CurrencyType.Soft:
                            iconType = PackageEntryIconType.SoftCurrency;
                            break;
                        case CurrencyType.Hard:
                            iconType = PackageEntryIconType.HardCurrency;
                            break;
                        default:
                            // Currency types other than soft and hard throw.
                            throw new ArgumentOutOfRangeException();
                    }

                    // Cast to int for the label.
                    count = (int)currency.Amount.CurrentAmount;
                    break;
                case PackageEntryType.Item:
                    ItemPackageEntry item = (ItemPackageEntry) entry;
                    count = item.Count;
                    
                    if (item.Item is RecipeTipItem)
                    {
                        iconType = PackageEntryIconType.RecipeTip;
                    }
                    break;
                default:
                    // Entry types other than currency and item throw.
                    throw new ArgumentOutOfRangeException();
            }
            
            Initialize(iconType, count);
        }

        public void Initialize(PackageEntryIconType iconType, int count)
        {
            // Resets the label and hides every icon so a reused row shows only the new one.
            Refresh();

            // E.g. a count of 5 shows " x 5".
            label.text = " x " + count;
            if (icons[(int) iconType] != null)
            {
                icons[(int) iconType].SetActive(true);
            }

            gameObject.SetActive(true);
        }
        
        public void Refresh()
        {
            label.text = String.Empty;

            for (int i = 0; i < icons.Length; i++)
            {
                GameObject icon = icons[i];
                if (icon == null) continue;
                
                icon.gameObject.SetActive(false);
            }
        }
    }
}
