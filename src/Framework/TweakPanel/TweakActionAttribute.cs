using System;

namespace Pelsara.Framework.TweakPanel
{
	/// <summary>
	/// Shows the method as a button in the tweak panel, labelled Caption or else the method name.
	/// </summary>
	[AttributeUsage( AttributeTargets.Method )]
	public class TweakActionAttribute : Attribute
	{
		public string Caption { get; set; }
	}
}
