using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// Registers the value of each field marked with ImplementsService as that service, and
	/// removes them again on destroy.
	/// </summary>
	public class ReflectiveServiceReporter : BaseServiceReporter
	{
		protected override void RegisterServices( ServiceLocator locator )
		{
			foreach( var pair in GetServiceFields() )
			{
				locator.RegisterInstance( pair.Key.ServiceType, pair.Value.GetValue( this ) );
			}
		}

		protected override void RemoveServices( ServiceLocator locator )
		{
			foreach( var pair in GetServiceFields() )
			{
				locator.Remove( pair.Key.ServiceType );
			}
		}

		private IEnumerable<KeyValuePair<ImplementsServiceAttribute, FieldInfo>> GetServiceFields()
		{
			// Private fields are declared per class, so each class up the hierarchy is read.
			for( Type type = GetType(); type != typeof( ReflectiveServiceReporter ); type = type.BaseType )
			{
				var fields = type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				for( int i = 0; i < fields.Length; i++ )
				{
					var attribute = fields[ i ].GetCustomAttribute<ImplementsServiceAttribute>();
					if( attribute != null )
					{
						yield return new KeyValuePair<ImplementsServiceAttribute, FieldInfo>( attribute, fields[ i ] );
					}
				}
			}
		}
	}
}
