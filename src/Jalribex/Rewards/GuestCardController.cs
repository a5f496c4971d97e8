/*
 * Presents the card of a guest reward box. ShowCard fills a card canvas and poses the animated
 * card at its first frame. OpenCardEnumerator then plays the opening sequence, renders the canvas
 * into the card material's texture and waits for a click. The canvas, the 3D open card and the
 * animated card are instantiated from prefabs on first access and reused afterwards. ShowCard has
 * to run before OpenCardEnumerator, since the screenshot captures the canvas ShowCard wrote.
 */
using UnityEngine;
using System.Collections;
using System;

using Pelsara.Jalribex.Avatars;
using Pelsara.Jalribex.Gameplay;
using Pelsara.Jalribex.Gameplay.Locations;
using Pelsara.Jalribex.Gameplay.DinnerParty;
using static Pelsara.Jalribex.Gameplay.Locations.Camera.CameraID;
using Pelsara.Jalribex.UI.Phone;
using Pelsara.Jalribex.UI.Windows;
using Pelsara.Jalribex.Snapshots;
using DG.Tweening;

namespace Pelsara.Jalribex.Rewards
{
	public class GuestCardController : MonoBehaviour
	{
		/// <summary>
		/// Set by the first Awake; any later copy removes itself.
		/// </summary>
		private static GuestCardController instance = null;

		/// <summary>
		/// Receives the canvas screenshot as its main texture.
		/// </summary>
		[SerializeField] private Material cardTextMaterial;
		[SerializeField] private GameObject cardCanvasPrefab;
		[SerializeField] private GameObject openCardPrefab;

		private Texture rewardImage;
		private Texture cardRender;

		private CardCanvasController cardCanvas;
		private Transform openCard;

		[SerializeField] private GameObject animatedCardPrefab;
		private Animation animatedCard;

		public static GuestCardController Instance
		{
			get{return instance;}
		}

		private CardCanvasController CardCanvas
		{
			get
			{
				// Unity's overloaded == treats a destroyed object as null, so after MakeScreenshot
				// destroys the canvas the next access instantiates a new one.
				if(cardCanvas == null)
				{
					cardCanvas = Instantiate(cardCanvasPrefab).GetComponent<CardCanvasController>();
				}

				return cardCanvas;
			}
		}

		private Transform OpenCard
		{
			get
			{
				if(openCard == null)
				{
					openCard = Instantiate(openCardPrefab).GetComponent<Transform>();
				}
				
				return openCard;
			}
		}

		private Animation AnimatedCard
		{
			get
			{
				if(animatedCard == null)
				{
					animatedCard = Instantiate(animatedCardPrefab).GetComponent<Animation>();
				}
				
				return animatedCard;
			}
		}

		private void Awake()
		{
			if(Instance == null)
			{
				instance = this;
			}
			else
			{
				// Destroy(this) removes only this component; its GameObject stays.
				Destroy(this);
			}
		}

		public void ShowCard(string name, string level, string comment, AvatarData avatar, Reward reward)
		{
			WriteOnCard(name, level, comment, avatar, reward);
			
			AnimatedCard.gameObject.SetActive(true);
			// Sampling at time 0 poses the card at the first frame of its clip before Play runs.
			AnimatedCard.clip.SampleAnimation(AnimatedCard.gameObject, 0);
		}

		public IEnumerator OpenCardEnumerator()
		{
			PhoneGUI.Instance.Hide(true);

			NavigationWindow.Instance.RestrictInputToButton();
			// The camera moves over 1.5 s while the card animation plays, and the 2 s wait lets
			// the animation run before the snapshot.
			NavigationWindow.Instance.MoveToManualCameraPosition(SectionOverviewIDs.Door.CameraPosition, 1.5f, null);
			
			AnimatedCard.Play();
			yield return new WaitForSeconds(2);

			//take a snashot of the card to use as the texture for the 3D card object during card-opening animation 
			MakeScreenshot();

			// Raises the open card to y 1.7 over one second, matched by the one-second wait.
			OpenCard.DOMoveY(1.7f, 1);
			yield return new WaitForSeconds(1);

			// Polls once per frame until the primary mouse button is held.
			while(Input.GetMouseButton(0) == false)
			{
				yield return null;
			}

			NavigationWindow.Instance.ClearInputRestrictions();
			NavigationWindow.Instance.FreeCamera();
			// A duration of 0 sets y to 2 at once.
			OpenCard.DOMoveY(2, 0);

		}

		private void WriteOnCard(string name, string level, string comment, AvatarData avatar, Reward reward)
		{
			CardCanvas.GuestName = name;
			CardCanvas.GuestLevel = level;
			CardCanvas.GuestHeader = string.Empty;
			CardCanvas.GuestContent = comment;
			CardCanvas.InitAvatarData(avatar);

			GameObject rewardObject = LocationID.Reward.Get<RewardBoxOpeningController>().GetPrefab(reward);

			if (rewardObject != null)
			{
				// The canvas is enabled only while the reward prefab is shot and is disabled again
				// afterwards.
				CardCanvas.gameObject.SetActive(true);
				CardCanvas.RewardPreview = SnapshotSystem.Renderer.ShootPrefab(rewardObject,
					Snapshots.Camera.SnapshotCameraLocationID.ProductDisplay, SnapshotSizes.RewardBoxVisual);
				// e.g. a Count of 3 shows "x3".
				CardCanvas.RewardCount = string.Format("x{0}", reward.Count);
				CardCanvas.gameObject.SetActive(false);
			}
			else
			{
				// Without a prefab only the count is cleared; RewardPreview keeps whatever texture
				// it had.
				CardCanvas.RewardCount = string.Empty;
			}
		}

		private void MakeScreenshot(bool destroyAfterScreenshot = true)
		{
			CardCanvas.gameObject.SetActive(true);

			// This texture is what the 3D card shows during the opening animation.
			cardTextMaterial.mainTexture = SnapshotSystem.Renderer.ShootGameObject(CardCanvas.gameObject,
				Snapshots.Camera.SnapshotCameraLocationID.CardCanvas, SnapshotSizes.RewardBoxVisual);

			CardCanvas.gameObject.SetActive(false);

			if (destroyAfterScreenshot)
			{
				// Destroy takes effect at the end of the frame; the next CardCanvas access after
				// that builds a fresh canvas.
				GameObject.Destroy(CardCanvas.gameObject);
			}
		}
	}
}
