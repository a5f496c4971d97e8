/*
 * Each Show rebuilds the grid from scratch: it clears the old entries, adds one entry per buyable
 * utensil and plays their staggered scale-in. Only one utensil is selected at a time. The
 * selection is held both in selectedUtensil and in the Select flag of that utensil's entry, and
 * Hide clears it.
 */
namespace Pelsara.Jalribex.UI.Inventory
{
    using System;
    using Pelsara.Jalribex.Gameplay.Utensils;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The inventory's utensils: every utensil that can be bought, in its state (locked, to buy,
    /// owned); picking an owned one shows its name in the selected view.
    /// </summary>
    public class UtensilsInventory : InventoryCategory
    {
        [SerializeField]
        private InventoryUtensilGUIs utensilGuis = null;

        [SerializeField]
        private GameObject selectedView = null;

        [SerializeField]
        private Text selectedNameText = null;

        private BuyableUtensil selectedUtensil;

        public BuyableUtensil SelectedUtensil { get { return selectedUtensil; } }

        public override void Initialize(Action<InventoryCategory> onSelect)
        {
            base.Initialize(onSelect);
            selectedView.SetActive(false);
        }

        public override void Show()
        {
            base.Show();

            // Clearing before populating keeps entries from an earlier Show out of the rebuilt
            // grid.
            utensilGuis.Clear();
            utensilGuis.Populate(Utensil.BuyableUtensils.Values);
            utensilGuis.AnimateAll();
        }

        public override void Hide()
        {
            // Deselecting before hiding means the next Show starts with no selection and the
            // selected view off.
            DeselectUtensil();
            base.Hide();
        }

        public void SelectUtensil(BuyableUtensil utensil)
        {
            // Any earlier selection is cleared first, so two entries are never marked at once.
            DeselectUtensil();
            selectedUtensil = utensil;
            InventoryUtensilGUI gui;
            // A utensil without an entry still gets its name shown; only the entry highlight is
            // skipped.
            if (utensilGuis.Items.TryGetValue(utensil, out gui))
            {
                gui.Select(true);
            }
            selectedNameText.text = utensil.DisplayName;
            selectedView.SetActive(true);
        }

        private void DeselectUtensil()
        {
            InventoryUtensilGUI gui;
            // With nothing selected, this only hides the selected view.
            if (selectedUtensil != null && utensilGuis.Items.TryGetValue(selectedUtensil, out gui))
            {
                gui.Select(false);
            }
            selectedUtensil = null;
            selectedView.SetActive(false);
        }
    }
}
