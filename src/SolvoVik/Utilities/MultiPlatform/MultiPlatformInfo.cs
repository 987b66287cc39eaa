namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// One platform's entry of a multi-platform component's settings.
    /// </summary>
    [System.Serializable]
    public class MultiPlatformInfo
    {
        public EnumPlatform platform;

        /// <summary>
        /// False until a value has been saved into this entry.
        /// </summary>
        public bool isInit;
    }
}
