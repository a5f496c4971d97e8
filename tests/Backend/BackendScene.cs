using System;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.IAP;
using UnityEngine;

namespace Jalribex.Tests.Backend
{
	/// <summary>
	/// The backend part of the started program: SpilService with its extensions on one object, as the host's scene holds
	/// it, and the IAP service GeneralServiceReporter registers. Started once a test class: the inventory registers
	/// its items once per run, as the game does.
	/// </summary>
	public class BackendScene
	{
		public readonly SpilService Spil;
		public readonly Inventory Inventory;
		public readonly Shop Shop;
		public readonly Ads Ads;
		public readonly UnityIAPService Iap;

		public BackendScene()
		{
			Start.TestGame.Boot();
			Spil = ServiceLocator.Instance.GetService<SpilService>();
			GameObject spil = Spil.gameObject;
			Inventory = spil.GetComponent<Inventory>();
			Shop = spil.GetComponent<Shop>();
			Ads = spil.GetComponent<Ads>();
			Iap = (UnityIAPService)ServiceLocator.Instance.GetService<IInAppPurchaseService>();
		}

		public static void Set( object target, string field, object value )
		{
			for( Type type = target.GetType(); type != null; type = type.BaseType )
			{
				FieldInfo info = type.GetField( field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );
				if( info != null )
				{
					info.SetValue( target, value );
					return;
				}
			}
			throw new ArgumentException( field );
		}
	}
}
