using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Core
{
	/// <summary>
	/// Keeps which of the game's systems have finished initializing.
	/// </summary>
	public static class InitializationSystem
	{
		private static readonly HashSet<Type> initializedSystems = new HashSet<Type>();

		public static void SetSystemInitialized( Type system )
		{
			if( initializedSystems.Add( system ) )
			{
				Debug.LogFormat( "System initialized: {0}", system.Name );
			}
		}
	}
}
