/*
 * Places the single Sara model under locator points, optionally slides it in, and plays an
 * animation through the SaraAnimator sub-prefab. Awake hides the model. ShowSaraAtLocation shows
 * it, parents it to the location's transform, and either tweens it from one unit left or right to
 * the point or places it there at once, then calls the callback. currentLocationID stores the last
 * location, so showing Sara at the same place again skips the slide until ClearLocationCache
 * resets it.
 */
using System;
using DG.Tweening;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.Locations.Characters.Sara;
using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Characters
{
    public class SaraService : MonoBehaviour
    {
        #region Serialized
        [SerializeField]
        private SaraAnimatorSubPrefab saraAnimatorSubPrefab;
        #endregion

        private ServiceReference<LocatorService> locatorService;
        private SaraLocationID currentLocationID;

        private GameObject SaraModel
        {
            get
            {
                return this.saraAnimatorSubPrefab.Instance.gameObject;
            }
        }

        private Transform SarasMouth
        {
            get
            {
                return this.saraAnimatorSubPrefab.Instance.MouthTransform;
            }
        }

        private void Awake()
        {
            this.SaraModel.SetActive(false);
        }

        public void ShowSaraAtLocation(SaraLocationID locationID, bool animated, bool moveInFromLeft, SaraAnimationType animation, System.Action completedCallback)
        {
            this.SaraModel.SetActive(true);
            
            Transform point = this.locatorService.Reference.GetLocation(locationID);
            // Passing false keeps local values, so the local position set below is relative to the
            // location point.
            this.SaraModel.transform.SetParent(point, false);

            Vector3 startPos;
            if (moveInFromLeft)
            {
                startPos = new Vector3(-1, 0, 0);
            }
            else
            {
                startPos = new Vector3(1, 0, 0);
            }

            // Showing Sara again at her current location places her without sliding.
            if (animated && locationID == this.currentLocationID)
            {
                animated = false;
            }

            if (animated)
            {
                this.SaraModel.transform.localPosition = startPos;
                this.PlayAnimation(animation);
                // The move takes one second with an OutCirc ease, and the callback runs only when
                // the tween completes. In the other branch it runs right away.
                this.SaraModel.transform.DOLocalMove(Vector3.zero, 1.0f).SetEase(Ease.OutCirc).OnComplete(delegate() 
                {
                    completedCallback.Dispatch();
                });
            }
            else
            {
                this.SaraModel.transform.localPosition = Vector3.zero;
                this.PlayAnimation(animation);
                completedCallback.Dispatch();
            }
            this.currentLocationID = locationID;
        }

        public void PlayAnimation(SaraAnimationType animation)
        {
            this.saraAnimatorSubPrefab.Instance.ShowAnimation(animation);
        }

        public Vector3 GetMouthWorldPosition()
        {
            return this.SarasMouth.position;
        }

        public void HideSara()
        {
            this.SaraModel.SetActive(false);
        }

        /// <summary>
        /// After this, the next ShowSaraAtLocation always slides, even to the same location.
        /// </summary>
        public void ClearLocationCache()
        {
            this.currentLocationID = null;
        }
    }
}
