/*
 * P/Invoke bindings into the native "gpg" library for a capture-overlay listener helper. Construct
 * returns a raw native pointer. The caller wraps that pointer in a HandleRef to attach a
 * state-change callback and later to dispose the helper.
 */
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper
{
    internal static class CaptureOverlayStateListenerHelper
    {
        /// <summary>
        /// Native code holds this delegate only as a function pointer, so managed code must keep
        /// the delegate object referenced for as long as it may be called, or the garbage collector
        /// can reclaim it.
        /// </summary>
        internal delegate void OnCaptureOverlayStateChangedCallback(Types.VideoCaptureOverlayState arg0, IntPtr arg1);

        [DllImport("gpg", EntryPoint = "CaptureOverlayStateListenerHelper_SetOnCaptureOverlayStateChangedCallback")]
        internal static extern void CaptureOverlayStateListenerHelper_SetOnCaptureOverlayStateChangedCallback(HandleRef self, OnCaptureOverlayStateChangedCallback callback, IntPtr callback_arg);

        /// <summary>
        /// The returned pointer is owned by the caller and must eventually be passed to
        /// CaptureOverlayStateListenerHelper_Dispose.
        /// </summary>
        [DllImport("gpg", EntryPoint = "CaptureOverlayStateListenerHelper_Construct")]
        internal static extern IntPtr CaptureOverlayStateListenerHelper_Construct();

        [DllImport("gpg", EntryPoint = "CaptureOverlayStateListenerHelper_Dispose")]
        internal static extern void CaptureOverlayStateListenerHelper_Dispose(HandleRef self);
    }
}
