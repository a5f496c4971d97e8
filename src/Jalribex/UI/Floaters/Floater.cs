using DG.Tweening;
using Pelsara.Pooling;
using UnityEngine;

namespace Pelsara.Jalribex.UI.Floaters
{
  /// <summary>
  /// A pooled feedback text that appears at a screen position, rises and goes back to the pool.
  /// The IFloaterEffect components on it are told when it is set up and when it appears.
  /// </summary>
  public class Floater : MonoBehaviour
  {
    [SerializeField]
    private float duration = 1f;

    [SerializeField]
    private float rise = 100f;

    private FloaterType type;

    public FloaterType Type { get { return type; } }

    public float Duration { get { return duration; } }

    public Tween Show(FloaterType floaterType, Vector3 position)
    {
      type = floaterType;
      transform.position = position;
      transform.localScale = Vector3.one;
      gameObject.SetActive(true);

      IFloaterEffect[] effects = GetComponentsInChildren<IFloaterEffect>(true);
      foreach (IFloaterEffect effect in effects)
      {
        effect.OnInitFloater(this);
      }
      foreach (IFloaterEffect effect in effects)
      {
        effect.OnShowFloater();
      }

      return transform.DOMove(position + Vector3.up * rise, duration)
                      .SetEase(Ease.OutCubic)
                      .OnComplete(() => SimplePool.Despawn(gameObject));
    }
  }
}
