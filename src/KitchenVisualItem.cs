using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using UnityEngine;

/// <summary>
/// A kitchen decoration in the scene, reported at its kitchen visual's location. Locked, it is
/// not shown; unlocking shows it with its particle effect and tells the level managers it is shown;
/// a decoration replaced by its upgrade is hidden.
/// </summary>
public class KitchenVisualItem : LocationReporter<KitchenVisualItem>
{
	[SerializeField]
	private KitchenVisual kitchenVisual;

	[SerializeField]
	private GameObject visual;

	[SerializeField]
	private KitchenVisualParticles unlockParticles;

	private bool locked;

	public override LocationID LocationID
	{
		get { return kitchenVisual; }
	}

	protected override KitchenVisualItem Component
	{
		get { return this; }
	}

	public bool IsLocked
	{
		get { return locked; }
	}

	public bool IsShown
	{
		get { return visual.activeSelf; }
	}

	public void Lock()
	{
		locked = true;
		visual.SetActive(false);
	}

	public void Unlock()
	{
		locked = false;
		visual.SetActive(true);
		Pelsara.Jalribex.Events.KitchenVisuals.OnShown(kitchenVisual);
		if (unlockParticles != null)
		{
			Instantiate(unlockParticles, transform).StartParticleEffect();
		}
	}

	public void SetHidden()
	{
		visual.SetActive(false);
	}
}
