/*
 * Holds one dish on a tray as two objects, an input dish and the output it turns into, and swaps
 * between them as a timer runs. AddDish or RestoreDish fill both slots and place the output under
 * placementTarget. StartChangeRoutine then polls a PersistentTimer each frame; once the mapped
 * percentage reaches 1 it shows the output, marks the tray processed and destroys the input.
 * MoveDishOnTray and RemoveDish animate whichever dish is current with DOTween, and RemoveDish
 * empties both slots.
 */
using DG.Tweening;
using UnityEngine;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Timers;
using System.Collections;

namespace Pelsara.Jalribex.Gameplay.Kitchen
{
  public class TrayBase : MonoBehaviour
  {
    [SerializeField]
    protected Transform placementTarget;
    protected GameObject dishInputObject;
    protected GameObject dishOutputObject;
    protected Routine changeDishRoutine;
    protected bool isProcesssed;

    public Transform PlacementTarget
    {
      get { return placementTarget; }
      set { placementTarget = value; }
    }

    public bool IsProcesssed
    {
      get { return isProcesssed; }
    }

    public GameObject CurrentDishObject
    {
      get
      {
        // Once processed the input has been destroyed, so the output is the only dish left to
        // move.
        if (IsProcesssed) return dishOutputObject;
        return dishInputObject;
      }
    }

    public bool IsAvailable
    {
      get
      {
        // RemoveDish clears both slots when its tween starts, so the tray reads as free before the
        // dish has arrived.
        return dishInputObject == null && dishOutputObject == null;
      }
    }

    public bool HasDish(GameObject dishObject)
    {
      return dishInputObject == dishObject || dishOutputObject == dishObject;
    }

    /// <summary>
    /// Only the output is parented and hidden here; the input keeps its current parent until
    /// MoveDishOnTray moves it onto the tray.
    /// </summary>
    public void AddDish(GameObject dishInputObject, GameObject dishOutputObject)
    {
      isProcesssed = false;

      this.dishInputObject = dishInputObject;
      this.dishOutputObject = dishOutputObject;

      dishOutputObject.transform.SetParent(placementTarget, false);
      dishOutputObject.transform.ResetLocal();
      dishOutputObject.SetActive(false);
    }

    public void RestoreDish(GameObject dishInputObject, GameObject dishOutputObject, bool isProcessed)
    {
      // Places both dishes under placementTarget at once and shows only the one matching
      // isProcessed.
      this.isProcesssed = isProcessed;
      this.dishInputObject = dishInputObject;
      this.dishOutputObject = dishOutputObject;

      dishOutputObject.transform.SetParent(placementTarget, false);
      dishOutputObject.transform.ResetLocal();
      dishOutputObject.SetActive(isProcessed);

      dishInputObject.transform.SetParent(placementTarget, false);
      dishInputObject.transform.ResetLocal();
      dishInputObject.SetActive(!isProcessed);
    }

    public void StartChangeRoutine(PersistentTimer timer, float changeAtPercentage)
    {
      // Stopping the earlier routine keeps two enumerators from driving the same dishes.
      if (changeDishRoutine != null)
      {
        changeDishRoutine.Stop();
      }

      changeDishRoutine = Routine.Start(ChangeEnumerator(timer, changeAtPercentage));
    }

    private IEnumerator ChangeEnumerator(PersistentTimer timer, float changeAtPercentage)
    {
      PrepareDishForDisappear(dishInputObject);

      while (!timer.IsFinished)
      {
        // Rescales the timer so the swap spans only the part after changeAtPercentage, e.g.
        // changeAt 0.6 and normalized time 0.8 give (0.8 - 0.6) / 0.4 = 0.5.
        float processPercentage = timer.NormalizedTime - changeAtPercentage;
        processPercentage /= 1 - changeAtPercentage;
        processPercentage = Mathf.Clamp01(processPercentage);

        SetProcessPercentage(processPercentage);
        yield return null;
      }

      // Makes sure the swap to the output happens once the timer finishes, even if no frame's
      // percentage reached 1.
      SetProcessPercentage(1f);
    }

    public Tween MoveDishOnTray()
    {
      // SetParent keeps the world position here, so the tween slides the dish from where it was to
      // the target's origin.
      CurrentDishObject.transform.SetParent(placementTarget);

      return CurrentDishObject.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InOutCubic)
        .OnStart(() => AudioController.Play("game_put_object_in_object"));
    }

    public Tween RemoveDish(Transform destination)
    {
      return CurrentDishObject.transform.DOMove(destination, 1f).SetEase(Ease.InOutCubic).OnStart(() =>
      {
        AudioController.Play("game_put_object_in_object");
        CurrentDishObject.transform.SetParent(destination);

        dishInputObject = null;
        dishOutputObject = null;
      });
    }

    private void SetProcessPercentage(float percentage)
    {
      // Only the endpoints act; values strictly between 0 and 1 change nothing.
      if (percentage == 0)
      {
        dishOutputObject.SetActive(false);
      }
      if (percentage >= 1)
      {
        dishOutputObject.SetActive(true);

        var outputDishScale = dishOutputObject.transform.localScale;
        // percentage is at least 1 here, so this always gives full height 1.
        outputDishScale.y = Mathf.Clamp01(percentage * 2f);
        dishOutputObject.transform.localScale = outputDishScale;

        isProcesssed = true;

        dishInputObject.SetActive(false);
        Destroy(dishInputObject);
      }
    }

    private void PrepareDishForDisappear(GameObject dish)
    {
      // Pauses the input dish's particles and makes them scale with their parent objects.
      var particles = dish.GetComponentsInChildren<ParticleSystem>();
      for (int i = 0; i < particles.Length; i++)
      {
        particles[i].Pause();
        particles[i].scalingMode = ParticleSystemScalingMode.Hierarchy;
      }
    }

    public void HideContent()
    {
      placementTarget.gameObject.SetActive(false);
    }

    public void ShowContent()
    {
      placementTarget.gameObject.SetActive(true);
    }
  }
}
