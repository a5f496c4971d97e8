/*
 * Single objective that completes on a successful Facebook login. RegisterEvents attaches the
 * login handler only once the Facebook service instance reaches the Ready state.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Jalribex.Backend.Facebook;
using Pelsara.Jalribex.Sheets;
using System;

namespace Pelsara.Jalribex.Gameplay.Objectives
{
	public class ConnectWithFacebookObjective : SingleObjective
	{
		[NonSerialized]
		private static ServiceReference<SaraFacebookService> facebookService;

		#region Properties

		public override string Description
		{
			get
			{
				return "Connect with Facebook";
			}
		}

		public override ObjectiveType Type
		{
			get
			{
				return ObjectiveType.ConnectWithFacebook;
			}
		}

		#endregion

		protected override void GenerateContent()
		{
		}

		protected override void ReadSettings(ObjectiveSettings settings)
		{
		}

		protected override void RegisterEvents()
		{
			facebookService.WaitForInstance( delegate( SaraFacebookService instance )
			{
				facebookService.Reference.OnLoginSuccessEvent += OnFacebookLogin;
			}, ServiceInstanceState.Ready );
		}

		private void OnFacebookLogin()
		{
			Complete();
		}

		protected override void UnregisterEvents()
		{
			// The handler is detached only when a cached service reference exists; otherwise
			// nothing is unsubscribed.
			if ( facebookService.CachedReference != null )
			{
				facebookService.CachedReference.OnLoginSuccessEvent -= OnFacebookLogin;
			}
		}
	}
}
