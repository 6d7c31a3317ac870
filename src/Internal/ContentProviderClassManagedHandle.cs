/*
 * Allocates an unmanaged block sized to the marshaled ContentProviderClassData, copies a given
 * value or a zeroed default into it, and wraps the pointer in a handle whose ReleaseHandle frees
 * it with FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
    public class ContentProviderClassManagedHandle : ContentProviderClassHandle
    {
        public static ContentProviderClassHandle Create(ContentProviderClassData? data = null)
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<ContentProviderClassData>());
            // A null argument still writes default(ContentProviderClassData), so the new block
            // never keeps uninitialized bytes.
            if (data != null)
            {
                Marshal.StructureToPtr(data.Value, p, false);
            }
            else
            {
                Marshal.StructureToPtr(default(ContentProviderClassData), p, false);
            }
            return new ContentProviderClassManagedHandle(p);
        }

        private ContentProviderClassManagedHandle(IntPtr handle) : base(true)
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
