/*
 * Places KeymapKeyData in unmanaged memory: Create allocates and fills the block, the private
 * constructor binds its address to the handle, and ReleaseHandle later frees it with FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
    public class KeymapKeyManagedHandle : KeymapKeyHandle
    {
        public static new KeymapKeyHandle Create(KeymapKeyData? data = null)
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<KeymapKeyData>());
            if (data != null)
            {
                // The last argument is false because the fresh block holds no earlier structure to
                // clean up.
                Marshal.StructureToPtr(data.Value, p, false);
            }
            else
            {
                Marshal.StructureToPtr(default(KeymapKeyData), p, false);
            }
            return new KeymapKeyManagedHandle(p);
        }

        private KeymapKeyManagedHandle(IntPtr handle) : base(true)
        {
            SetHandle(handle);
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(handle);
            return true;
        }
    }
}
