/*
 * Copies a TimeCoordData value, or a zeroed default when none is passed, into newly allocated
 * unmanaged memory and returns a handle that frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
    public class TimeCoordManagedHandle : TimeCoordHandle
    {
        public static new TimeCoordHandle Create(TimeCoordData? data = null)
        {
            // SizeOf gives the marshaled size, which can differ from the managed layout.
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<TimeCoordData>());
            if (data != null)
            {
                Marshal.StructureToPtr(data.Value, p, false);
            }
            else
            {
                Marshal.StructureToPtr(default(TimeCoordData), p, false);
            }
            return new TimeCoordManagedHandle(p);
        }

        private TimeCoordManagedHandle(IntPtr handle) : base(true)
        {
            SetHandle(handle);
        }

        /// <summary>
        /// Frees the block that Create allocated once the handle is released.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(handle);
            return true;
        }
    }
}
