/*
 * Exposes the native state of a GdkContentDeserializer, the object that a deserialize function
 * receives: the mime type and input stream to read, the GType and GValue to fill, the I/O
 * priority, the cancellable, and user and task data. That function reads the stream, fills the
 * value, then completes the operation with ReturnSuccess or ReturnError. Every call takes the
 * deserializer's raw pointer, which ContentDeserializerHandle wraps as a GObject.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>A pointer to a GdkContentDeserializer.</summary>
	public class ContentDeserializerHandle : GObject.Internal.ObjectHandle
	{
		public ContentDeserializerHandle(IntPtr handle) : base(handle)
		{
		}
	}

	/// <summary>Native functions of GdkContentDeserializer.</summary>
	public static class ContentDeserializer
	{
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_type")]
		public static extern GObject.Type GetGType();
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_cancellable")]
		public static extern IntPtr GetCancellable(IntPtr deserializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_gtype")]
		public static extern GObject.Type GetGtype(IntPtr deserializer);
		/// <summary>
		/// The mime type stays owned by the deserializer; the unowned handle never frees it.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_mime_type")]
		public static extern GLib.Internal.NonNullableUtf8StringUnownedHandle GetMimeType(IntPtr deserializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_input_stream")]
		public static extern IntPtr GetInputStream(IntPtr deserializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_priority")]
		public static extern int GetPriority(IntPtr deserializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_task_data")]
		public static extern IntPtr GetTaskData(IntPtr deserializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_user_data")]
		public static extern IntPtr GetUserData(IntPtr deserializer);
		/// <summary>
		/// The value belongs to the deserializer, so it is filled in place before ReturnSuccess.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_get_value")]
		public static extern GObject.Internal.ValueUnownedHandle GetValue(IntPtr deserializer);
		/// <summary>Takes over error.</summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_return_error")]
		public static extern void ReturnError(IntPtr deserializer, GLib.Internal.ErrorHandle error);
		[DllImport(Library.Name, EntryPoint = "gdk_content_deserializer_return_success")]
		public static extern void ReturnSuccess(IntPtr deserializer);
	}
}
