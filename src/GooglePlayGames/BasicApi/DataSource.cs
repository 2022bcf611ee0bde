namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where to read data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read, preferring a locally cached copy.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Read, preferring a newly-fetched copy.
        /// </summary>
        ReadNetworkOnly
    }
}
