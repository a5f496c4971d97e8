using System;
using System.Collections.Generic;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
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
			[SerializeField]
			private int level;

			public List<string> Unlocked = new List<string>();

			public int Level
			{
				get { return level; }
				set { level = value; }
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
			Application.persistentDataPath = Path.Combine( Path.GetTempPath(), "jalribex-tests-" + Guid.NewGuid().ToString( "N" ) );
			StartService();
			var progress = new UserDataObject<Progress>( "Progress", new Progress() );
			Assert.Equal( 0, progress.Value.Level );
			progress.Value.Level = 7;
			progress.Value.Unlocked.Add( "Pasta" );
			progress.Save();

			EngineLoop.Reset();
			Application.persistentDataPath = Application.persistentDataPath;
			StartService();
			var loaded = new UserDataObject<Progress>( "Progress", new Progress() );

			Assert.Equal( 7, loaded.Value.Level );
			Assert.Equal( new[] { "Pasta" }, loaded.Value.Unlocked );
			Assert.Equal( 3, ServiceLocator.Instance.GetService<IUserDataService>().GetInt( "Missing", 3 ) );
			ServiceLocator.Instance.Remove<IUserDataService>();
		}
	}
}
