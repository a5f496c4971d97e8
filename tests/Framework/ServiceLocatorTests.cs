/*
 * Checks the shared ServiceLocator singleton. A ServiceReference waiting for an interface gets its
 * callback when an instance is registered, and a wait made later runs at once. An async service
 * counts as registered as soon as it is added, but it is not ready, and GetService returns null,
 * until it reports ready. Only then do DependsOn waiters run. Every test removes what it
 * registered because the locator is shared.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Jalribex.General;
using Xunit;

namespace Jalribex.Tests.Framework
{
	[Collection( "Engine" )]
	public class ServiceLocatorTests
	{
		private interface IScoreService
		{
		}

		private class ScoreService : IScoreService
		{
		}

		/// <summary>
		/// Finish exposes ReportServiceReady so the test decides when the service becomes ready.
		/// </summary>
		private sealed class SlowService : AsyncService<SlowService>
		{
			public void Finish()
			{
				ReportServiceReady();
			}
		}

		[Fact]
		public void RegisteredServiceResolvesUnderItsInterfaceAndIsGoneAfterRemove()
		{
			var locator = ServiceLocator.Instance;
			var service = new ScoreService();
			var calls = new List<IScoreService>();
			var reference = new ServiceReference<IScoreService>();
			reference.WaitForInstance( instance => calls.Add( instance ) );
			Assert.Empty( calls );
			Assert.Null( reference.Reference );

			locator.RegisterInstance<IScoreService>( service );

			Assert.Same( service, Assert.Single( calls ) );
			Assert.True( reference.IsReady );
			Assert.Same( service, reference.Reference );
			// The service is already registered, so this wait runs its callback immediately and
			// the count becomes 2.
			reference.WaitForInstance( instance => calls.Add( instance ) );
			Assert.Equal( 2, calls.Count );

			locator.Remove<IScoreService>();
			Assert.False( locator.HasService<IScoreService>() );
			Assert.Null( new ServiceReference<IScoreService>().Reference );
		}

		[DependsOn( typeof( SlowService ) )]
		private class NeedsSlowService
		{
		}

		[Fact]
		public void AsyncServiceDependentsRunOnlyOnceItReportsReady()
		{
			var locator = ServiceLocator.Instance;
			var service = new SlowService();
			var log = new List<string>();
			DependsOnAttribute.WaitFor( typeof( NeedsSlowService ), () => log.Add( "ready" ) );
			// This waits for the Registered state, so it fires on registration rather than on
			// readiness.
			default( ServiceReference<SlowService> ).WaitForInstance( instance => log.Add( "registered" ), ServiceInstanceState.Registered );

			locator.RegisterInstance( typeof( SlowService ), service );

			Assert.Equal( new[] { "registered" }, log );
			Assert.False( locator.IsServiceReady<SlowService>() );
			Assert.Null( locator.GetService<SlowService>() );
			// The reference already returns the instance even though GetService still gives null.
			Assert.Same( service, default( ServiceReference<SlowService> ).Reference );

			service.Finish();
			// Finish is called a second time, yet "ready" is logged once.
			service.Finish();

			Assert.Equal( new[] { "registered", "ready" }, log );
			Assert.Same( service, locator.GetService<SlowService>() );
			locator.Remove<SlowService>();
		}
	}
}
