using UnityEngine;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Backend;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Pelsara.Jalribex.UI;
using Pelsara.Jalribex.UI.Environment;
using Pelsara.Jalribex.Gameplay.Utensils;
using Pelsara.Jalribex.Gameplay.Locations.Buttons;

/// <summary>
/// One upgrade level: the object to show and the animators and indicator that replace the current
/// ones once it is owned.
/// </summary>
[System.Serializable]
public class UpgradeComponents
{
  public GameObject item;
  public BuyableUtensil requirermentUpgrade;
  public Animator equipmentAnimator;
  public Transform indicator;
  public Animator highlightAnimator;
}

/// <summary>
/// This component is meant for the item to upgrade itself in equipment 
/// and location in case needed for the game graphics
/// </summary>
[DependsOn(typeof(LocalPlayer))]
public class UpgradeEquipment : MonoBehaviour
{
  [SerializeField] private GameObject currentItem; // reference to the active item (the item which is not upgraded yet if any)

  [SerializeField]
  private bool isThereAdditionalChanges; // some equipments has additional places to change when upgrading

  // references to the above and below components
  private Pelsara.Jalribex.Gameplay.Kitchen.Equipment itemEquipment;
  private MinigameEnvironmentButton minigameButton;

  /// <summary>
  /// The check waits for LocalPlayer, since ownership is read from player data.
  /// </summary>
  protected virtual void Awake()
  {
    itemEquipment = GetComponent<Pelsara.Jalribex.Gameplay.Kitchen.Equipment>();
    minigameButton = GetComponent<MinigameEnvironmentButton>();

    this.WaitForDependencies(CheckIfUpgradeAvailable);
  }

  /// <summary>
  /// Empty here; subclasses pass their own upgrade list to the overload below.
  /// </summary>
  public virtual void CheckIfUpgradeAvailable()
  {
  }

  protected void CheckIfUpgradeAvailable(UpgradeComponents[] upgradeElements)
  {
    if (upgradeElements != null)
    {
      // Walks from the first element up and swaps for every owned upgrade, so the highest owned
      // index is applied last.
      for (int i = 0; i < upgradeElements.Length; i++)
      {

        if (upgradeElements[i].requirermentUpgrade.IsOwned)
          SwapEquipments(upgradeElements, i);

        else
          upgradeElements[i].requirermentUpgrade.SetOnObtainCallback(CheckIfUpgradeAvailable);
      }
    }
  }

  protected void SwapEquipments(UpgradeComponents[] upgradeElements, int index)
  {
    itemEquipment.EquipmentAnimator = upgradeElements[index].equipmentAnimator;

    minigameButton.IndicatorPosition = upgradeElements[index].indicator;
    minigameButton.HighLightAnimator = upgradeElements[index].highlightAnimator;

    // Hides the currently active item (base or earlier upgrade) and shows the new one.
    currentItem.SetActive(false);
    upgradeElements[index].item.SetActive(true);
    currentItem = upgradeElements[index].item;

    (minigameButton.LocationID as EnvironmentButtonID).ResetGUITexture();

    if (isThereAdditionalChanges)
    {
      AdditionalChanges(index);
    }
  }

  protected virtual void AdditionalChanges(int upgradeIndex)
  {

  }
}
