/*
 * Two item UI contracts over an ID type: an animated one whose Show and HideAndDestroy return
 * DOTween Tweens, and a plain Initialize and OnShow one.
 */
using DG.Tweening;

namespace Pelsara.Jalribex.UI.Generic
{
    public interface IItemGUIAnimated<ItemIDType>
    {
        Tween Show(ItemIDType id);
        Tween HideAndDestroy();
    }

    public interface IItemGUI<ItemIDType>
    {
        void Initialize(ItemIDType targetItem);
        void OnShow();
    }
}
