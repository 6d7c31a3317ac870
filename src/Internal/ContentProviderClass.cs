using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>GdkContentProviderClass: a GObjectClass, the signal and vfunc pointers, and padding.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ContentProviderClassData
	{
		/// <summary>The GObjectClass, seventeen pointer-sized words.</summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
		public IntPtr[] ParentClass;
		public IntPtr ContentChanged;
		public IntPtr AttachClipboard;
		public IntPtr DetachClipboard;
		public IntPtr RefFormats;
		public IntPtr RefStorableFormats;
		public IntPtr WriteMimeTypeAsync;
		public IntPtr WriteMimeTypeFinish;
		public IntPtr GetValue;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public IntPtr[] Padding;
	}

	/// <summary>A pointer to a GdkContentProviderClass block; two handles over one pointer are equal.</summary>
	public abstract class ContentProviderClassHandle : SafeHandle
	{
		protected ContentProviderClassHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		public override bool Equals(object? obj) => obj is ContentProviderClassHandle other && other.handle == handle;
		public override int GetHashCode() => handle.GetHashCode();
	}

	/// <summary>A block from GLib's allocator, freed on release.</summary>
	public class ContentProviderClassOwnedHandle : ContentProviderClassHandle
	{
		private ContentProviderClassOwnedHandle() : base(true)
		{
		}
		/// <summary>A new zeroed block the size of GdkContentProviderClass.</summary>
		public static Gdk.Internal.ContentProviderClassOwnedHandle Create()
		{
			var result = new Gdk.Internal.ContentProviderClassOwnedHandle();
			result.SetHandle(GLib.Internal.Functions.Malloc0((nuint)Marshal.SizeOf<ContentProviderClassData>()));
			return result;
		}
		protected override bool ReleaseHandle()
		{
			GLib.Internal.Functions.Free(handle);
			return true;
		}
	}
}
