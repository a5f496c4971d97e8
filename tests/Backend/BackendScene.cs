using System;
using System.Reflection;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.UserData;
using Pelsara.Jalribex.Backend.Daltavik;
using Pelsara.Jalribex.Backend.IAP;
using Pelsara.Jalribex.GameConfig;
using Pelsara.Jalribex.General.Progress;
using Pelsara.Jalribex.Sheets;
using UnityEngine;

namespace Jalribex.Tests.Backend
{
	/// <summary>
	/// The backend part of the main scene, as GeneralServiceReporter and the Spil object hold it: the
	/// services the backend waits for, then SpilService with its extensions on one object. Built once:
	/// the inventory registers its items once per run, as the game does.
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
			EngineLoop.Reset();
			ServiceLocator locator = ServiceLocator.Instance;

			var services = new GameObject( "Services" );
			locator.RegisterInstance<IUserDataService>( services.AddComponent<PlayerPrefsUserDataService>() );
			var progression = services.AddComponent<ProgressionService>();
			Set( progression, "playerProgressionSheet", Resources.Load<PlayerProgressionSheet>( "Sheets/PlayerProgressionSheet" ) );
			Set( progression, "dishMasterySheet", Resources.Load<DishMasterySheet>( "Sheets/DishMasterySheet" ) );
			locator.RegisterInstance<ProgressionService>( progression );
			var config = services.AddComponent<GameConfigService>();
			Set( config, "generalSheet", Resources.Load<GeneralSheet>( "Sheets/GeneralSheet" ) );
			locator.RegisterInstance<GameConfigService>( config );
			Iap = services.AddComponent<UnityIAPService>();
			locator.RegisterInstance<IInAppPurchaseService>( Iap );

			var spil = new GameObject( "Spil" );
			spil.SetActive( false );
			Spil = spil.AddComponent<SpilService>();
			Inventory = spil.AddComponent<Inventory>();
			Shop = spil.AddComponent<Shop>();
			Ads = spil.AddComponent<Ads>();
			Set( Ads, "adsCooldownSheet", Resources.Load<AdsCooldownSheet>( "Sheets/AdsCooldownSheet" ) );
			spil.AddComponent<SplashScreen>();
			spil.AddComponent<LiveEvent>();
			spil.AddComponent<DeepLinking>();
			spil.SetActive( true );

			// The shop polls the SDK for its packages, then hands the IAP ones to the store.
			EngineLoop.Frames( 5, 0.1f );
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
