/*
 * Shows the live-event button and plays the animation of an event item flying into it.
 * OnWindowInitialized wires the button click to open the live event and registers this object with
 * the service's LiveEvent, which can then call ObtainItem. Each OnWindowShow shows the button only
 * while an event is active, binds the event timer display, and hides the button when that timer
 * completes.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserInterface;
using DG.Tweening;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Timers;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.UIKit;
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class LiveEventGUI : MonoBehaviour, IOnWindowShow, IOnWindowInitialized
{
    [SerializeField] private RawImage eventImage;
    [SerializeField] private PersistentTimerGUI eventTimer;
    [SerializeField] private Transform eventItem;
    [SerializeField] private Text itemAmount;
    [SerializeField] private RawImage itemImage;

    /// <summary>
    /// Static, so all instances share the one service lookup.
    /// </summary>
    private static readonly ServiceReference<SpilService> spilService = new ServiceReference<SpilService>();

    private Button eventButton;

    public void OnWindowInitialized(Window window)
    {
        eventButton = GetComponent<Button>();
        eventButton.onClick.AddListener(OnClickEvent);

        spilService.Reference.LiveEvent.SetLiveEventGUI(this);
    }

    public void ObtainItem(MinigameID minigameId, int amount)
    {
        itemAmount.text = string.Format("+{0}", amount);
        // The item starts at the phone's position and travels through the enter waypoints to this
        // button's parent.
        eventItem.position = SingletonBehaviour<PhoneGUI>.Instance.transform.position;

        Vector3[] enterWaypoints = new Vector3[3]
        {
            SingletonBehaviour<PhoneGUI>.Instance.transform.position,
            base.transform.parent.position + new Vector3(-30f, 10f, 0f),
            base.transform.parent.position
        };
        Vector3[] exitWaypoints = new Vector3[3]
        {
            base.transform.parent.position,
            base.transform.parent.position + new Vector3(50f, -10f, 0f),
            eventImage.transform.position
        };

        // Timeline: the item scales to 0 instantly, then grows for 0.5 s alongside a 0.7 s curved
        // path to the parent. It pulses to 1.2 and back between 0.7 s and 1.1 s, then shrinks for
        // 0.7 s while moving to the event image, ending at 1.8 s.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(eventItem.DOScale(0f, 0f));
        sequence.Append(eventItem.DOScale(1f, 0.5f).SetEase(Ease.OutCubic));
        sequence.Join(eventItem.DOPath(enterWaypoints, 0.7f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.OutCubic));
        sequence.Append(eventItem.DOScale(1.2f, 0.2f));
        sequence.Append(eventItem.DOScale(1f, 0.2f));
        sequence.Append(eventItem.DOScale(0f, 0.7f).SetEase(Ease.InExpo));
        sequence.Join(eventItem.DOPath(exitWaypoints, 0.7f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCubic));

        if (minigameId != null)
        {
            Debug.LogError(string.Format("{0}{1}", minigameId.DisplayName, amount));
        }
        else
        {
            Debug.LogError("Obtain " + amount);
        }
    }

    private void OnClickEvent()
    {
        spilService.Reference.LiveEvent.OpenLiveEvent();
    }

    public void OnWindowShow()
    {
        if (spilService.Reference.LiveEvent.IsEventActive)
        {
            gameObject.SetActive(true);

            // Without an item image, the previous texture stays.
            if (spilService.Reference.LiveEvent.EventItemImage != null)
            {
                itemImage.texture = spilService.Reference.LiveEvent.EventItemImage;
            }

            eventTimer.SetPersistentTimer(spilService.Reference.LiveEvent.EventTimer);
            spilService.Reference.LiveEvent.EventTimer.OnCompletedEvent += HideLiveEvent;
            return;
        }

        gameObject.SetActive(false);
    }

    private void HideLiveEvent(PersistentTimer timer)
    {
        // Unsubscribes so the handler runs once per subscription.
        spilService.Reference.LiveEvent.EventTimer.OnCompletedEvent -= HideLiveEvent;
        gameObject.SetActive(false);
    }
}
