/*
 * Animations for the Sara character: reactions such as Tasty, Scrumptious and ToDieFor, gestures,
 * and Pose variants.
 */
using Pelsara.Framework.Pooling;
using Pelsara.Jalribex.Avatars.Parts;

using UnityEngine;

namespace Pelsara.Jalribex.Gameplay.Characters
{
	public enum SaraAnimationType
	{
		Neutral, Tasty, Scrumptious, ToDieFor, Shocked, Pointing, Clapping, PoseNormal, PoseFunnyShocked, PoseWink,
        PoseWithIngredientsBox, PoseHappy, PoseCooking, PoseDayDreaming
	}
}
