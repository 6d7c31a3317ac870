/*
 * Holds a PaintableInterfaceData value in a block from AllocHGlobal, sized by Marshal.SizeOf, and
 * frees that block in ReleaseHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
    public class PaintableInterfaceManagedHandle : PaintableInterfaceHandle
    {
        public static new PaintableInterfaceHandle Create(PaintableInterfaceData? data = null)
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<PaintableInterfaceData>());
            if (data != null)
            {
                Marshal.StructureToPtr(data.Value, p, false);
            }
            else
            {
                Marshal.StructureToPtr(default(PaintableInterfaceData), p, false);
            }
            return new PaintableInterfaceManagedHandle(p);
        }

        /// <summary>
        /// Only Create calls this, so every instance wraps memory from AllocHGlobal, which the
        /// FreeHGlobal in ReleaseHandle requires.
        /// </summary>
        private PaintableInterfaceManagedHandle(IntPtr handle) : base(true)
        {
            SetHandle(handle);
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(handle);
            // Returning true reports that the release succeeded.
            return true;
        }
    }
}
