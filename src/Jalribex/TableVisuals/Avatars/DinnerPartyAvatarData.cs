/*
 * Holds the two color settings and the pose number that DinnerPartyAvatar.Visualize applies. All
 * values are fixed at construction and exposed read-only.
 */
using Pelsara.Jalribex.Avatars.PartCategories;

namespace Pelsara.Jalribex.TableVisuals.Avatars
{
	public class DinnerPartyAvatarData
	{
		private AvatarPartColorSetting skinColorSetting;
		private AvatarPartColorSetting bodyColorSetting;
		/// <summary>
		/// Written as-is to the avatar Animator's integer Poses parameter.
		/// </summary>
		private int animationPoseParameter;

		public DinnerPartyAvatarData( AvatarPartColorSetting skinColorSetting, AvatarPartColorSetting bodyColorSetting, int animationPoseParameter )
		{
			this.skinColorSetting = skinColorSetting;
			this.bodyColorSetting = bodyColorSetting;
			this.animationPoseParameter = animationPoseParameter;
		}

		public AvatarPartColorSetting SkinColorSetting { get { return this.skinColorSetting; } }

		public AvatarPartColorSetting BodyColorSetting { get { return this.bodyColorSetting; } }

		public int AnimationPoseParameter { get { return this.animationPoseParameter; } }
	}
}
