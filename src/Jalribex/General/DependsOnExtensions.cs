using System;

namespace Pelsara.Jalribex.General
{
	/// <summary>
	/// The WaitForDependencies calls made on objects and types: the callback runs once every type
	/// named in the DependsOn attributes of the object's class (or of the type) is ready.
	/// </summary>
	public static class DependsOnExtensions
	{
		public static void WaitForDependencies( this object obj, Action callback )
		{
			DependsOnAttribute.WaitFor( obj, callback );
		}

		public static void WaitForDependencies( this Type type, Action callback )
		{
			DependsOnAttribute.WaitFor( type, callback );
		}
	}
}
