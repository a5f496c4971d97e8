using UnityEngine;

namespace Pelsara.Framework.Attributes
{
	/// <summary>
	/// Keeps a serialized field out of the inspector.
	/// </summary>
	public class HideAttribute : PropertyAttribute
	{
	}
}
