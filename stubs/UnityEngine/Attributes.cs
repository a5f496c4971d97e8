// Stand-in for Unity (UnityEngine): the attributes the files put on classes and members (inspector and
// serialization markers; RequireComponent, DisallowMultipleComponent and RuntimeInitializeOnLoadMethod are acted on).
using System;

namespace UnityEngine
{
	/// <summary>
	/// These markers only mark code: nothing reads them, since the stub has no editor or inspector.
	/// </summary>
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage( AttributeTargets.Class )] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage( AttributeTargets.Class )] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage( AttributeTargets.Class )] public sealed class SelectionBase : Attribute { }

	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}

	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true )]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute( string header ) { this.header = header; }
	}

	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
	public class TooltipAttribute : PropertyAttribute
	{
		public readonly string tooltip;
		public TooltipAttribute( string tooltip ) { this.tooltip = tooltip; }
	}

	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute( float min, float max ) { this.min = min; this.max = max; }
	}

	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
	public sealed class TextAreaAttribute : PropertyAttribute
	{
		public readonly int minLines, maxLines;
		public TextAreaAttribute() : this( 3, 3 ) { }
		public TextAreaAttribute( int minLines, int maxLines ) { this.minLines = minLines; this.maxLines = maxLines; }
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
		public int order { get; set; }
	}

	[AttributeUsage( AttributeTargets.Method, AllowMultiple = true )]
	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;
		public ContextMenu( string itemName ) { menuItem = itemName; }
		/// <summary>
		/// Both extra overloads drop isValidateFunction and priority. In Unity's editor, these make
		/// the item a validator for the menu entry and set its place in the menu.
		/// </summary>
		public ContextMenu( string itemName, bool isValidateFunction ) { menuItem = itemName; }
		public ContextMenu( string itemName, bool isValidateFunction, int priority ) { menuItem = itemName; }
	}

	// AddComponent of a class marked with it adds the required components first when they are missing.
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent( Type requiredComponent ) { m_Type0 = requiredComponent; }
		public RequireComponent( Type requiredComponent, Type requiredComponent2 ) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent( Type requiredComponent, Type requiredComponent2, Type requiredComponent3 ) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}

	public enum RuntimeInitializeLoadType { AfterSceneLoad = 0, BeforeSceneLoad = 1 }

	// Static methods marked with it are run by EngineLoop.RunRuntimeInitializeMethods.
	[AttributeUsage( AttributeTargets.Method )]
	public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeOnLoadMethodAttribute() { loadType = RuntimeInitializeLoadType.AfterSceneLoad; }
		public RuntimeInitializeOnLoadMethodAttribute( RuntimeInitializeLoadType loadType ) { this.loadType = loadType; }
		public RuntimeInitializeLoadType loadType { get; private set; }
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true )]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute( string oldName ) { this.oldName = oldName; }
		public string oldName { get; }
	}
}

namespace UnityEngine.Scripting
{
	[AttributeUsage( AttributeTargets.All, Inherited = false )]
	public class PreserveAttribute : Attribute { }
}
