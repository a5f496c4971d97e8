/*
 * Keeps a header label in step with either the player's hard or soft currency, chosen by
 * isHardCurrency. Once LocalPlayer is ready, it subscribes to that currency's change event. Each
 * change kills the running count tween, jumping it to its end, then counts the text up to the new
 * value. OnWindowShow sets the text directly, and setting UpdateCurrency to true recounts from the
 * number currently on screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.General;
namespace Pelsara.Jalribex.UI.Tablet.Header
{
    [DependsOn(typeof(LocalPlayer))]
    public class CurrencyGUI : MonoBehaviour, IOnWindowInitialized, IOnWindowShow
    {
        [SerializeField]
        bool isHardCurrency;
        [SerializeField]
        Text text;

        Tweener tweener;
        
        /// <summary>
        /// While this is false, change events and reloads only finish the old tween and leave the
        /// label as it is.
        /// </summary>
        bool updateCurrency = true;


        public bool UpdateCurrency
        {
            set
            {
                updateCurrency = value;

                if (updateCurrency == true)
                {
                    ReloadValues(true);
                }
            }
        }

        public void OnWindowInitialized(Window window)
        {
            // Initialize dereferences LocalPlayer.Instance, so it is deferred through
            // WaitForDependencies instead of being called here.
            this.WaitForDependencies(Initialize);

        }

        public void OnWindowShow()
        {
            if (LocalPlayer.Instance == null)
            {
                return;
            }
            if (updateCurrency == true)
            {
                if (isHardCurrency)
                {
                    text.text = LocalPlayer.Instance.HardCurrency.Value.ToString();
                }
                else
                {
                    // This path formats the currency's Value.
                    text.text = LocalPlayer.Instance.SoftCurrency.Value.ToString();
                }
            }
        }

        void Initialize ()
        {
            if (isHardCurrency)
            {
                LocalPlayer.Instance.HardCurrency.OnValueChangeEvent += OnCurrencyChange;
            }
            else
            {
                LocalPlayer.Instance.SoftCurrency.OnValueChangeEvent += OnCurrencyChange;
            }
        }

        void OnDestroy ()
        {
            if (isHardCurrency)
            {
                if(LocalPlayer.Instance.HardCurrency != null)
                {
                    LocalPlayer.Instance.HardCurrency.OnValueChangeEvent -= OnCurrencyChange;
                }
                
            }
            else
            {
                if(LocalPlayer.Instance.SoftCurrency != null)
                {
                    LocalPlayer.Instance.SoftCurrency.OnValueChangeEvent -= OnCurrencyChange;
                }
            }
        }

        void OnCurrencyChange (int previousValue, int newValue, int change)
        {
            if (tweener != null)
            {
                // Kill(true) completes the previous tween first, so the label lands on its old
                // target before a new count starts from it.
                tweener.Kill(true);
            }
            if (updateCurrency == true)
            {
                tweener = text.DONumber(newValue, GetAnimationTime(change)).SetEase(Ease.Linear);
            }
        }

        public void ReloadValues (bool animated)
        {
            if (tweener != null)
            {
                tweener.Kill(true);
            }
            if (updateCurrency == true)
            {
                int targetValue = !isHardCurrency ? LocalPlayer.Instance.SoftCurrency.Value : LocalPlayer.Instance.HardCurrency.Value;
                // The current label text is parsed as the starting point. For example, label 500
                // and target 1500 give 1000 × 0.001 = 1 second; unanimated reloads use a duration
                // of 0.
                float transitionTime = animated == false ? 0 : GetAnimationTime(targetValue - Convert.ToInt32(text.text));
                tweener = text.DONumber(targetValue, transitionTime).SetEase(Ease.Linear);
            }
        }

        float GetAnimationTime (float delta)
        {
            // One second per thousand units of change, capped at two seconds; a change of 3000
            // gives 2.
            return Mathf.Min(2, delta * 0.001f);
        }
    }
}
