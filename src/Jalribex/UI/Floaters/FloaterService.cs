using System;
using System.Collections;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Floaters
{
  /// <summary>
  /// Shows the minigames' feedback floaters on the UI: one per action's performance, over the
  /// point where it happened or at the centre, and the finished floater at the end of a minigame.
  /// </summary>
  public class FloaterService : AutoRegisterService<FloaterService>
  {
    [Serializable]
    public struct FloaterPrefab
    {
      public FloaterType Type;
      public Floater Prefab;
    }

    [SerializeField]
    private FloaterPrefab[] floaterPrefabs = new FloaterPrefab[0];

    [SerializeField]
    private Floater finishedFloater;

    [SerializeField]
    private RectTransform container;

    [SerializeField]
    private UnityEngine.Camera worldCamera;

    public void ShowPerformanceFloater(PlayerPerformance performance, Vector3 worldPosition)
    {
      UnityEngine.Camera camera = worldCamera != null ? worldCamera : UnityEngine.Camera.main;
      Vector3 screenPosition = camera != null ? camera.WorldToScreenPoint(worldPosition) : worldPosition;
      AddFloater(performance.GetFloaterType(), new Vector3(screenPosition.x, screenPosition.y, 0f));
    }

    public Tween AddFloaterCenter(FloaterType floaterType)
    {
      return AddFloater(floaterType, container.position);
    }

    public Tween AddFloater(FloaterType floaterType, Vector3 screenPosition)
    {
      foreach (FloaterPrefab floaterPrefab in floaterPrefabs)
      {
        if (floaterPrefab.Type == floaterType)
        {
          return Spawn(floaterPrefab.Prefab).Show(floaterType, screenPosition);
        }
      }
      return null;
    }

    /// <summary>
    /// Shows the finished floater at the centre and ends when it has gone.
    /// </summary>
    public IEnumerator ShowFinishedFloaterAndWait()
    {
      Tween tween = Spawn(finishedFloater).Show(null, container.position);
      yield return tween.WaitForCompletion();
    }

    private Floater Spawn(Floater prefab)
    {
      Floater floater = SimplePool.Spawn(prefab.gameObject).GetComponent<Floater>();
      floater.transform.SetParent(container, false);
      return floater;
    }
  }
}
