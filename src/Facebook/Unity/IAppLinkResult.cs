using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Result of a request for an app link.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the Target URL for the application.
        /// </summary>
        /// <value>The URL.</value>
        string Url { get; }

        /// <summary>
        /// Gets the android target URL.
        /// </summary>
        /// <value>The android target URL.</value>
        string TargetUrl { get; }

        /// <summary>
        /// Gets a reference for the app link.
        /// </summary>
        /// <value>The ref.</value>
        string Ref { get; }

        /// <summary>
        /// Gets a dictionary for deferred applink data.
        /// </summary>
        /// <value>The extras.</value>
        IDictionary<string, object> Extras { get; } 
    }
}
