/*
 * Checks the wrapper of the native content-provider class structure: a new ContentProviderClass is
 * a zero-filled block of the struct's size, wrappers compare by handle, and the managed handle
 * copies a given struct into its memory or leaves it all zeros.
 */
using System.Runtime.InteropServices;
using Xunit;

namespace Gdk.Tests
{
	public class ContentProviderClassTests
	{
		private static bool IsZeroed(System.IntPtr block)
		{
			var bytes = new byte[Marshal.SizeOf<Gdk.Internal.ContentProviderClassData>()];
			Marshal.Copy(block, bytes, 0, bytes.Length);
			return System.Array.TrueForAll(bytes, b => b == 0);
		}

		[Fact]
		public void NewClassIsAZeroedBlockEqualByHandle()
		{
			// On a 64-bit build the 17-pointer ParentClass and the 8-pointer Padding take 200 of
			// these bytes.
			Assert.Equal(264, Marshal.SizeOf<Gdk.Internal.ContentProviderClassData>());
			var providerClass = new Gdk.ContentProviderClass();
			Assert.True(IsZeroed(providerClass.Handle.DangerousGetHandle()));
			// Wrapping the same handle gives an equal wrapper, and a second new class is not
			// equal. Both wrappers share one SafeHandle, so disposing it through the first closes
			// it for the second.
			var same = new Gdk.ContentProviderClass(providerClass.Handle);
			Assert.Equal(providerClass, same);
			Assert.Equal(providerClass.GetHashCode(), same.GetHashCode());
			Assert.NotEqual(providerClass, new Gdk.ContentProviderClass());
			providerClass.Handle.Dispose();
			Assert.True(same.Handle.IsClosed);
		}

		[Fact]
		public void ManagedHandleHoldsItsDataOrZeros()
		{
			var data = new Gdk.Internal.ContentProviderClassData { ContentChanged = 42, GetValue = 4242, ParentClass = new System.IntPtr[17], Padding = new System.IntPtr[8] };
			using var filled = Gdk.Internal.ContentProviderClassManagedHandle.Create(data);
			var read = Marshal.PtrToStructure<Gdk.Internal.ContentProviderClassData>(filled.DangerousGetHandle());
			// RefFormats was not set in data, so it reads back as zero.
			Assert.Equal(((System.IntPtr)42, (System.IntPtr)4242, System.IntPtr.Zero), (read.ContentChanged, read.GetValue, read.RefFormats));
			using var zeroed = Gdk.Internal.ContentProviderClassManagedHandle.Create();
			Assert.True(IsZeroed(zeroed.DangerousGetHandle()));
		}
	}
}
