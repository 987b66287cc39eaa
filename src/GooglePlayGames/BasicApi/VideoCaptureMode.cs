/*
 * Capture target passed to IVideoClient.IsCaptureAvailable, with -1 reserved for an unknown mode.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }
}
