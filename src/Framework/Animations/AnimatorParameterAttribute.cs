using UnityEngine;

namespace Pelsara.Framework.Animations
{
	/// <summary>
	/// Marks a string field as the name of an Animator parameter of the given type, so the
	/// inspector can offer the parameters of that type to pick from.
	/// </summary>
	public class AnimatorParameterAttribute : PropertyAttribute
	{
		public AnimatorControllerParameterType ParameterType { get; private set; }

		public AnimatorParameterAttribute( AnimatorControllerParameterType parameterType )
		{
			ParameterType = parameterType;
		}
	}

	/// <summary>
	/// Marks a string field as the name of a state of the object's Animator.
	/// </summary>
	public class AnimatorStateAttribute : PropertyAttribute
	{
	}
}
