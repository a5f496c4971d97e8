/*
 * A singleton asset that holds UI styling data: tables mapping icon types to sprites, color themes
 * to colors and cuisines to themes, plus the ease, duration and stagger delay of scale animations.
 * Every lookup scans its serialized array in order with FirstOrDefault, so the first matching
 * entry wins and a missing entry yields the struct's default value. Theme lookups chain: a Cuisine
 * maps to a ColorTheme, which maps to a ColorReference. The static tween helpers read their timing
 * from Instance, kill any running tweens on the transform, and then start a DOTween scale tween
 * whose delay grows with an index, so several elements animate one after another.
 */
namespace Pelsara.Jalribex.UI.UIKit
{
    using System.Linq;
    using DG.Tweening;
    using Gameplay.Cuisines;
    using UnityEngine;
    using Utils;

    /// <summary>
    /// Reached through the Instance property of its base class, so the asset must be named
    /// UiKitConfiguration inside a Resources folder; on mobile a missing asset leaves Instance
    /// null, and every static tween helper then throws a NullReferenceException.
    /// </summary>
    [System.Serializable]
    [CreateAssetMenu]
    public class UiKitConfiguration : SingletonScriptableObject<UiKitConfiguration>
    {
        /// <summary>
        /// None is value 0, so an unset field or a default struct reads as None.
        /// </summary>
        public enum ColorTheme
        {
            None,
            Blue,
            Green,
            Magenta,
            Orange,
            Red,
            Yellow,
            Pink,
            Black,
            WaterGreen,
            Purple,
            LightRed
        }

        public enum IconType
        {
            None,
            ArrowUp,
            Information,
            Trophy,
            ArrowLeft,
            ArrowRight,
            Close,
            Plus,
            Pencil
        }

        /// <summary>
        /// Searched in order by GetIcon; a second entry with the same IconType is never reached.
        /// </summary>
        [SerializeField]
        private IconReference[] iconReferences;

        [SerializeField]
        private ThemeSpriteReference[] largeRoundButtonReferences;

        /// <summary>
        /// Searched by GetColorTheme; a theme with no entry yields a default ColorReference whose
        /// colors are all zero, that is, transparent black.
        /// </summary>
        [SerializeField]
        private ColorReference[] colorReferences;

        /// <summary>
        /// Searched by GetCuisineTheme; a cuisine with no entry maps to ColorTheme.None.
        /// </summary>
        [SerializeField]
        private CuisineThemeReference[] cuisinesThemeReferences;

        [SerializeField]
        private TodoListTabReference[] todoListTabReferences;

        /// <summary>
        /// OutBack overshoots past the target before settling, and InBack pulls back before
        /// shrinking; these initializers apply only to newly created assets, because saved assets
        /// keep their serialized values.
        /// </summary>
        [SerializeField]
        private Ease scaleInEase = Ease.OutBack;

        [SerializeField]
        private Ease scaleOutEase = Ease.InBack;

        [SerializeField]
        private float scaleInTime = 0.5f;

        [SerializeField]
        private float scaleOutTime = 0.5f;

        /// <summary>
        /// Per-index stagger in seconds: the helpers multiply it by delayIndex, so with 0.05 the
        /// element at index 3 starts 0.15 seconds late.
        /// </summary>
        [SerializeField]
        private float scaleInDelay = 0.05f;

        [SerializeField]
        private float scaleOutDelay = 0.05f;

        public Ease ScaleInEase
        {
            get { return scaleInEase; }
        }
        public Ease ScaleOutEase
        {
            get { return scaleOutEase; }
        }

        public float ScaleInTime
        {
            get { return scaleInTime; }
        }

        public float ScaleOutTime
        {
            get { return scaleOutTime; }
        }

        public float ScaleInDelay
        {
            get { return scaleInDelay; }
        }

        public float ScaleOutDelay
        {
            get { return scaleOutDelay; }
        }

        public Sprite GetIcon(IconType targetIconType)
        {
            // With no match, FirstOrDefault returns a default IconReference instead of throwing,
            // so the caller gets a null Sprite.
            var reference = iconReferences.FirstOrDefault(reference1 => reference1.IconType == targetIconType);
            return reference.Sprite;
        }

        public Color GetColor(ColorTheme targetTheme)
        {
            // Goes through GetColorTheme, so a theme with no entry returns Color (0,0,0,0).
            return GetColorTheme(targetTheme).Color;
        }

        public ColorTheme GetCuisineTheme(Cuisine cuisine)
        {
            var cuisineTheme = cuisinesThemeReferences.FirstOrDefault(reference => reference.Cuisine == cuisine);
            return cuisineTheme.Theme;
        }

        public ColorReference GetColorTheme(ColorTheme targetTheme)
        {
            var colorReference =
                colorReferences.FirstOrDefault(reference => reference.Theme == targetTheme);
            return colorReference;
        }

        public ColorReference GetColorTheme(Cuisine targetCuisine)
        {
            // Two lookups chained: for example, a cuisine listed with Theme Orange returns the
            // colorReferences entry for Orange, while an unlisted cuisine falls through to the
            // entry for None, if there is one.
            return GetColorTheme(GetCuisineTheme(targetCuisine));
        }

