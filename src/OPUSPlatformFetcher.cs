using SolvoVik.Utilities.MultiPlatform;

/// <summary>
/// Tells PlatformManager which platform this build is for.
/// </summary>
public class OPUSPlatformFetcher
{
    public static readonly OPUSPlatformFetcher Instance = new OPUSPlatformFetcher();

    /// <summary>
    /// This is the mobile (Android) build: ConstValue.GAME_GROUP is Mobile and MainController
    /// holds the Android IAP key.
    /// </summary>
    public EnumPlatform FetchPlatform()
    {
        return EnumPlatform.MOBILE;
    }
}
