/*
 * Drives one flying currency icon. Show makes the image fully opaque and turns particle emission
 * on. Hide makes it transparent, stops emission and returns the particles' constant start
 * lifetime, so a caller can wait that long before despawning the object, as CurrenciesGUI does.
 */
using UnityEngine;
using Pelsara.Framework.UserInterface;
using Pelsara.Jalribex.General;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine.UI;
using DG.Tweening;
using Pelsara.Pooling;

public class CurrenciesGUIparticles : MonoBehaviour
{
    [SerializeField]
    ParticleSystem particles;

    [SerializeField]
    Image currencyImage;

    public Image CurrencyImage
    {
        get
        {
            return currencyImage;
        }
    }

    Transform currencyTransform;

    public Transform CurrencyTransform
    {
        get
        {
            if(currencyTransform == null)
            {
                // The Transform is cached on first access, and later reads return the cached
                // reference.
                currencyTransform = transform;
            }
            return currencyTransform;
        }
    }

    public delegate void particlesDissappeared();

    particlesDissappeared finishedParticles;

    public void Show()
    {
        currencyImage.color = new Color(currencyImage.color.r, currencyImage.color.g, currencyImage.color.b,1);
        var emission = particles.emission;
        emission.enabled = true;
    }

    public float Hide()
    {
        currencyImage.color = new Color(currencyImage.color.r, currencyImage.color.g, currencyImage.color.b, 0);
        var emission = particles.emission;
        var main = particles.main;
        emission.enabled = false;
        // Particles already emitted keep living after emission stops, so this lifetime is how long
        // the trail takes to fade out.
        return main.startLifetime.constant;
    }
}
