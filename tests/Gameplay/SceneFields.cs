using System;
using System.Reflection;

namespace Jalribex.Tests.Gameplay
{
	/// <summary>
	/// Sets a component's serialized field the way the scene file would, before it comes alive.
	/// </summary>
	static class SceneFields
	{
		public static T Set<T>( this T target, string field, object value )
		{
			for( var type = target.GetType(); type != null; type = type.BaseType )
			{
				var info = type.GetField( field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				if( info != null )
				{
					info.SetValue( target, value );
					return target;
				}
			}
			throw new MissingFieldException( target.GetType().Name, field );
		}
	}
}
