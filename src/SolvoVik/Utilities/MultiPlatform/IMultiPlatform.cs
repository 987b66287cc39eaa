namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// A component that keeps its settings per platform.
    /// </summary>
    public interface IMultiPlatform
    {
        void SaveMultiInfo(EnumPlatform savePlatform);

        void LoadMultiInfo(EnumPlatform savePlatform);
    }
}
