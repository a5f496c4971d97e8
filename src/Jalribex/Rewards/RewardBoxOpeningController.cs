/*
 * Stages the animated opening of one RewardBox. Awake creates one hidden box model per visual and
 * collects the reward GUI panels; Initialize picks the model matching the box's visual and spawns
 * a hidden, zero-scaled pooled instance for each reward at the start of the flying path. Show
 * flies a reward to the path's end, lets its panel play, then scales the reward out and returns it
 * to the pool, while ShowAndKeep instead parks the reward and its panel in numbered slots counted
 * by rewardsCount. HideBoxEnumerator clears the instances and resets the panels, and everything
 * here relies on Initialize having set the box and model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Pelsara.Framework.Attributes;
using Pelsara.Framework.Enums;
using Pelsara.Pooling;
using Pelsara.Jalribex.Audio;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Gameplay.Locations.KitchenVisuals;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Jalribex.PlayerData.IngredientBags;
using Pelsara.Jalribex.PlayerData.Locking;
using Pelsara.Jalribex.TableVisuals;
using Pelsara.Jalribex.UI.Rewards;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Jalribex.Rewards
{
    public class RewardBoxOpeningController : MonoBehaviour
    {
        /// <summary>
        /// Read by GetPrefab at fixed indices; recipe, table decoration and kitchen decoration
        /// rewards take their prefabs from their own data instead.
        /// </summary>
        [SerializeField, EnumAsIndex(typeof(Reward.Type))] private GameObject[] rewardPrefabs;
        /// <summary>
        /// Three entries, Level1 to Level3, picked by bag quality in GetPrefab.
        /// </summary>
        [SerializeField] GameObject[] ingredientBagsPrefabs;
        
        [SerializeField, FormerlySerializedAs("rewardBoxParenTransform")] Transform rewardBoxParentTransform;
        [SerializeField] private ParticleSystem boxParticleSystem;

        [SerializeField] UnityEngine.Camera camera;
        [SerializeField] UnityEngine.Camera dinnerPartyCamera;

        /// <summary>
        /// Element 0 is where reward instances spawn; the last element's world position plus the
        /// reward's offset is where FocusRewardInstance flies them.
        /// </summary>
        [SerializeField] Transform[] flyingPath;

        /// <summary>
        /// Slot targets for kept rewards and their panels, both indexed by rewardsCount.
        /// </summary>
        [SerializeField] private Transform[] flyingRewardsPositions;
        [SerializeField] private Transform[] flyingDisplayPositions;

        [SerializeField] GameObject godRayGameObject;
        [SerializeField] GameObject backdropGameObject;
        [SerializeField] Canvas canvas;

        [SerializeField] private AudioItemReference appearAudio;
        [SerializeField] private AudioItemReference disappearAudio;
        
        private RewardGUIBase[] rewardGUIs;

        private RewardBox rewardBox;
        private RewardBoxController boxController;

        /// <summary>
        /// One model per visual, created once in Awake and reused for every box.
        /// </summary>
        Dictionary<RewardBoxVisual,RewardBoxController> rewardVisualsToBoxControllers = new Dictionary<RewardBoxVisual,RewardBoxController>();

        /// <summary>
        /// True until the current box shows its first reward; only later rewards make the box
        /// shake.
        /// </summary>
        private bool isFirst;
        /// <summary>
        /// Set by SetBackground and applied when the box opens.
        /// </summary>
        private bool raysEnabled;
        /// <summary>
        /// Number of rewards parked by ShowAndKeep; Initialize and Clear reset it to 0.
        /// </summary>
        private int rewardsCount;

        public UnityEngine.Camera Camera => camera;
        public UnityEngine.Camera DinnerPartyCamera => dinnerPartyCamera;
        private Transform SpawnLocation => flyingPath[0];

        /// <summary>
        /// Panels are gathered including inactive ones, then restarted and activated so
        /// GetProgressDisplayForReward can pick from all of them.
        /// </summary>
        private void Awake()
        {
            godRayGameObject.SetActive(false);
            
            SpawnRewardBoxes();

            rewardGUIs = GetComponentsInChildren<RewardGUIBase>(true);
            foreach (RewardGUIBase rewardGUI in rewardGUIs)
            {
                rewardGUI.Restart();
                rewardGUI.gameObject.SetActive(true);
            }
        }

        private void SpawnRewardBoxes()
        {
            foreach (RewardBoxVisual rewardVisual in Pelsara.Framework.Enums.Enum<RewardBoxVisual>.Values)
            {
                RewardBoxController boxController = Instantiate(rewardVisual.Prefab).GetComponent<RewardBoxController>();
                
                boxController.transform.SetParent(rewardBoxParentTransform);
                boxController.transform.ResetLocal();
                boxController.gameObject.SetActive(false);
                
                rewardVisualsToBoxControllers.Add(rewardVisual, boxController);
            }
        }

        /// <summary>
        /// Kills tweens and despawns each instance the rewards still hold; instances that
        /// HideRewardInstance already returned to the pool have a null reference and are skipped.
        /// It depends on Initialize having set rewardBox and boxController.
        /// </summary>
        public void Clear()
        {
            foreach (Reward reward in rewardBox.Rewards)
            {
                if(reward.Instance == null)
                    continue;
                
                DG.Tweening.DOTween.Kill(reward.Instance.transform);
                SimplePool.Despawn(reward.Instance);
            }

            boxController.Clear();

            rewardsCount = 0;
        }

        public void Initialize(RewardBox targetRewardBox)
        {
            rewardBox = targetRewardBox;
            
            SetupRewardBoxDisplay();

            foreach (Reward reward in rewardBox.Rewards)
            {
                // Each instance is parented at the spawn point with zero local rotation, position
                // and scale and is left inactive, so it stays invisible until FocusRewardInstance
                // activates and scales it.
                GameObject instance = SimplePool.Spawn(GetPrefab(reward), SpawnLocation);
                
                instance.transform.localEulerAngles = new Vector3(0,0,0);
                instance.transform.localPosition = new Vector3(0,0,0);
                instance.transform.localScale = new Vector3(0,0,0);
                instance.SetActive(false);

                reward.SetInstance(instance);
            }
            
            rewardsCount = 0;
        }

        /// <summary>
        /// Deactivates the previous model before switching, so only one box model is active at a
        /// time, and resets isFirst for the new box.
        /// </summary>
        private void SetupRewardBoxDisplay()
        {
            if(boxController != null)
                boxController.gameObject.SetActive(false);

            boxController = rewardVisualsToBoxControllers[rewardBox.Visuals];
            boxController.SetShow(false);
            boxController.gameObject.SetActive(true);

            isFirst = true;
        }

        /// <summary>
        /// True shows the backdrop, renders the canvas through the main camera and lets god rays
        /// appear on open; false uses the dinner party camera and keeps rays off.
        /// </summary>
        public void SetBackground(bool b)
        {
            raysEnabled = b;
            
            backdropGameObject.SetActive(b);
            canvas.worldCamera = b ? Camera : DinnerPartyCamera;
        }

        /// <summary>
        /// Currency, inventory slot, table seat and tips rewards use fixed slots of rewardPrefabs,
        /// bags use ingredientBagsPrefabs by quality with anything other than Level1 or Level2
        /// taking the third entry, and decoration and recipe rewards load their own prefab.
        /// </summary>
        public GameObject GetPrefab(Reward targetReward)
        {
            Reward.Type rewardType = targetReward.RewardType;

            switch (rewardType)
            {
                case Reward.Type.SoftCurrency:
                    return rewardPrefabs[1];
                case Reward.Type.HardCurrency:
                    return rewardPrefabs[2];
                case Reward.Type.KitchenDecoration:
                    KitchenDecorationReward kitchenDecorationReward = (KitchenDecorationReward) targetReward;
                    return kitchenDecorationReward.KitchenVisual.PresentationPrefab.Get();
                case Reward.Type.TableDecoration:
                    TableDecorationReward tableDecorationReward = (TableDecorationReward) targetReward;
                    return tableDecorationReward.TableItem.ResourcePrefabs[0].Get();
                case Reward.Type.Recipe:
                    RecipeReward recipeReward = (RecipeReward) targetReward;
                    return recipeReward.Recipe.ServedPrefab.Get();
                case Reward.Type.InventorySlot:
                    return rewardPrefabs[6];
                case Reward.Type.TableSeat:
                    return rewardPrefabs[7];
                case Reward.Type.Tips:
                    return rewardPrefabs[3];
                case Reward.Type.IngredientBag:
                    IngredientBagReward ingredientBagReward = (IngredientBagReward) targetReward;
                    if(ingredientBagReward.IngredientQualityType == IngredientQualityType.Level1)
                        return ingredientBagsPrefabs[0];
                    else if(ingredientBagReward.IngredientQualityType == IngredientQualityType.Level2)
                        return ingredientBagsPrefabs[1];
                    else
                        return ingredientBagsPrefabs[2];
                    
                // Any reward type without a case here throws, so every type shown in a box needs a
                // mapping.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Activates the instance, then scales it to reward.Scale and moves it to the path end plus
        /// its offset over 0.5 s with overshoot; after 0.5 s it bobs 0.05 units up and down every
        /// 0.7 s with no end. Only the move tween is returned, so callers wait 0.5 s while the bob
        /// keeps running until killed.
        /// </summary>
        private Tween FocusRewardInstance(Reward reward)
        {
            reward.Instance.SetActive(true);

            float targetScale = reward.Scale;
            Vector3 targetLocalPosition = flyingPath.LastOrDefault().position + reward.Offset;
            
            reward.Instance.transform.localEulerAngles = reward.Rotation;
            reward.Instance.transform.DOScale(targetScale, 0.5f).SetEase(Ease.OutBack);
            
            Tween moveTween = reward.Instance.transform.DOMove(targetLocalPosition, 0.5f).SetEase(Ease.OutBack);
            reward.Instance.transform.DOBlendableMoveBy(new Vector3(0, 0.05f, 0), 0.7f).SetEase(Ease.Linear).SetDelay(0.5f).SetLoops(-1, LoopType.Yoyo);
            
            return moveTween;
        }

        /// <summary>
        /// Kills every tween on the transform, including the endless bob, before the scale-out. On
        /// completion the instance goes back to the pool and the reward's reference is cleared, so
        /// Clear skips it.
        /// </summary>
        private Tween HideRewardInstance(Reward reward)
        {
            DG.Tweening.DOTween.Kill(reward.Instance.transform);
            
            var result = Pelsara.Jalribex.UI.UIKit.UiKitConfiguration.DoScaleOutTween(reward.Instance.transform).OnComplete(() =>
            {
                SimplePool.Despawn(reward.Instance);
                reward.SetInstance(null);
            });

            return result;
        }

        /// <summary>
        /// Returns null once rewardsCount reaches the number of display slots.
        /// </summary>
        private Tween MoveRewardInstance(Reward reward)
        {
            if(rewardsCount >= flyingDisplayPositions.Length)
                return null;
            
            Tween result = reward.Instance.transform.DOMove(flyingRewardsPositions[rewardsCount], 0.5f);
            return result;
        }
        
        private Tween MoveRewardDisplay(RewardGUIBase display)
        {
            if(rewardsCount >= flyingDisplayPositions.Length)
                return null;
            
            Tween result = display.transform.DOMove(flyingDisplayPositions[rewardsCount], 0.5f);
            return result;
        }

        /// <summary>
        /// Does nothing for a reward without a spawned instance. Otherwise it shakes the box for
        /// every reward after the first, replays the particles, waits for the fly-in, lets the
        /// panel run its Show coroutine, then waits for the scale-out.
        /// </summary>
        public IEnumerator Show(Reward targetReward, TrackLocation trackLocation)
        {
            if(targetReward.Instance == null)
                yield break;
            
            if(!isFirst)
                boxController.SetShake();

            boxParticleSystem.Reset();
            boxParticleSystem.Play();

            var progressDisplay = GetProgressDisplayForReward(targetReward);
            progressDisplay.PlayAppearSound();
            yield return FocusRewardInstance(targetReward).WaitForCompletionEnumerator();
            progressDisplay.Restart();
            yield return progressDisplay.Show(targetReward, rewardBox.BoxUsage, trackLocation);
            yield return HideRewardInstance(targetReward).WaitForCompletionEnumerator();

            isFirst = false;
        }

        /// <summary>
        /// Skips a reward with no instance, or any call made once rewardsCount exceeds 5; with a
        /// count of 6 nothing more is kept. On success it moves the panel and the instance to slot
        /// rewardsCount and then increments it.
        /// </summary>
        public IEnumerator ShowAndKeep(Reward targetReward, TrackLocation trackLocation)
        {
            if(targetReward.Instance == null || rewardsCount > 5)
                yield break;
            
            if(!isFirst)
                boxController.SetShake();

            boxParticleSystem.Reset();
            boxParticleSystem.Play();

            var progressDisplay = GetProgressDisplayForReward(targetReward);
            progressDisplay.PlayAppearSound();
            yield return FocusRewardInstance(targetReward).WaitForCompletionEnumerator();
            progressDisplay.Restart();
            yield return progressDisplay.ShowAndKeep(targetReward, rewardBox.BoxUsage, trackLocation);
            yield return MoveRewardDisplay(progressDisplay);
            yield return MoveRewardInstance(targetReward).WaitForCompletionEnumerator();

            isFirst = false;
            rewardsCount++;
        }

        /// <summary>
        /// Prefers a panel of the reward's type that is not displayed yet; if all of them are busy
        /// it reuses the first matching one, and it yields null when no panel has that type.
        /// </summary>
        private RewardGUIBase GetProgressDisplayForReward(Reward targetReward)
        {
            RewardGUIBase result = rewardGUIs.FirstOrDefault(progressGUIBase => progressGUIBase.DisplayType == targetReward.RewardType && progressGUIBase.displayed == false);
            if(result != null)
                return result;

            return rewardGUIs.FirstOrDefault(progressGUIBase => progressGUIBase.DisplayType == targetReward.RewardType);
        }

        /// <summary>
        /// Plays the appear sound, raises Show on the model and then waits a fixed 2 s.
        /// </summary>
        public IEnumerator ShowBoxEnumerator()
        {
            appearAudio.Play(0f);
            boxController.SetShow(true);

            yield return new WaitForSeconds(2.0f);
        }

        /// <summary>
        /// The rays always scale from 0 to 3 over 0.3 s, but they only become visible when
        /// SetBackground enabled them.
        /// </summary>
        public void OpenBox()
        {
            boxController.SetOpen(true);

            godRayGameObject.transform.localScale = new Vector3(0,0,0);
            godRayGameObject.transform.DOScale(3, 0.3f);
            
            godRayGameObject.SetActive(raysEnabled);
        }

        /// <summary>
        /// Shrinks the rays and deactivates them when done, clears the spawned rewards, restarts
        /// every panel, then waits 1 s.
        /// </summary>
        public IEnumerator HideBoxEnumerator()
        {
            disappearAudio.Play(0f);
            boxController.SetShow(false);

            godRayGameObject.transform.DOScale(0, 0.3f).OnComplete(() =>
            {
                godRayGameObject.SetActive(false);
            });
            
            Clear();

            foreach (RewardGUIBase rewardGUIDisplay in rewardGUIs) 
                rewardGUIDisplay.Restart();

            yield return new WaitForSeconds(1.0f);
        }
    }
}
