namespace Facebook.Unity
{
    /// <summary>
    /// Result of an access token refresh request.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// The refreshed token carried by this result.
        /// </summary>
        AccessToken AccessToken { get; } 
    }
}
