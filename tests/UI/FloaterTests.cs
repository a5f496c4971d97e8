using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Jalribex.Gameplay.Minigames;
using Pelsara.Jalribex.UI.Floaters;
using UnityEngine;
using Xunit;

namespace Jalribex.Tests.UI
{
	public class FloaterEffectRecorder : MonoBehaviour, IFloaterEffect
	{
		public readonly List<string> Calls = new List<string>();

		public void OnInitFloater( Floater floater ) { Calls.Add( "init " + ( floater.Type == null ? "finished" : floater.Type.name ) ); }
		public void OnShowFloater() { Calls.Add( "show" ); }
	}

	[Collection( "Engine" )]
	public class FloaterTests
	{
		private readonly FloaterService service;
		private readonly RectTransform container;

		public FloaterTests()
		{
			EngineLoop.Reset();
			var root = new GameObject( "Floaters", typeof( RectTransform ) );
			root.SetActive( false );
			container = (RectTransform)root.transform;
			container.position = new Vector3( 400f, 300f, 0f );
			service = root.AddComponent<FloaterService>();
			UIScene.Set( service, "floaterPrefabs", new[]
			{
				new FloaterService.FloaterPrefab { Type = FloaterType.GoodText, Prefab = Prefab( "GoodFloater" ) },
				new FloaterService.FloaterPrefab { Type = FloaterType.PerfectText, Prefab = Prefab( "PerfectFloater" ) },
			} );
			UIScene.Set( service, "finishedFloater", Prefab( "FinishedFloater" ) );
			UIScene.Set( service, "container", container );
			root.SetActive( true );
		}

		private static Floater Prefab( string name )
		{
			var prefab = new GameObject( name, typeof( RectTransform ) );
			prefab.SetActive( false );
			prefab.AddComponent<FloaterEffectRecorder>();
			return prefab.AddComponent<Floater>();
		}

		[Fact]
		public void APerformanceFloaterRisesOverTheCentreAndGoesBackToThePool()
		{
			Assert.Same( service, ServiceLocator.Instance.GetService<FloaterService>() );

			service.AddFloaterCenter( PlayerPerformance.Perfect.GetFloaterType() );
			Floater floater = container.GetComponentInChildren<Floater>();

			Assert.StartsWith( "PerfectFloater", floater.name );
			Assert.Equal( new[] { "init PerfectText", "show" }, floater.GetComponent<FloaterEffectRecorder>().Calls );
			Assert.Equal( 300f, floater.transform.position.y, 1 );

			EngineLoop.RunFor( 0.5f, 0.05f );
			Assert.True( floater.transform.position.y > 300f );
			EngineLoop.RunFor( 0.6f, 0.05f );
			Assert.False( floater.gameObject.activeSelf );
		}

		[Fact]
		public void TheFinishedFloaterIsWaitedFor()
		{
			Routine routine = Routine.Start( service.ShowFinishedFloaterAndWait() );
			Assert.False( routine.Ended );
			EngineLoop.RunFor( 0.5f, 0.05f );
			Assert.False( routine.Ended );
			EngineLoop.RunFor( 0.7f, 0.05f );
			Assert.True( routine.Ended );
		}
	}
}
