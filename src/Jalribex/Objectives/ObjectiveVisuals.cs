/*
 * Maps each ObjectiveType to a GUI texture for challenges and for achievements, and hands out one
 * PreloadedTexture wrapper per type, created on first request and cached. Both serialized texture
 * arrays are indexed by the enum's integer value. The wrapper arrays are not serialized and are
 * sized from the texture arrays on first use, so they start empty again after each load.
 */
using Pelsara.Framework.Attributes;
using Pelsara.Jalribex.Gameplay.Objectives;
using Pelsara.Jalribex.General;

namespace Pelsara.Jalribex.Objectives
{
  using UnityEngine;
  using Utils;

  [System.Serializable]
  [CreateAssetMenu]
  public class ObjectiveVisuals : SingletonScriptableObject<ObjectiveVisuals>
  {
    [SerializeField]
    [EnumAsIndex(typeof(ObjectiveType))]
    private Texture[] challengeGUITextures;

    [SerializeField]
    [EnumAsIndex(typeof(ObjectiveType))]
    private Texture[] achievementGUITextures;

    [System.NonSerialized]
    private PreloadedTexture[] challengePreloadedTextures;

    [System.NonSerialized]
    private PreloadedTexture[] achievementPreloadedTextures;

    public LoadableTexture GetChallengeTexture(ObjectiveType type)
    {
      // The cache array is sized to match the texture array, so any type whose integer value is at
      // or past that length throws IndexOutOfRangeException here or below.
      if (challengePreloadedTextures == null)
      {
        challengePreloadedTextures = new PreloadedTexture[challengeGUITextures.Length];
      }

      // Creates each wrapper at most once, so repeated calls for the same type return the same
      // instance.
      if (challengePreloadedTextures[(int)type] == null)
      {
        challengePreloadedTextures[(int)type] = new PreloadedTexture(challengeGUITextures[(int)type]);
      }

      return challengePreloadedTextures[(int)type];
    }

    /// <summary>
    /// Same lazy caching as GetChallengeTexture, but over the achievement textures and their own
    /// cache.
    /// </summary>
    public LoadableTexture GetAchievementTexture(ObjectiveType type)
    {
      if (achievementPreloadedTextures == null)
      {
        achievementPreloadedTextures = new PreloadedTexture[achievementGUITextures.Length];
      }

      if (achievementPreloadedTextures[(int)type] == null)
      {
        achievementPreloadedTextures[(int)type] = new PreloadedTexture(achievementGUITextures[(int)type]);
      }

      return achievementPreloadedTextures[(int)type];
    }
  }
}
