/*
 * When the sub-prefab is instantiated, it copies its serialized AdReason onto the spawned
 * CurrencyOrAdButtonGUI.
 */
namespace Pelsara.Jalribex.UI.Tablet
{
    using Pelsara.Framework.SubPrefab;
    using UnityEngine;
    using Pelsara.Jalribex.Backend.Daltavik;

    public class CurrencyOrAdButtonGUISubPrefab : SubPrefab<CurrencyOrAdButtonGUI>
    {
        [SerializeField]
        private AdReason adReason;

        public override void OnInstantiate()
        {
            this.Instance.AdReason = this.adReason;
        }
    }
}
