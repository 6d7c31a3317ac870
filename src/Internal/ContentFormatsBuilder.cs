/*
 * Binds GdkContentFormatsBuilder, a reference-counted collector of mime types, GTypes and whole
 * format sets that turns them into one GdkContentFormats. ToFormats makes a set and leaves the
 * builder open for more entries. FreeToFormats also makes a set but takes over the builder, so it
 * needs a reference that managed code will not drop, such as the one UnownedCopy gives. The
 * handles follow the ContentFormats pattern: owned ones unref on release and remove any memory
 * pressure they added, unowned ones never unref, and equality compares pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>Native functions of GdkContentFormatsBuilder.</summary>
	public static class ContentFormatsBuilder
	{
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_new")]
		public static extern Gdk.Internal.ContentFormatsBuilderOwnedHandle New();
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_get_type")]
		public static extern GObject.Type GetGType();
		/// <summary>
		/// Copies each entry of the set into the builder, skipping any that were already added.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_add_formats")]
		public static extern void AddFormats(Gdk.Internal.ContentFormatsBuilderHandle builder, Gdk.Internal.ContentFormatsHandle formats);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_add_gtype")]
		public static extern void AddGtype(Gdk.Internal.ContentFormatsBuilderHandle builder, GObject.Type type);
		/// <summary>
		/// Adding a mime type twice keeps one entry: adding text/html again leaves the list
		/// unchanged.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_add_mime_type")]
		public static extern void AddMimeType(Gdk.Internal.ContentFormatsBuilderHandle builder, GLib.Internal.NonNullableUtf8StringHandle mimeType);
		/// <summary>Takes over builder.</summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_free_to_formats")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle FreeToFormats(Gdk.Internal.ContentFormatsBuilderHandle builder);
		/// <summary>Returns builder itself, as a borrowed pointer.</summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_ref")]
		public static extern Gdk.Internal.ContentFormatsBuilderUnownedHandle Ref(Gdk.Internal.ContentFormatsBuilderHandle builder);
		/// <summary>
		/// The builder stays usable, so more entries can follow, and a later call makes a larger
		/// set.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_to_formats")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle ToFormats(Gdk.Internal.ContentFormatsBuilderHandle builder);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_unref")]
		public static extern void Unref(Gdk.Internal.ContentFormatsBuilderHandle builder);
		/// <summary>
		/// Raw-pointer forms used by ReleaseHandle, FromUnowned and the copy methods, which hold
		/// only the IntPtr.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_ref")]
		internal static extern IntPtr RefPointer(IntPtr builder);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_builder_unref")]
		internal static extern void UnrefPointer(IntPtr builder);
	}

	/// <summary>A pointer to a GdkContentFormatsBuilder; two handles over one pointer are equal.</summary>
	public abstract class ContentFormatsBuilderHandle : SafeHandle
	{
		protected ContentFormatsBuilderHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		/// <summary>
		/// A NULL pointer counts as invalid, so a failed creation is never unreferenced.
		/// </summary>
		public override bool IsInvalid => handle == IntPtr.Zero;
		/// <summary>A new reference for native code to take over; managed code never releases it.</summary>
		public Gdk.Internal.ContentFormatsBuilderUnownedHandle UnownedCopy() => new(ContentFormatsBuilder.RefPointer(handle));
		/// <summary>A new reference that managed code owns.</summary>
		public Gdk.Internal.ContentFormatsBuilderOwnedHandle OwnedCopy() => new(ContentFormatsBuilder.RefPointer(handle));
		public override bool Equals(object? obj) => obj is ContentFormatsBuilderHandle other && other.handle == handle;
		public override int GetHashCode() => handle.GetHashCode();
	}

	/// <summary>A reference to a GdkContentFormatsBuilder that is dropped on release.</summary>
	public class ContentFormatsBuilderOwnedHandle : ContentFormatsBuilderHandle
	{
		/// <summary>An estimate of the native block's size.</summary>
		private const long NativeSize = 32;
		private bool memoryPressure;
		public ContentFormatsBuilderOwnedHandle() : base(true)
		{
		}
		public ContentFormatsBuilderOwnedHandle(IntPtr handle) : base(true)
		{
			SetHandle(handle);
		}
		/// <summary>Takes a new reference of its own.</summary>
		public static Gdk.Internal.ContentFormatsBuilderOwnedHandle FromUnowned(IntPtr ptr) => new(ContentFormatsBuilder.RefPointer(ptr));
		/// <summary>
		/// The flag records only that pressure was added, so ReleaseHandle removes the 32 bytes
		/// once; call this at most once per handle.
		/// </summary>
		public void SetMemoryPressure()
		{
			GC.AddMemoryPressure(NativeSize);
			memoryPressure = true;
		}
		protected override bool ReleaseHandle()
		{
			// Drops the one reference this handle owns; if it was the last one, the builder is
			// freed.
			ContentFormatsBuilder.UnrefPointer(handle);
			if (memoryPressure)
				GC.RemoveMemoryPressure(NativeSize);
			return true;
		}
	}

	/// <summary>A reference to a GdkContentFormatsBuilder that managed code never drops.</summary>
	public class ContentFormatsBuilderUnownedHandle : ContentFormatsBuilderHandle
	{
		/// <summary>
		/// Lets the marshaller create the handle that Ref returns before it sets the pointer.
		/// </summary>
		public ContentFormatsBuilderUnownedHandle() : base(false)
		{
		}
		public ContentFormatsBuilderUnownedHandle(IntPtr handle) : base(false)
		{
			SetHandle(handle);
		}
		protected override bool ReleaseHandle() => true;
	}
}
