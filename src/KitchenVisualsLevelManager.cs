/*
 * Chooses between a kitchen's base and upgraded visuals. Once LocalPlayer and CameraController are
 * ready, an unlocked upgraded visual hides the base level, and a locked one locks the upgraded
 * level. It also listens for KitchenVisuals.OnShown, so showing the upgraded visual later hides
 * the base level too.
 */
using Pelsara.Jalribex.Camera;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.PlayerData;
using UnityEngine;

[DependsOn(typeof(LocalPlayer))]
[DependsOn(typeof(CameraController))]
public class KitchenVisualsLevelManager : MonoBehaviour
{
    [SerializeField]
    private KitchenVisualItem baseLevel;
    [SerializeField]
    private KitchenVisualItem upgradedLevel;

    private void Start()
    {
        // The handler is subscribed before waiting on dependencies and removed in OnDestroy, so it
        // does not outlive this object.
        Pelsara.Jalribex.Events.KitchenVisuals.OnShown += CheckLevels;
        this.WaitForDependencies(Initialize);
    }

    private void OnDestroy()
    {
        Pelsara.Jalribex.Events.KitchenVisuals.OnShown -= CheckLevels;
    }

    private void Initialize()
    {
        // LocationID is cast to KitchenVisual. The unlocked case reuses CheckLevels, whose
        // comparison always matches here.
        if(!(upgradedLevel.LocationID as Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals.KitchenVisual).IsLocked)
        {
            CheckLevels((upgradedLevel.LocationID as Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals.KitchenVisual));
        }
        else
        {
            upgradedLevel.Lock();
        }
    }

    private void CheckLevels(Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals.KitchenVisual kitchenVisual)
    {
        // The comparison is by reference, so showing any other visual leaves both levels
        // untouched.
        if (upgradedLevel.LocationID == kitchenVisual)
        {
            baseLevel.SetHidden();
        }
    }

}
