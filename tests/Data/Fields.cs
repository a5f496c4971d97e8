using System.Reflection;

namespace Jalribex.Tests.Data
{
	/// <summary>
	/// Sets a component's serialized field the way the scene file would.
	/// </summary>
	internal static class Fields
	{
		public static void Set( object target, string name, object value )
		{
			target.GetType().GetField( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).SetValue( target, value );
		}
	}
}
