using System.Collections;
using DG.Tweening;
using Pelsara.Jalribex.General;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Jalribex.Avatars
{
	/// <summary>
	/// Shows an avatar's rendered texture (static or animated) on a RawImage, over a coloured
	/// background, with an overlay that can fill up (a guest's experience).
	/// </summary>
	public class AvatarGUI : MonoBehaviour
	{
		[SerializeField] private RawImage avatarImage = null;
		[SerializeField] private Image background = null;
		[SerializeField] private Image overlay = null;
		[SerializeField] private float introDuration = 0.3f;

		private AvatarData avatarData;
		private bool animated;

		public AvatarData AvatarData { get { return avatarData; } }

		/// <summary>
		/// Shows the avatar's texture if it is loaded already; Load renders it otherwise.
		/// </summary>
		public void Display( AvatarData targetAvatarData, bool animatedAvatar )
		{
			avatarData = targetAvatarData;
			animated = animatedAvatar;
			var texture = Texture;
			avatarImage.texture = texture != null && texture.IsLoaded ? texture.Texture : null;
		}

		public void Load()
		{
			var texture = Texture;
			if( texture == null )
			{
				return;
			}
			if( !avatarData.IsLoaded )
			{
				avatarData.Load();
			}
			if( !texture.IsLoaded )
			{
				texture.Load();
			}
			avatarImage.texture = texture.Texture;
		}

		public void SetBackgroundColor( Color color )
		{
			background.color = color;
		}

		public void Animate( AvatarObject.AnimationType animation )
		{
			if( avatarData != null && avatarData.AvatarObject != null )
			{
				avatarData.AvatarObject.Animate( animation );
			}
		}

		public IEnumerator ShowIntro()
		{
			transform.localScale = Vector3.zero;
			yield return transform.DOScale( 1f, introDuration ).SetEase( Ease.OutBack ).WaitForCompletion();
		}

		/// <summary>
		/// Fills the overlay from empty over the duration; without fill it is left empty.
		/// </summary>
		public IEnumerator FillOverlayEnumerator( bool fill, float duration )
		{
			overlay.fillAmount = 0f;
			if( fill )
			{
				yield return overlay.DOFillAmount( 1f, duration ).WaitForCompletion();
			}
		}

		private LoadableTexture Texture
		{
			get
			{
				if( avatarData == null )
				{
					return null;
				}
				return animated ? (LoadableTexture)avatarData.AnimatedTexture : avatarData.StaticTexture;
			}
		}
	}
}
