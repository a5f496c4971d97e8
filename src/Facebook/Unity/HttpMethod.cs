namespace Facebook.Unity
{
    /// <summary>
    /// Indicates the HTTP Method the Graph API request should use
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET comes first, so it is the enum default.
        /// </summary>
        GET,
        POST,
        DELETE
    }
}
