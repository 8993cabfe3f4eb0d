// Stands in for Google Play Games' NativeVideoCapabilities: wrapper of a native video-capabilities object.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
    public class NativeVideoCapabilities : BaseReferenceHolder
    {
        internal NativeVideoCapabilities(IntPtr selfPtr)
            : base(selfPtr)
        {
        }

        protected override void CallDispose(HandleRef selfPointer)
        {
            // The stand-in's capabilities own nothing native.
        }

        public static NativeVideoCapabilities FromPointer(IntPtr pointer)
        {
            return pointer.Equals(IntPtr.Zero) ? null : new NativeVideoCapabilities(pointer);
        }
    }
}
