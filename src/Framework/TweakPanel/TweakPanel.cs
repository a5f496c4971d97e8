/*
 * Gives the rest of the code one static entry point to the tweak panel service. Everything is
 * gated on the build config's UseTweakPanel flag. Registrations and actions that arrive before the
 * service reaches the Ready state are queued in two static lists. OnTweakPanelReady forwards the
 * queued items in arrival order and then empties the lists. After that, calls go straight to the
 * service.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.ResourceAssets.Utils;
using Pelsara.Jalribex.Build;

namespace Pelsara.Framework.TweakPanel
{
	public static class TweakPanel
	{
		private static readonly ServiceReference< ITweakPanelService > tweakPanelService = new ServiceReference<ITweakPanelService>();
		
		private static List<object> tweakableObjects = new List<object>();
		private static List<TweakAction> tweakActions = new List<TweakAction>();

		/// <summary>
		/// Runs on first use of any static member. It passes the build flag to the display
		/// controller before the early return, so the controller learns the flag even when the
		/// panel is off.
		/// </summary>
		static TweakPanel()
		{
			TweakPanelDisplayController.SetUseTweakPanel( BuildHasTweakPanel );

			if( !BuildHasTweakPanel )
			{
				return;
			}
			
			// The callback fires once the service is Ready, which is the same state
			// RegisterTweakableObject and AddTweakAction test before deciding to queue.
			tweakPanelService.WaitForInstance( OnTweakPanelReady, ServiceInstanceState.Ready );
		}
		
		private static void OnTweakPanelReady( ITweakPanelService instance )
		{
			for( int i = 0; i < tweakableObjects.Count; i++ )
			{
				instance.RegisterTweakableObject( tweakableObjects[ i ] );
			}
			// Clearing matters because later calls bypass the queue once IsReady is true, so
			// nothing is forwarded twice.
			tweakableObjects.Clear();

			for( int i = 0; i < tweakActions.Count; i++ )
			{
				instance.AddTweakAction( tweakActions[ i ].Target, tweakActions[ i ].Action, tweakActions[ i ].Name, tweakActions[ i ].DoAfterAction  );
			}
			tweakActions.Clear();
		}
		
		public static void RegisterTweakableObject( object instance )
		{
			if( !BuildHasTweakPanel )
			{
				return;
			}
			
			if( !tweakPanelService.IsReady )
			{
				tweakableObjects.Add( instance );
				return;
			}

			tweakPanelService.Reference.RegisterTweakableObject( instance );
		}

		public static void UnregisterTweakableObject( object instance )
		{
			if( !BuildHasTweakPanel )
			{
				return;
			}
			
			// Nothing was queued for removal, so an unregister before the service is ready is
			// simply dropped.
			if( !tweakPanelService.IsReady || tweakPanelService.CachedReference == null )
			{
				return;
			}

			tweakPanelService.Reference.UnregisterTweakableObject( instance );
		}

		public static void AddTweakAction( object target, Action action, string name, DoAfterAction doAfterAction = DoAfterAction.Refresh )
		{
			if( !BuildHasTweakPanel )
			{
				return;
			}
			
			if( !tweakPanelService.IsReady )
			{
				tweakActions.Add( new TweakAction( target, action, name, doAfterAction ) );
				return;
			}

			tweakPanelService.Reference.AddTweakAction( target, action, name, doAfterAction );
		}
		
		/// <summary>
		/// Re-reads the singleton build config on every access rather than caching the value.
		/// </summary>
		public static bool BuildHasTweakPanel
		{
			get
			{
				if( !SingletonScriptableObject<BuildEnvironment>.Instance.BuildConfig.UseTweakPanel )
				{
					return false;
				}

				return true;
			}
		}

		public static bool IsOpen
		{
			get
			{
				if( !BuildHasTweakPanel )
				{
					return false;
				}
				
				if( !tweakPanelService.IsReady )
				{
					return false;
				}
				
				return tweakPanelService.Reference.IsOpen();
			}
		}
	}
}
