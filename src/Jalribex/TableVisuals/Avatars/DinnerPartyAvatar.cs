/*
 * Applies a DinnerPartyAvatarData to a rigged avatar. It recolors the mesh's body and skin
 * materials through four shader color properties each and sets the animator's integer pose
 * parameter. Each call to Visualize reads the materials again and overwrites the same properties.
 */
using UnityEngine;

using Pelsara.Jalribex.Avatars.PartCategories;

namespace Pelsara.Jalribex.TableVisuals.Avatars
{
	public class DinnerPartyAvatar : MonoBehaviour
	{
		private const string PRIMARY_COLOR_PROPERTY = "_PrimaryColor";
		private const string SECONDARY_COLOR_PROPERTY = "_SecondaryColor";
		private const string TERTIARY_COLOR_PROPERTY = "_TertiaryColor";
		private const string QUARTIARY_COLOR_PROPERTY = "_QuartiaryColor";

		private const string ANIMATION_POSE_PARAMETER = "Poses";

		#region Serialized properties
		[SerializeField]
		private SkinnedMeshRenderer meshRenderer;
		
		[SerializeField]
		private Animator animator;
		#endregion

		#region Private properties
		private Material skinMaterial;
		private Material bodyMaterial;
		#endregion

		#region Public methods
		public void Visualize( DinnerPartyAvatarData data )
		{
			// Renderer.materials returns copies of the materials for this renderer, so recoloring
			// does not touch the shared material asset. The renderer needs at least two materials:
			// body at index 0 and skin at index 1.
			this.bodyMaterial = this.meshRenderer.materials[0];
			this.skinMaterial = this.meshRenderer.materials[1];

			this.ApplyColorSetting( this.skinMaterial, data.SkinColorSetting );
			this.ApplyColorSetting( this.bodyMaterial, data.BodyColorSetting );

			this.animator.SetInteger( ANIMATION_POSE_PARAMETER, data.AnimationPoseParameter );
		}
		#endregion

		#region Private methods
		private void ApplyColorSetting( Material material, AvatarPartColorSetting colorSetting )
		{
			// PrimaryA, PrimaryB, SecondaryA and SecondaryB fill the shader's first to fourth
			// color slots, in that order.
			material.SetColor( PRIMARY_COLOR_PROPERTY, colorSetting.PrimaryA );
			material.SetColor( SECONDARY_COLOR_PROPERTY, colorSetting.PrimaryB );
			material.SetColor( TERTIARY_COLOR_PROPERTY, colorSetting.SecondaryA );
			material.SetColor( QUARTIARY_COLOR_PROPERTY, colorSetting.SecondaryB );
		}
		#endregion
	}
}
