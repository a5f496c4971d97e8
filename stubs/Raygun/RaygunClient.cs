// Stand-in for Raygun4Unity (Mindscape.Raygun4Unity): crash reports are built and kept in memory, sent nowhere.
using System;
using System.Collections;
using System.Collections.Generic;
using Mindscape.Raygun4Unity.Messages;

namespace Mindscape.Raygun4Unity
{
	public class RaygunClient
	{
		private static readonly List<RaygunMessage> sent = new List<RaygunMessage>();

		private readonly string apiKey;

		public RaygunClient( string apiKey )
		{
			this.apiKey = apiKey;
		}

		/// <summary>
		/// Every report any client has sent in this process, oldest first.
		/// </summary>
		public static IList<RaygunMessage> Sent { get { return sent.AsReadOnly(); } }

		public RaygunIdentifierMessage UserInfo { get; set; }

		public string ApplicationVersion { get; set; }

		/// <summary>
		/// Builds the report from the values the client holds at this moment; later changes to
		/// UserInfo don't alter it.
		/// </summary>
		public void Send( string message, string stackTrace, IList<string> tags = null, IDictionary userCustomData = null )
		{
			var report = new RaygunMessage
			{
				ApiKey = apiKey,
				OccurredOn = DateTime.UtcNow,
				Message = message,
				StackTrace = stackTrace,
				Version = ApplicationVersion,
				Tags = tags == null ? new List<string>() : new List<string>( tags ),
				UserCustomData = new Dictionary<object, object>(),
			};

			if( UserInfo != null )
			{
				report.User = new RaygunIdentifierMessage( UserInfo.Identifier )
				{
					UUID = UserInfo.UUID,
					FullName = UserInfo.FullName,
					FirstName = UserInfo.FirstName,
				};
			}

			if( userCustomData != null )
			{
				foreach( DictionaryEntry entry in userCustomData )
				{
					report.UserCustomData[entry.Key] = entry.Value;
				}
			}

			sent.Add( report );
		}
	}
}

namespace Mindscape.Raygun4Unity.Messages
{
	public class RaygunIdentifierMessage
	{
		public RaygunIdentifierMessage( string user )
		{
			Identifier = user;
		}

		public string Identifier { get; set; }

		public string UUID { get; set; }

		public string FullName { get; set; }

		public string FirstName { get; set; }
	}

	/// <summary>
	/// One crash report as it would have been sent.
	/// </summary>
	public class RaygunMessage
	{
		public string ApiKey { get; set; }
		public DateTime OccurredOn { get; set; }
		public string Message { get; set; }
		public string StackTrace { get; set; }
		public string Version { get; set; }
		public IList<string> Tags { get; set; }
		public IDictionary<object, object> UserCustomData { get; set; }
		public RaygunIdentifierMessage User { get; set; }
	}
}
