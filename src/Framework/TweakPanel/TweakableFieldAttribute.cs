using System;

namespace Pelsara.Framework.TweakPanel
{
	/// <summary>
	/// Shows the field or property in the tweak panel; with TweakFlag.ReadOnly it can't be edited
	/// there.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property )]
	public class TweakableFieldAttribute : Attribute
	{
		public TweakFlag Flags { get; private set; }

		public TweakableFieldAttribute( TweakFlag flags = TweakFlag.Default )
		{
			Flags = flags;
		}
	}
}
