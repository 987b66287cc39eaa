namespace SolvoVik.Utilities.IAP
{
    /// <summary>
    /// The store a product id belongs to.
    /// </summary>
    public enum EnumUnityIAPStore
    {
        APPLE_APPSTORE,
        GOOGLE_PLAY
    }
}
