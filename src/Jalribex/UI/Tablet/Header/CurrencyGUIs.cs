/*
 * Runs the header's currency area. It sends the add-more button to the shop and enables that
 * button only when the focused tablet window allows it and the tutorial has been played. It also
 * plays a coin-burst animation toward the soft or hard currency icon. A burst starts when a
 * currency rises while this object is enabled, or when a Start…Animation method forces one, but
 * only after SetTransmitter has supplied a source transform. Each burst spawns pooled splash
 * particles at the transmitter and six pooled icons that fly to the target icon, fade out and
 * despawn after their particle lifetime.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Framework.SubPrefab;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.General;
using Pelsara.Pooling;
using System.Collections;

namespace Pelsara.Jalribex.UI.Tablet.Header
{
    public class CurrenciesGUI : MonoBehaviour
    {
        [SerializeField]
        CurrencyGUI softCurrencyGUI;
        [SerializeField]
        Transform softCurrencyIcon;
        [SerializeField]
        GameObject softCurrencyPrefab;

        [SerializeField]
        CurrencyGUI hardCurrencyGUI;
        [SerializeField]
        Transform hardCurrencyIcon;
        [SerializeField]
        GameObject hardCurrencyPrefab;

        [SerializeField]
        GameObject initialSplashParticles;

        [SerializeField]
        Button addMoreButton;

        /// <summary>
        /// Both fields are static, so the transmitter set by SetTransmitter is shared by every
        /// CurrenciesGUI instance.
        /// </summary>
        static ServiceReference<IWindowService> windowService;
        static Transform transmitter;

        public CurrencyGUI SoftCurrencyGUI
        {
            get
            {
                return softCurrencyGUI;
            }
        }

        public CurrencyGUI HardCurrencyGUI
        {
            get
            {
                return hardCurrencyGUI;
            }
        }

        void Awake()
        {
            addMoreButton.onClick.AddListener(OnClickAddMore);
        }

        /// <summary>
        /// Subscriptions live only while the object is enabled and are removed in OnDisable. If
        /// LocalPlayer or a currency is null at enable time, that currency's changes start no
        /// bursts until the next enable.
        /// </summary>
        void OnEnable()
        {
            if (LocalPlayer.Instance != null)
            {
                if (LocalPlayer.Instance.SoftCurrency != null)
                {
                    LocalPlayer.Instance.SoftCurrency.OnValueChangeEvent += OnSoftCurrencyChange;
                }

                if (LocalPlayer.Instance.HardCurrency != null)
                {
                    LocalPlayer.Instance.HardCurrency.OnValueChangeEvent += OnHardCurrencyChange;
                }
            }
        }

        void OnDestroy()
        {
            addMoreButton.onClick.RemoveAllListeners();
        }

        void OnDisable()
        {
            if (LocalPlayer.Instance != null)
            {
                if(LocalPlayer.Instance.SoftCurrency != null)
                {
                    LocalPlayer.Instance.SoftCurrency.OnValueChangeEvent -= OnSoftCurrencyChange;
                }

                if(LocalPlayer.Instance.HardCurrency != null)
                {
                    LocalPlayer.Instance.HardCurrency.OnValueChangeEvent -= OnHardCurrencyChange;
                }
            }
        }

        void OnClickAddMore ()
        {
            Tablet.ShowShop();
        }


        /// <summary>
        /// This is checked every frame. When the focused window is not a TabletContentWindow,
        /// CanAddCurrency is not consulted and only the tutorial check applies.
        /// </summary>
        void Update ()
        {
            TabletContentWindow tabletWindow = windowService.Reference.FocussedWindow as TabletContentWindow;
            bool addEnabled = true;
            if (tabletWindow != null)
            {
              addEnabled = tabletWindow.CanAddCurrency;
            }

            addEnabled &= TutorialSystem.Instance.HasPlayedTutorial();

            addMoreButton.interactable = addEnabled;
        }

        public static void SetTransmitter(Transform transmitterTransform)
        {
            transmitter = transmitterTransform;
        }

        public void StartSoftCurrencyAnimation()
        {
           CurrencyMotionAnimation(0, softCurrencyIcon, softCurrencyPrefab, true);
        }

        public void StartHardCurrencyAnimation()
        {
           CurrencyMotionAnimation(0, hardCurrencyIcon, hardCurrencyPrefab, true);
        }

        void OnSoftCurrencyChange (int previousValue, int newValue, int change)
        {
           CurrencyMotionAnimation(change, softCurrencyIcon, softCurrencyPrefab);
        }

        void OnHardCurrencyChange (int previousValue, int newValue, int change)
        {
           CurrencyMotionAnimation(change, hardCurrencyIcon, hardCurrencyPrefab);
        }

        private void CurrencyMotionAnimation(int change,Transform typeCurrencyIcon, GameObject currencyPrefab,bool forceAnimation = false)
        {
            if (transmitter != null)
            {
                // A change of zero or below plays nothing unless the animation is forced.
                if (change > 0 || forceAnimation)
                {
                    var particlesInstance = SimplePool.Spawn(initialSplashParticles, transmitter.transform.position, Quaternion.identity);
                    var ParticleInstance = particlesInstance.GetComponent<ParticleSystem>();
                    // Emits 6 splash particles; the splash object goes back to the pool after one
                    // start lifetime.
                    ParticleInstance.Emit(6);
                    StartCoroutine(DespawnCoin(particlesInstance.transform, ParticleInstance.main.startLifetime.constant));
                    for (int i = 0; i < 6; i++)
                    {
                        // Each icon first sits at the transmitter's local origin at half its
                        // scale. StartReceiveCoinAnimation then reparents it to the target icon,
                        // keeping its world position, so the later local moves to 0 carry it onto
                        // the icon.
                        CurrenciesGUIparticles currencyIcon = SimplePool.Spawn(currencyPrefab, Vector3.zero, Quaternion.identity).GetComponent<CurrenciesGUIparticles>();
                        // Show is needed because a pooled icon can come back transparent, with
                        // emission off, from an earlier Hide.
                        currencyIcon.Show();
                        currencyIcon.CurrencyTransform.SetParent(transmitter);
                        currencyIcon.CurrencyTransform.localPosition = Vector2.zero;
                        currencyIcon.CurrencyTransform.localScale = transmitter.localScale * 0.5f;
                        StartReceiveCoinAnimation(currencyIcon, typeCurrencyIcon);
                    }
                }
            }
        }

        void StartReceiveCoinAnimation(CurrenciesGUIparticles currencyIcon, Transform typeCurrencyIcon)
        {
            currencyIcon.CurrencyTransform.SetParent(typeCurrencyIcon);
            // Each coin gets its own duration, from 1.35 to 1.65 seconds, so the six coins don't
            // move in lockstep.
            float animDurationTime = 1.5f * Random.Range(0.9f, 1.1f);
            // The spread scales with the target icon's size. For a 40 by 40 icon, x drifts by up
            // to ±80, and y first drops by between 6 and 60 units.
            float deltaX = typeCurrencyIcon.GetComponent<RectTransform>().sizeDelta.x * 2f;
            float deltaY = typeCurrencyIcon.GetComponent<RectTransform>().sizeDelta.y * 1.5f;
            currencyIcon.CurrencyTransform.DOScale(0.8f, animDurationTime);
            // X drifts sideways for 55% of the duration, then returns to 0 in 25%. Y dips for 25%,
            // then climbs to 0 in 55%. Both axes therefore reach the icon at about 80% of the
            // duration.
            currencyIcon.CurrencyTransform.DOLocalMoveX(currencyIcon.CurrencyTransform.localPosition.x + Random.Range(-deltaX, deltaX), animDurationTime * 0.55f).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                currencyIcon.CurrencyTransform.DOLocalMoveX(0, animDurationTime * 0.25f).SetEase(Ease.InSine);
            });
            currencyIcon.CurrencyTransform.DOLocalMoveY(currencyIcon.CurrencyTransform.localPosition.y + Random.Range(-deltaY * 0.1f, -deltaY), animDurationTime * 0.25f).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                currencyIcon.CurrencyTransform.DOLocalMoveY(0, animDurationTime * 0.55f).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    // Hide fades the icon and stops its emission, and the coin is despawned after
                    // its particle lifetime so the trail can fade out first.
                    StartCoroutine(DespawnCoin(currencyIcon.CurrencyTransform, currencyIcon.GetComponent<CurrenciesGUIparticles>().Hide()));
                });
            });
        }

        IEnumerator DespawnCoin(Transform currentCoin, float waitTime)
        {
            // waitTime is the particle start lifetime handed in by the caller.
            yield return new WaitForSeconds(waitTime);

            SimplePool.Despawn(currentCoin.gameObject);
        }
    }

    public class CurrenciesGUISubPrefab : SubPrefab<CurrenciesGUI> { }
}
