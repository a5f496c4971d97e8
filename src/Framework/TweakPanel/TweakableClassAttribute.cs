using System;

namespace Pelsara.Framework.TweakPanel
{
	/// <summary>
	/// Shows instances of the class in the tweak panel under the given category. TitleProperty
	/// names a property whose value titles each instance.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, Inherited = true )]
	public class TweakableClassAttribute : Attribute
	{
		public string Category { get; private set; }

		public string TitleProperty { get; set; }

		public TweakableClassAttribute( string category )
		{
			Category = category;
		}
	}
}