        /// <summary>
        /// Scales the transform uniformly to 1. With delayIndex 2 and a 0.05 delay, the tween
        /// begins after 0.1 seconds. activateOnStart turns the object on when the tween actually
        /// starts, after the delay, not at call time.
        /// </summary>
        public static Tween DoScaleInTween(Transform targetTransform, int delayIndex = 0, bool fromZero = false,
            bool activateOnStart = false)
        {
            // The scale is reset before the kill, so the tween grows from zero instead of from
            // whatever scale an interrupted animation left.
            if (fromZero)
            {
                targetTransform.localScale = new Vector3(0, 0, 0);
            }

            // Kills every tween that targets this transform, so an unfinished scale-out cannot
            // fight the new tween; killed tweens do not run their OnComplete, so a pending
            // disableOnComplete is dropped.
            DOTween.Kill(targetTransform);
            var tweener =
                targetTransform.DOScale(1, Instance.scaleInTime).SetEase(Instance.ScaleInEase).OnStart(() =>
            {
                if (activateOnStart)
                {
                    targetTransform.gameObject.SetActive(true);
                }
            }).SetDelay(delayIndex * Instance.scaleInDelay);
            return tweener;
        }

        /// <summary>
        /// Shrinks the transform uniformly to 0 with the same stagger rule as DoScaleInTween;
        /// disableOnComplete deactivates the object only after the shrink ends, so it stays visible
        /// while animating.
        /// </summary>
        public static Tween DoScaleOutTween(Transform targetTransform, int delayIndex = 0, bool fromOne = false,
            bool disableOnComplete = false)
        {
            if (fromOne)
            {
                targetTransform.localScale = new Vector3(1, 1, 1);
            }

            // If an earlier scale-in is still waiting out its delay, killing it here means its
            // activateOnStart never fires.
            DOTween.Kill(targetTransform);
            var tweener =
                targetTransform.DOScale(0, Instance.scaleOutTime)
                    .SetEase(Instance.ScaleOutEase)
                    .SetDelay(delayIndex * Instance.scaleOutDelay)
                    .OnComplete(() =>
                    {
                        if (disableOnComplete)
                        {
                            targetTransform.gameObject.SetActive(false);
                        }
                    });
            return tweener;
        }

        /// <summary>
        /// Animates only the Y scale; fromZero sets the scale to (1,0,1), which also forces X and Z
        /// to 1, so the element unfolds vertically at full width.
        /// </summary>
        public static Tween DoScaleInTweenY(Transform targetTransform, int delayIndex = 0, bool fromZero = false, bool activateOnStart = false)
        {
            if (fromZero)
            {
                targetTransform.localScale = new Vector3(1, 0, 1);
            }
            
            DOTween.Kill(targetTransform);
            var tweener = targetTransform.DOScaleY(1, Instance.ScaleInTime).SetEase(Instance.ScaleInEase).SetDelay(delayIndex*Instance.ScaleInDelay).OnStart(()=>
            {
                if (activateOnStart)
                {
                    targetTransform.gameObject.SetActive(true);
                }
            });
            return tweener;
        }

        /// <summary>
        /// Y-only counterpart of DoScaleOutTween: X and Z keep their current scale unless fromOne
        /// resets all three axes to 1.
        /// </summary>
        public static Tween DoScaleOutTweenY(Transform targetTransform, int delayIndex = 0, 
            bool fromOne = false, bool disableOnComplete = false)
        {
            if (fromOne)
            {
                targetTransform.localScale = new Vector3(1, 1, 1);
            }
            
            DOTween.Kill(targetTransform);
            var tweener = targetTransform.DOScaleY(0, Instance.scaleOutTime).SetEase(Instance.ScaleOutEase).SetDelay(delayIndex*Instance.ScaleOutDelay).OnComplete(()=>
            {
                if (disableOnComplete)
                {
                    targetTransform.gameObject.SetActive(false);
                }
            });
            return tweener;
        }

        /// <summary>
        /// These entries are structs, so a failed FirstOrDefault yields null references and enum
        /// value 0 instead of a null entry.
        /// </summary>
        [System.Serializable]
        private struct IconReference
        {
            public IconType IconType;

            public Sprite Sprite;
        }

        [System.Serializable]
        private struct ThemeSpriteReference
        {
            public ColorTheme Theme;

            public Sprite Sprite;
        }

        /// <summary>
        /// GetColorTheme returns the whole struct, so callers choose Color or DisabledColor
        /// themselves.
        /// </summary>
        [System.Serializable]
        public struct ColorReference
        {
            public ColorTheme Theme;

            public Color Color;

            public Color DisabledColor;
        }

        [System.Serializable]
        private struct CuisineThemeReference
        {
            public Cuisine Cuisine;

            public ColorTheme Theme;
        }

        [System.Serializable]
        public struct TodoListTabReference
        {
            public ColorTheme Color;
        }
    }
}
