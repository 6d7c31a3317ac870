/*
 * Binds GTK 4's GdkContentFormats, a reference-counted set of mime types and GTypes, to
 * SafeHandles that track its references. Calls that produce a set return an owned handle, whose
 * release drops one reference and, if SetMemoryPressure ran, the GC pressure it added; calls that
 * read a set accept any ContentFormatsHandle. Unowned handles never unref, so they carry
 * references that native code takes over, such as those UnownedCopy adds. Equality compares the
 * wrapped pointer, so an owned and an unowned handle over one set are equal.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>The native GTK 4 library.</summary>
	internal static class Library
	{
		/// <summary>
		/// Every import in Gdk.Internal resolves against this name, the GDK functions included,
		/// since the GTK 4 library exports them.
		/// </summary>
		internal const string Name = "libgtk-4.so.1";
	}

	/// <summary>Native functions of GdkContentFormats.</summary>
	public static class ContentFormats
	{
		/// <summary>
		/// nMimeTypes must match the array's element count, for example 2 for text/plain and
		/// text/html.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_new")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle New(GLib.Internal.Utf8StringArraySizedHandle mimeTypes, uint nMimeTypes);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_new_for_gtype")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle NewForGtype(GObject.Type type);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_get_type")]
		public static extern GObject.Type GetGType();
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_parse")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle Parse(GLib.Internal.NonNullableUtf8StringHandle @string);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_contain_gtype")]
		public static extern bool ContainGtype(Gdk.Internal.ContentFormatsHandle formats, GObject.Type type);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_contain_mime_type")]
		public static extern bool ContainMimeType(Gdk.Internal.ContentFormatsHandle formats, GLib.Internal.NonNullableUtf8StringHandle mimeType);
		/// <summary>
		/// The array is borrowed from the set and lasts only as long as the set; nMimeTypes reports
		/// the same length that the NULL terminator marks.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_get_mime_types")]
		public static extern GLib.Internal.Utf8StringArrayNullTerminatedUnownedHandle GetMimeTypes(Gdk.Internal.ContentFormatsHandle formats, out nuint nMimeTypes);
		/// <summary>Needs GTK 4.18.</summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_is_empty")]
		public static extern bool IsEmpty(Gdk.Internal.ContentFormatsHandle self);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_match")]
		public static extern bool Match(Gdk.Internal.ContentFormatsHandle first, Gdk.Internal.ContentFormatsHandle second);
		/// <summary>
		/// Gives G_TYPE_INVALID when the sets share no GType.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_match_gtype")]
		public static extern GObject.Type MatchGtype(Gdk.Internal.ContentFormatsHandle first, Gdk.Internal.ContentFormatsHandle second);
		/// <summary>
		/// The handle is NULL-valued when no mime type is shared; otherwise it borrows the first
		/// shared one rather than copying it.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_match_mime_type")]
		public static extern GLib.Internal.NullableUtf8StringUnownedHandle MatchMimeType(Gdk.Internal.ContentFormatsHandle first, Gdk.Internal.ContentFormatsHandle second);
		/// <summary>
		/// Appends the set's text to the given GString instead of returning a new string.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_print")]
		public static extern void Print(Gdk.Internal.ContentFormatsHandle formats, GLib.Internal.StringHandle @string);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_ref")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle Ref(Gdk.Internal.ContentFormatsHandle formats);
		/// <summary>
		/// The returned text is freshly allocated; the owned handle frees it with g_free.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_to_string")]
		public static extern GLib.Internal.NonNullableUtf8StringOwnedHandle ToString(Gdk.Internal.ContentFormatsHandle formats);
		/// <summary>Takes over first.</summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_union")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle Union(Gdk.Internal.ContentFormatsHandle first, Gdk.Internal.ContentFormatsHandle second);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_union_deserialize_gtypes")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle UnionDeserializeGtypes(Gdk.Internal.ContentFormatsHandle formats);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_union_deserialize_mime_types")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle UnionDeserializeMimeTypes(Gdk.Internal.ContentFormatsHandle formats);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_union_serialize_gtypes")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle UnionSerializeGtypes(Gdk.Internal.ContentFormatsHandle formats);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_union_serialize_mime_types")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle UnionSerializeMimeTypes(Gdk.Internal.ContentFormatsHandle formats);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_unref")]
		public static extern void Unref(Gdk.Internal.ContentFormatsHandle formats);
		/// <summary>
		/// Raw-pointer forms of Ref and Unref: ReleaseHandle and the copy helpers hold only the
		/// IntPtr, and a handle that is closing can no longer be marshalled as a SafeHandle.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_ref")]
		internal static extern IntPtr RefPointer(IntPtr formats);
		[DllImport(Library.Name, EntryPoint = "gdk_content_formats_unref")]
		internal static extern void UnrefPointer(IntPtr formats);
	}

	/// <summary>A pointer to a GdkContentFormats; two handles over one pointer are equal.</summary>
	public abstract class ContentFormatsHandle : SafeHandle
	{
		protected ContentFormatsHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		/// <summary>
		/// A NULL result from native code counts as invalid, and SafeHandle skips ReleaseHandle for
		/// it, so NULL is never unreferenced.
		/// </summary>
		public override bool IsInvalid => handle == IntPtr.Zero;
		/// <summary>A new reference for native code to take over; managed code never releases it.</summary>
		public Gdk.Internal.ContentFormatsUnownedHandle UnownedCopy() => new(ContentFormats.RefPointer(handle));
		public override bool Equals(object? obj) => obj is ContentFormatsHandle other && other.handle == handle;
		public override int GetHashCode() => handle.GetHashCode();
	}

	/// <summary>A reference to a GdkContentFormats that is dropped on release.</summary>
	public class ContentFormatsOwnedHandle : ContentFormatsHandle
	{
		/// <summary>An estimate of the native block's size.</summary>
		private const long NativeSize = 64;
		private bool memoryPressure;
		/// <summary>
		/// The marshaller needs this parameterless constructor to build the handle that a native
		/// call returns; it then stores the pointer itself.
		/// </summary>
		public ContentFormatsOwnedHandle() : base(true)
		{
		}
		public ContentFormatsOwnedHandle(IntPtr handle) : base(true)
		{
			SetHandle(handle);
		}
		/// <summary>Takes a new reference of its own.</summary>
		public static Gdk.Internal.ContentFormatsOwnedHandle FromUnowned(IntPtr ptr) => new(ContentFormats.RefPointer(ptr));
		/// <summary>
		/// ReleaseHandle removes the 64 bytes once, however often this ran, so a single call per
		/// handle keeps the GC's count balanced.
		/// </summary>
		public void SetMemoryPressure()
		{
			GC.AddMemoryPressure(NativeSize);
			memoryPressure = true;
		}
		protected override bool ReleaseHandle()
		{
			// Drops only the one reference this handle owns; other handles over the same set keep
			// theirs.
			ContentFormats.UnrefPointer(handle);
			if (memoryPressure)
				GC.RemoveMemoryPressure(NativeSize);
			return true;
		}
	}

	/// <summary>A reference to a GdkContentFormats that managed code never drops.</summary>
	public class ContentFormatsUnownedHandle : ContentFormatsHandle
	{
		public ContentFormatsUnownedHandle(IntPtr handle) : base(false)
		{
			SetHandle(handle);
		}
		protected override bool ReleaseHandle() => true;
	}
}
