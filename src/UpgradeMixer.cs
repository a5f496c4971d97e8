/*
 * Applies a mixer upgrade level by pointing the mixer's sibling components at that level's object
 * references. The components are gathered in Awake, and AdditionalChanges copies every reference
 * of the chosen mixerUpgrades entry into them.
 */
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.Gameplay.Minigames.Mixing;
using Pelsara.Jalribex.Gameplay.Minigames.ProductComposer;
using UnityEngine;

public class UpgradeMixer : UpgradeEquipment
{
	[SerializeField]
	private MixerUpgradeComponents[] mixerUpgrades;

	private Mixer mixer;

	private LiquidContainerController liquidContainerController;

	private AlternatePositions alternatePositions;

	private EquipmentBowlController equipmentBowlController;

	private EquipmentSlot equipmentSlot;

	protected override void Awake()
	{
		mixer = GetComponent<Mixer>();
		liquidContainerController = GetComponent<LiquidContainerController>();
		alternatePositions = GetComponent<AlternatePositions>();
		equipmentBowlController = GetComponent<EquipmentBowlController>();
		equipmentSlot = GetComponent<EquipmentSlot>();

		// The components are fetched first so they are already set when base.Awake runs.
		base.Awake();
	}

	public override void CheckIfUpgradeAvailable()
	{
		CheckIfUpgradeAvailable(mixerUpgrades);
	}
	/// <summary>
	/// upgradeIndex must fall within mixerUpgrades. Every field of that entry replaces the current
	/// reference, so each entry needs all of its fields filled.
	/// </summary>
	protected override void AdditionalChanges(int upgradeIndex)
	{
		mixer.Contents = mixerUpgrades[upgradeIndex].content;

		liquidContainerController.ColliderPlane = mixerUpgrades[upgradeIndex].colliderPlane;
		liquidContainerController.LiquidContentRenderer = mixerUpgrades[upgradeIndex].liquidContentRenderer;
		// The collider plane, renderer and transform of the liquid are switched together so the
		// container controller works on one level's objects.
		liquidContainerController.LiquidContentTransform = mixerUpgrades[upgradeIndex].liquidContentTransform;


		alternatePositions.RightTransform = mixerUpgrades[upgradeIndex].rightTransform;
		alternatePositions.LeftTransform = mixerUpgrades[upgradeIndex].leftTransform;
		// Right and left are set through properties, while the default position goes through
		// SetDefaultTransform.
		alternatePositions.SetDefaultTransform(mixerUpgrades[upgradeIndex].defaultTransform);

		equipmentBowlController.BowlAnimator = mixerUpgrades[upgradeIndex].equipmentBowlAnimator;

		// The power button is swapped before SetPowerButtonCallback, so the callback is attached
		// to the new level's button.
		equipmentSlot.EquipmentPowerButton = mixerUpgrades[upgradeIndex].powerButton;
		equipmentSlot.SetPowerButtonCallback();
	}
}
