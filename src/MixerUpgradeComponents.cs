/*
 * A serializable bundle of the scene references that one mixer upgrade level swaps into the
 * mixer's components. UpgradeMixer uses it.
 */
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using UnityEngine;
using Pelsara.Jalribex.Gameplay.Kitchen;

[System.Serializable]
public class MixerUpgradeComponents : UpgradeComponents
{
    public Transform content;
    public MeshCollider colliderPlane;
    public MeshRenderer liquidContentRenderer;    
    public Transform liquidContentTransform;
    
    public Transform rightTransform;
    public Transform leftTransform;
    public Transform defaultTransform;

    public Animator equipmentBowlAnimator;

    public PowerButton powerButton;
}
