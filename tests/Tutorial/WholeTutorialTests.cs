using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Jalribex.Tests.Start;
using Pelsara.Jalribex.Dialog;
using Pelsara.Jalribex.PlayerData;
using Pelsara.Jalribex.Tutorial;
using Pelsara.Jalribex.UI.Sara;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Jalribex.Tests.Tutorial
{
	/// <summary>The tutorial played by a new player from the boot through one typed session (WholeTutorial.session), the steps' junctions included.</summary>
	[Collection( "Engine" )]
	public class WholeTutorialTests
	{
		static string SessionFile( [CallerFilePath] string source = "" )
		{
			return Path.Combine( Path.GetDirectoryName( source ), "WholeTutorial.session" );
		}

		[Fact]
		public void ANewPlayerPlaysTheWholeTutorialFromTheBootByOneTypedSessionWhichASaveKeeps()
		{
			// The session's seed (JALRIBEX_SEED=1), as the host gives it to the start.
			Random.InitState( 1 );
			var errors = new List<string>();
			Application.LogCallback onLog = ( text, stack, type ) => { if( type == LogType.Error || type == LogType.Exception ) errors.Add( text ); };
			Application.logMessageReceived += onLog;
			TestGame.Boot();
			var printed = new StringWriter();
			var device = new Host.Device( printed );
			// Sara's lines as her overlay shows them, by the step running.
			var spoken = new Dictionary<TutorialID, List<string>>();
			foreach( string line in File.ReadAllLines( SessionFile() ) )
			{
				// Each step's lines begin once the step before it has played.
				var header = System.Text.RegularExpressions.Regex.Match( line, @"^# Step(\d+):" );
				if( header.Success && header.Groups[1].Value != "1" )
					Assert.True( TutorialID.Values[int.Parse( header.Groups[1].Value ) - 2].Tutorial.HasPlayed, "the step before " + line );
				if( !device.Execute( line ) ) break;
				foreach( var text in SaraUIOverlay.Instance.GetComponentsInChildren<Text>() )
					if( text.text != "" )
					{
						var step = TutorialSystem.Instance.GetLastTutorialID();
						if( !spoken.ContainsKey( step ) ) spoken[step] = new List<string>();
						spoken[step].Add( text.text );
					}
			}
			Application.logMessageReceived -= onLog;

			Assert.DoesNotContain( "? ", printed.ToString() );
			Assert.Empty( errors );
			// Each step with a talk of Sara showed a line of hers, each one's text found in the language's table.
			foreach( TutorialID step in TutorialID.Values )
				Assert.True( step.Tutorial.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic ).Any( field => field.FieldType == typeof( SaraDialog ) )
					== spoken.ContainsKey( step ), step.name + ": Sara's line shown as it has a talk of hers" );
			Assert.DoesNotContain( spoken.Values.SelectMany( lines => lines ), line => line.StartsWith( "NOLOC:" ) || line.Contains( "%" ) );
			Assert.Contains( "Let's cook a pizza for your first dinner party, Alex!", spoken.Values.SelectMany( lines => lines ) );
			foreach( TutorialID step in TutorialID.Values )
				Assert.True( step.Tutorial.HasPlayed, step.name + " played" );
			Assert.True( LocalPlayer.Instance.HasPlayedTutorial() );
			Assert.False( TutorialSystem.Instance.IsTutorialEnabled );
			// The quest board the last step ends on has the focus: the level-up popup, long cleared away, holds it no more.
			Assert.Equal( Pelsara.Framework.UserInterface.WindowID.Main.Quests, Pelsara.Framework.Core.ServiceLocator.ServiceLocator.Instance.GetService<Pelsara.Framework.UserInterface.IWindowService>().FocussedWindow.ID );
			Application.Quit();

			Assert.Contains( "Tutorial: off", HostProcess.Run( Application.persistentDataPath, "" ) );
		}
	}
}
