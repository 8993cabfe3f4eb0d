// Stands in for Google Play Games' BaseReferenceHolder: owner of a native object pointer.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
    public abstract class BaseReferenceHolder : IDisposable
    {
        private IntPtr selfPointer;
        private bool disposed;

        protected BaseReferenceHolder(IntPtr pointer)
        {
            selfPointer = pointer;
        }

        protected abstract void CallDispose(HandleRef selfPointer);

        protected HandleRef SelfPtr()
        {
            if (disposed)
                throw new InvalidOperationException("Attempted to use object after it was cleaned up");
            return new HandleRef(this, selfPointer);
        }

        /// <summary>Releases the native object once; SelfPtr stays valid during CallDispose.</summary>
        public void Dispose()
        {
            if (disposed)
                return;
            CallDispose(SelfPtr());
            disposed = true;
            selfPointer = IntPtr.Zero;
        }
    }
}
