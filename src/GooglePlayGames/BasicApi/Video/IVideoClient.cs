/*
 * Video capture client: capabilities, capture state and per-mode availability are answered
 * asynchronously through callbacks that carry a ResponseStatus. The client can also show the
 * capture overlay and attach an overlay-state listener.
 */
using System;

namespace GooglePlayGames.BasicApi.Video
{
    public interface IVideoClient
    {
        void GetCaptureCapabilities(Action<ResponseStatus, VideoCapabilities> callback);

        void ShowCaptureOverlay();

        void GetCaptureState(Action<ResponseStatus, VideoCaptureState> callback);

        void IsCaptureAvailable(VideoCaptureMode captureMode, Action<ResponseStatus, bool> callback);

        /// <summary>
        /// Unlike the other queries, this one returns its answer directly instead of through a
        /// callback.
        /// </summary>
        bool IsCaptureSupported();

        void RegisterCaptureOverlayStateChangedListener(CaptureOverlayStateListener listener);

        /// <summary>
        /// Takes no argument, so it does not pick out one listener among several.
        /// </summary>
        void UnregisterCaptureOverlayStateChangedListener();
    }
}
