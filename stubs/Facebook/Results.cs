// Stand-in for the Facebook SDK (Facebook.Unity): the result types the calls answer with, and the access token.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Facebook.Unity
{
	public interface IResult
	{
		/// <summary>
		/// Null when the call worked.
		/// </summary>
		string Error { get; }

		IDictionary<string, object> ResultDictionary { get; }

		string RawResult { get; }

		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
		IList<object> ResultList { get; }
	}

	/// <summary>
	/// The answer of one call: an error, a cancel, or a JSON body given as nested dictionaries and lists.
	/// </summary>
	internal class Result : ILoginResult, IGraphResult
	{
		private Result() { }

		public string Error { get; private set; }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public IList<object> ResultList { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }
		public AccessToken AccessToken { get; private set; }

		internal static Result Success( IDictionary<string, object> body, AccessToken token = null )
		{
			object data;
			return new Result
			{
				ResultDictionary = body,
				ResultList = body.TryGetValue( "data", out data ) ? data as IList<object> : null,
				RawResult = JsonConvert.SerializeObject( body ),
				AccessToken = token,
			};
		}

		internal static Result Failure( string error )
		{
			var body = new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "message", error } } } };
			return new Result { Error = error, RawResult = JsonConvert.SerializeObject( body ) };
		}

		internal static Result Cancel()
		{
			var body = new Dictionary<string, object> { { "cancelled", true } };
			return new Result { Cancelled = true, ResultDictionary = body, RawResult = JsonConvert.SerializeObject( body ) };
		}
	}

	public class AccessToken
	{
		internal AccessToken( string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions )
		{
			TokenString = tokenString;
			UserId = userId;
			ExpirationTime = expirationTime;
			LastRefresh = DateTime.UtcNow;
			Permissions = new List<string>( permissions );
		}

		/// <summary>
		/// Null while nobody is logged in.
		/// </summary>
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
		public string UserId { get; private set; }
		public DateTime? LastRefresh { get; private set; }
	}
}
