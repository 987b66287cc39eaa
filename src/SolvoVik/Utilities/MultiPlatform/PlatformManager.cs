namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// The platform the game runs as, set once at start.
    /// </summary>
    public static class PlatformManager
    {
        /// <summary>
        /// MOBILE until Init runs.
        /// </summary>
        public static EnumPlatform nowPlatform;

        public static void Init(OPUSPlatformFetcher fetcher)
        {
            nowPlatform = fetcher.FetchPlatform();
        }
    }
}
