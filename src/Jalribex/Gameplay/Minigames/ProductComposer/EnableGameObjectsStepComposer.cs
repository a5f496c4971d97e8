/*
 * Plays a step by activating a list of GameObjects one after another, with a fixed wait between
 * them. Each activated object's IOnStepActivated children receive the controller. Reset turns all
 * of them off again, so the sequence can be replayed.
 */
namespace Pelsara.Jalribex.Gameplay.Minigames.ProductComposer
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class EnableGameObjectsStepComposer : StepComposer
    {
        [SerializeField]
        private float timeBetweenGameObjects = 1;

        [SerializeField]
        private List<GameObject> gameObjects = new List<GameObject>();

        /// <summary>
        /// There is no wait after the last object, so the length is counted in gaps. For example, 4
        /// objects with 1 second between them last 3 seconds, and a single object lasts 0 seconds.
        /// </summary>
        protected override float GetDuration()
        {
            if (gameObjects.Count == 0)
            {
                return 0f;
            }

            return (gameObjects.Count - 1) * timeBetweenGameObjects;
        }
       
        public override void Reset(bool ignoreAlternateLeftRight)
        {
            base.Reset(ignoreAlternateLeftRight);

            DeactivateAll();
        }

        private void DeactivateAll()
        {
            for (int i = 0; i < gameObjects.Count; i++)
            {
                gameObjects[i].SetActive(false);
            }
        }

        protected override IEnumerator ExecuteStepEnumerator()
        {
            for (int i = 0; i < gameObjects.Count; i++)
            {
                var gameObjectI = gameObjects[i];

                gameObjectI.SetActive(true);

                // The true argument also finds components on inactive children, so nested objects
                // that are still off are notified too.
                var onStepActivatedList = gameObjectI.GetComponentsInChildren<IOnStepActivated>(true);
                foreach (var onStepActivated in onStepActivatedList)
                {
                    onStepActivated.OnStepActivated(ProductCompositionController);
                }

                // The wait is skipped after the last object, which keeps the real run time equal
                // to GetDuration.
                if (i != gameObjects.Count - 1)
                {
                    yield return new WaitForSeconds(timeBetweenGameObjects);
                }
            }
        }

        public override bool IsValid()
        {
            for (int i = 0; i < gameObjects.Count; i++)
            {
                // Unity's overloaded == also treats destroyed objects as null, so destroyed
                // entries fail here too.
                if(gameObjects[i] == null)
                {
                    return false;
                }
            } 

            return true;
        }
    }
}
