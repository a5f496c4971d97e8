/*
 * A fridge built on Equipment. It opens and closes through an animator bool with sounds, and it
 * holds a fixed array of trays with one dish each. Adding a dish uses the first available tray and
 * starts its change routine against a persistent timer. Restoring rebuilds a tray from saved timer
 * progress, and removing finds the tray holding the dish. UpgradeFridge repositions the trays'
 * placement targets for a chosen upgrade level.
 */
using System.Collections.Generic;
using DG.Tweening;
using Pelsara.Framework.Animations;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Timers;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Kitchen.Fridge
{
	public class Fridge : Equipment
	{
		[SerializeField]
		private TrayBase[] trays;

		[SerializeField]
		[AnimatorParameter(AnimatorControllerParameterType.Bool)]
		private string openParameter;
		[SerializeField]
		private AudioItemReference openAudio;
		[SerializeField]
		private AudioItemReference closeAudio;
		[SerializeField]
		private AudioItemReference addDishAudio;

		private bool isOpen;

		public bool IsOpen => isOpen;

		public void Open()
		{
			isOpen = true;
			animator.SetBool(openParameter, true);
			openAudio.Play(0f);
		}

		public void Close()
		{
			isOpen = false;
			animator.SetBool(openParameter, false);
			closeAudio.Play(0.4f);
		}

		public void HideTrayContents()
		{
			for(int i = 0; i < trays.Length; i++)
			{
				trays[i].HideContent();
			}
		}

		public void ShowTrayContents()
		{
			for(int i = 0; i < trays.Length; i++)
			{
				trays[i].ShowContent();
			}
		}

		public bool IsTrayAvailable
		{
			get
			{
				for(int i = 0; i < trays.Length; i++)
				{
					if(trays[i].IsAvailable)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Both this and IsTrayAvailable are true when some trays are taken and some are free.
		/// </summary>
		public bool AnyTrayOccupied
		{
			get
			{
				for(int i = 0; i < trays.Length; i++)
				{
					if(!trays[i].IsAvailable)
					{
						return true;
					}
				}
				return false;
			}
		}

		public override LocationID LocationID => EquipmentID.Refrigerator;

		public Tween AddDish(GameObject inputDish, GameObject outputDish, PersistentTimer timer)
		{
			// Fills the first available tray. Returns null when all are taken, so callers must
			// check before chaining. The add sound plays when the move tween completes.
			for(int i = 0; i < trays.Length; i++)
			{
				if(trays[i].IsAvailable)
				{
					trays[i].AddDish(inputDish, outputDish);
					Tween tween = trays[i].MoveDishOnTray();
					tween.OnComplete(() => addDishAudio.Play(0f));
					trays[i].StartChangeRoutine(timer, 0.75f);
					return tween;
				}
			}

			return null;
		}

		public void RestoreDish(GameObject inputDish, GameObject outputDish, PersistentTimer timer)
		{
			for(int i = 0; i < trays.Length; i++)
			{
				if(trays[i].IsAvailable)
				{
					// For example, progress 0.9 gives -0.15, so the tray starts finished with no
					// routine; progress 0.3 gives 0.45, so the routine restarts. If no tray is
					// available, nothing is restored.
					float time = 0.75f - timer.NormalizedTime;
					bool startFinished = time < 0;
					trays[i].RestoreDish(inputDish, outputDish, startFinished);
					if(!startFinished)
					{
						trays[i].StartChangeRoutine(timer, 0.75f);
					}
					return;
				}
			}
		}

		public Tween RemoveDish(GameObject dish, Transform targetTransform)
		{
			TrayBase tray = GetTrayWithDish(dish);
			if(tray != null)
			{
				// Null when no tray holds the dish.
				return tray.RemoveDish(targetTransform);
			}
			return null;
		}

		private TrayBase GetTrayWithDish(GameObject dish)
		{
			for(int i = 0; i < trays.Length; i++)
			{
				if(trays[i].HasDish(dish))
				{
					return trays[i];
				}
			}

			return null;
		}
	}
}

/// <summary>
/// Per upgrade level, the transforms the trays move to.
/// </summary>
[System.Serializable]
public class FridgeUpgradeComponents : UpgradeComponents
{
	public System.Collections.Generic.List<UnityEngine.Transform> trayTransformList;
}

public class UpgradeFridge : UpgradeEquipment
{
    [SerializeField]
    private List<TrayBase> trayList;
    [SerializeField]
    private FridgeUpgradeComponents[] fridgeUpgrades;

    public override void CheckIfUpgradeAvailable()
    {
        CheckIfUpgradeAvailable(fridgeUpgrades);
    }

    protected override void AdditionalChanges(int upgradeIndex)
    {
        for (int i = 0; i < trayList.Count; i++)
        {
            // Tray i takes transform i of the chosen upgrade, so each upgrade needs at least as
            // many transforms as trayList has trays.
            trayList[i].PlacementTarget = fridgeUpgrades[upgradeIndex].trayTransformList[i];
        }
    }
}
