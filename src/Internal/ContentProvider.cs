/*
 * Binds GdkContentProvider, a GObject that offers data in a set of formats: NewForBytes offers a
 * GBytes under one mime type, and NewForValue offers a GValue under its GType. A consumer asks
 * RefFormats for the formats, then either fills a GValue with GetValue or starts
 * WriteMimeTypeAsync to a stream and ends it with WriteMimeTypeFinish from the callback.
 * ContentChanged tells listeners that the offered data changed. Objects are passed as raw
 * pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>A pointer to a GdkContentProvider.</summary>
	public class ContentProviderHandle : GObject.Internal.ObjectHandle
	{
		public ContentProviderHandle(IntPtr handle) : base(handle)
		{
		}
	}

	/// <summary>Native functions of GdkContentProvider.</summary>
	public static class ContentProvider
	{
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_new_for_bytes")]
		public static extern IntPtr NewForBytes(GLib.Internal.NonNullableUtf8StringHandle mimeType, GLib.Internal.BytesHandle bytes);
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_new_for_value")]
		public static extern IntPtr NewForValue(GObject.Internal.ValueHandle value);
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_get_type")]
		public static extern GObject.Type GetGType();
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_content_changed")]
		public static extern void ContentChanged(IntPtr provider);
		/// <summary>
		/// Returns false and sets error when the provider cannot supply the value's type; the value
		/// must be initialized to that type before the call.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_get_value")]
		public static extern bool GetValue(IntPtr provider, GObject.Internal.ValueHandle value, out GLib.Internal.ErrorOwnedHandle error);
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_ref_formats")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle RefFormats(IntPtr provider);
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_ref_storable_formats")]
		public static extern Gdk.Internal.ContentFormatsOwnedHandle RefStorableFormats(IntPtr provider);
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_write_mime_type_async")]
		public static extern void WriteMimeTypeAsync(IntPtr provider, GLib.Internal.NonNullableUtf8StringHandle mimeType, IntPtr stream, int ioPriority, IntPtr cancellable, Gio.Internal.AsyncReadyCallback? callback, IntPtr userData);
		[DllImport(Library.Name, EntryPoint = "gdk_content_provider_write_mime_type_finish")]
		public static extern bool WriteMimeTypeFinish(IntPtr provider, IntPtr result, out GLib.Internal.ErrorOwnedHandle error);
	}
}
