using System;

namespace Pelsara.Framework.Core.ServiceLocator
{
	/// <summary>
	/// Marks a field of a ReflectiveServiceReporter: its value is registered as the given service
	/// type.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field )]
	public class ImplementsServiceAttribute : Attribute
	{
		public Type ServiceType { get; private set; }

		public ImplementsServiceAttribute( Type serviceType )
		{
			ServiceType = serviceType;
		}
	}
}
