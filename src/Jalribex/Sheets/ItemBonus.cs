/*
 * Serializable record naming a bonus with separate int discounts for an item and a set.
 */
using System;

namespace Pelsara.Jalribex.Sheets
{
    [Serializable]
    public struct ItemBonus
    {
        public string name;
        public int itemDiscount;
        public int setDiscount;
    }
}
