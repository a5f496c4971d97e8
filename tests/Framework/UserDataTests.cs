/*
 * Checks saving and loading through a PlayerPrefs-backed user data service registered in the
 * locator. Each test points persistentDataPath at a new temporary folder and saves through one
 * service instance. It then resets the engine loop, registers a fresh service and reads the data
 * back. Progress covers a private serialized field and a string list. Course covers enum items as
 * a field, in a list and as dictionary keys, plus a DateTime that must keep its full tick
 * precision and its kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Enums;
using Pelsara.Jalribex.Gameplay.Products.Recipes;
using Pelsara.Framework.UserData;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.Framework
{
	[Collection( "Engine" )]
	public class UserDataTests
	{
		[Serializable]
		private class Progress
		{
			/// <summary>
			/// The field is private, so the round trip shows that SerializeField members are saved
			/// as well as public ones.
			/// </summary>
			[SerializeField]
			private int level;

			public List<string> Unlocked = new List<string>();

			public int Level
			{
				get { return level; }
				set { level = value; }
			}
		}

		[Serializable]
		private class Course
		{
			public FoodType Type;

			public List<EnumItem> Served = new List<EnumItem>();

			public Dictionary<FoodType, float> HighScores = new Dictionary<FoodType, float>();

			[SerializeField]
			private DateTime created;

			public DateTime Created
			{
				get { return created; }
				set { created = value; }
			}
		}

		private static void StartService()
		{
			var service = new GameObject( "UserData" ).AddComponent<PlayerPrefsUserDataService>();
			ServiceLocator.Instance.RegisterInstance<IUserDataService>( service );
		}

		[Fact]
		public void SavedValueSurvivesANewServiceOverTheSamePlayerPrefs()
		{
			EngineLoop.Reset();
			// A unique folder per test keeps data from other runs or tests out of what is read
			// back.
			Application.persistentDataPath = Path.Combine( Path.GetTempPath(), "jalribex-tests-" + Guid.NewGuid().ToString( "N" ) );
			StartService();
			var progress = new UserDataObject<Progress>( "Progress", new Progress() );
			Assert.Equal( 0, progress.Value.Level );
			progress.Value.Level = 7;
			progress.Value.Unlocked.Add( "Pasta" );
			progress.Save();

			EngineLoop.Reset();
			// The path set before the reset is assigned again so the second service reads where
			// the first one wrote.
			Application.persistentDataPath = Application.persistentDataPath;
			StartService();
			var loaded = new UserDataObject<Progress>( "Progress", new Progress() );

			Assert.Equal( 7, loaded.Value.Level );
			Assert.Equal( new[] { "Pasta" }, loaded.Value.Unlocked );
			// A key that was never saved returns the given default, here 3.
			Assert.Equal( 3, ServiceLocator.Instance.GetService<IUserDataService>().GetInt( "Missing", 3 ) );
			ServiceLocator.Instance.Remove<IUserDataService>();
		}

		[Fact]
		public void SavedEnumItemIsReadBackAsTheRegistrysItemAndADateExactly()
		{
			EngineLoop.Reset();
			Application.persistentDataPath = Path.Combine( Path.GetTempPath(), "jalribex-tests-" + Guid.NewGuid().ToString( "N" ) );
			StartService();
			var dessert = EnumRegistry.GetEnum( FoodType.Values.EnumGuid ).GetEnumItem( "53ddb02542b7f49bebd173b98c6488a3" );
			var drink = EnumRegistry.GetEnum( FoodType.Values.EnumGuid ).GetEnumItem( "8045e8ad7e3ec4630952ad2d5e92f159" );
			// AddTicks(1234567) adds 0.1234567 s, so the exact equality check below fails if any
			// sub-second ticks are lost.
			var created = new DateTime( 2026, 3, 4, 5, 6, 7, DateTimeKind.Utc ).AddTicks( 1234567 );
			var course = new Course { Type = (FoodType)dessert, Created = created };
			course.Served.Add( drink );
			course.HighScores[ (FoodType)drink ] = 2.5f;
			ServiceLocator.Instance.GetService<IUserDataService>().SetObject( "Course", course );

			EngineLoop.Reset();
			StartService();
			var loaded = ServiceLocator.Instance.GetService<IUserDataService>().GetObject<Course>( "Course" );
			var foodTypes = EnumRegistry.GetEnum( "da7873d553c644610bf13d62a5064172" );

			// Assert.Same requires the loaded items to be the registry's own instances rather than
			// new objects with equal values.
			Assert.Same( foodTypes.GetEnumItem( "53ddb02542b7f49bebd173b98c6488a3" ), loaded.Type );
			Assert.Same( foodTypes.GetEnumItem( "8045e8ad7e3ec4630952ad2d5e92f159" ), Assert.Single( loaded.Served ) );
			Assert.Equal( 2.5f, loaded.HighScores[ (FoodType)foodTypes.GetEnumItem( "8045e8ad7e3ec4630952ad2d5e92f159" ) ] );
			Assert.Equal( created, loaded.Created );
			// Equal DateTime values can differ in Kind, so Kind is checked separately.
			Assert.Equal( DateTimeKind.Utc, loaded.Created.Kind );
			ServiceLocator.Instance.Remove<IUserDataService>();
		}
	}
}
