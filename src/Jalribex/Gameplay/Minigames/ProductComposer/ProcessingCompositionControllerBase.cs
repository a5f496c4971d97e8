/*
 * Base for composition controllers that build a product inside kitchen equipment. Subclasses
 * supply the equipment and its location ID, and the base caches the equipment on first access. On
 * spawn, the equipment receives the processed material. Contents, added volume, parent transform
 * and alternate positions are all redirected to it. The intro shows the equipment if hidden and
 * opens its lid between half-second pauses; the end closes the lid.
 */
using System.Collections;
using Pelsara.Jalribex.Gameplay.Kitchen;
using Pelsara.Jalribex.Gameplay.Locations;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    public abstract class ProcessingCompositionControllerBase : ProductCompositionController
    {
        [SerializeField]
        private Material processedMaterial;

        private ProcessorBase equipment;

        protected abstract ProcessorBase GetEquipment();
        public abstract override LocationID GetEquipmentLocationID();

        public ProcessorBase Equipment
        {
            get
            {
                // If GetEquipment returns null, nothing is cached and the lookup runs again on the
                // next access.
                if (equipment == null)
                {
                    equipment = GetEquipment();
                }
                return equipment;
            }
        }

        public override void OnSpawn()
        {
            base.OnSpawn();

            Equipment.SetProcesssedMaterial(processedMaterial);
        }


        public override Transform GetTransformToParentTo()
        {
            return Equipment.transform;
        }


        public override IEnumerator IntroEnumerator()
        {
            yield return base.IntroEnumerator();

            // activeSelf checks only this object's own flag, so Show is skipped whenever the
            // object itself is active, even if a parent is inactive.
            if (!Equipment.gameObject.activeSelf)
            {
                Equipment.Show();
            }

            // Together the two pauses add one second to the intro beyond the base intro and the
            // lid opening.
            yield return new WaitForSeconds(0.5f);

            yield return Equipment.OpenLidEnumerator();

            yield return new WaitForSeconds(0.5f);
        }

        public override IEnumerator EndEnumerator()
        {
            yield return Equipment.CloseLidEnumerator();
        }


        public override void AddVolume(Volume volume)
        {
            Equipment.AddVolume(volume);
        }

        protected override void SetParentOfContent(GameObject contentObject)
        {
            // Content objects become part of the equipment's contents instead of being parented
            // under this controller.
            Equipment.AddToContents(contentObject);
        }

        protected override AlternatePositions GetAlternatePositions()
        {
            return Equipment.GetComponent<AlternatePositions>();
        }
    }
}
