/*
 * Overlay states reported to CaptureOverlayStateListener; numbering starts at 1, and no member has
 * the value 0.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
    }
}
