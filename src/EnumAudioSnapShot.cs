/// <summary>
/// The audio mixer's snapshots; each value indexes AudioController.snapshots.
/// </summary>
public enum EnumAudioSnapShot
{
    /// <summary>
    /// Value 0: the mix the game starts with.
    /// </summary>
    MainMenu,
    Loading,
    Slide,
}
