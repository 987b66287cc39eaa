/*
 * Callback interface that is notified whenever the video capture overlay changes to a new
 * VideoCaptureOverlayState.
 */
namespace GooglePlayGames.BasicApi.Video
{
    public interface CaptureOverlayStateListener
    {
        void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
    }
}
