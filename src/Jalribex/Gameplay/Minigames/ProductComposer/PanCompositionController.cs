/*
 * Spawns a pooled pan prefab under this controller, gives its liquid container the configured
 * material, clears it and can fill it to a starting fraction. The pan goes back to the pool on
 * despawn. Added volume, material blends and alternate positions all go to the spawned pan, so
 * these calls expect OnSpawn to have run first. The loop-audio methods start and stop the progress
 * sound separately from spawning.
 */
using DG.Tweening;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Gameplay.Minigames.Visuals;
using Pelsara.Framework.Attributes;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public class PanCompositionController : ProductCompositionController
    {
        [SerializeField]
        private GameObject panPrefab;

        [SerializeField]
        private Material liquidMaterial;

        [SerializeField]
        private bool useStartingLiquid;

        [SerializeField, HideIf(nameof(useStartingLiquid), false)]
        private float startLiquidFraction = 1.0f;

        [SerializeField]
        private AudioItemReference progressLoopAudio;

        private GameObject panPrefabInstance;

        private PanVisuals panVisuals;

        private LiquidContainerController liquidContainerController;

        public PanVisuals PanVisuals => panVisuals;

        public override void OnSpawn()
        {
            base.OnSpawn();

            panPrefabInstance = SimplePool.Spawn(panPrefab, transform);
            panPrefabInstance.transform.ResetLocal();

            liquidContainerController = panPrefabInstance.GetComponent<LiquidContainerController>();
            liquidContainerController.LiquidMaterial = liquidMaterial;
            // Contents are cleared before any starting fill because the pan comes from a pool and
            // may hold liquid from an earlier use.
            liquidContainerController.ResetContents();

            panVisuals = panPrefabInstance.GetComponent<PanVisuals>();

            // With the default fraction of 1.0 and useStartingLiquid set, the pan starts full.
            // With useStartingLiquid unset, it starts empty after the reset above.
            if (useStartingLiquid)
            {
                liquidContainerController.SetLiquidAtFraction(startLiquidFraction);
            }
        }

        public override void OnDespawn()
        {
            base.OnDespawn();

            // The null check and the reset to null keep a second OnDespawn, or one without a
            // spawn, from returning the same instance to the pool twice.
            if (panPrefabInstance != null)
            {
                SimplePool.Despawn(panPrefabInstance);
                panPrefabInstance = null;

            }
        }


        public override void AddVolume(Volume volume)
        {
            // Called before OnSpawn, the volume is dropped with a warning instead of throwing.
            if (liquidContainerController == null)
            {
                Debug.LogWarning("No liquidContainerController available");
                return;
            }

            liquidContainerController.AddVolume(volume);
        }

        public override void BlendMaterialProperty(string propertyName, float startValue, float endValue, float duration)
        {
            // Unlike AddVolume, this has no null check, so it relies on OnSpawn having set the
            // container.
            liquidContainerController.BlendMaterialProperty(propertyName, startValue, endValue, duration);
        }


        protected override AlternatePositions GetAlternatePositions()
        {
            return panPrefabInstance.GetComponent<AlternatePositions>();
        }


        public void PlayLoopAudio()
        {
            progressLoopAudio.Play(0f);
        }

        public void StopLoopAudio()
        {
            progressLoopAudio.StopLast();
        }
    }
}
