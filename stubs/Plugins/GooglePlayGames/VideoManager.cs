// Stands in for Google Play Games' native video manager: responses live in a managed table.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper
{
    public static class VideoManager
    {
        private static readonly Dictionary<IntPtr, KeyValuePair<CommonErrorStatus.ResponseStatus, IntPtr>> responses =
            new Dictionary<IntPtr, KeyValuePair<CommonErrorStatus.ResponseStatus, IntPtr>>();
        private static long nextPointer = 1;

        /// <summary>Makes a capture-capabilities response, as the native side would, and returns its pointer.</summary>
        public static IntPtr AddCaptureCapabilitiesResponse(CommonErrorStatus.ResponseStatus status, IntPtr videoCapabilities)
        {
            IntPtr pointer = new IntPtr(nextPointer++);
            responses[pointer] = new KeyValuePair<CommonErrorStatus.ResponseStatus, IntPtr>(status, videoCapabilities);
            return pointer;
        }

        public static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self)
        {
            responses.Remove(self.Handle);
        }

        /// <summary>ERROR_INTERNAL for a pointer that is not (or no longer) a response.</summary>
        public static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self)
        {
            return responses.TryGetValue(self.Handle, out var response) ? response.Key : CommonErrorStatus.ResponseStatus.ERROR_INTERNAL;
        }

        public static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
        {
            return responses.TryGetValue(self.Handle, out var response) ? response.Value : IntPtr.Zero;
        }
    }
}
