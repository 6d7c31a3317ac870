/*
 * Exposes the native state of a GdkContentSerializer, the object that a serialize function
 * receives: the GValue to write and its GType, the mime type and output stream to write into, the
 * I/O priority, the cancellable, and user and task data. That function writes the value to the
 * stream in that mime type, then completes the operation with ReturnSuccess or ReturnError.
 * ReturnError takes over the error, so it must get one that native code may free, such as an
 * error's UnownedCopy. Calls take the serializer's raw pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>A pointer to a GdkContentSerializer.</summary>
	public class ContentSerializerHandle : GObject.Internal.ObjectHandle
	{
		public ContentSerializerHandle(IntPtr handle) : base(handle)
		{
		}
	}

	/// <summary>Native functions of GdkContentSerializer.</summary>
	public static class ContentSerializer
	{
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_type")]
		public static extern GObject.Type GetGType();
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_cancellable")]
		public static extern IntPtr GetCancellable(IntPtr serializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_gtype")]
		public static extern GObject.Type GetGtype(IntPtr serializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_mime_type")]
		public static extern GLib.Internal.NonNullableUtf8StringUnownedHandle GetMimeType(IntPtr serializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_output_stream")]
		public static extern IntPtr GetOutputStream(IntPtr serializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_priority")]
		public static extern int GetPriority(IntPtr serializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_task_data")]
		public static extern IntPtr GetTaskData(IntPtr serializer);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_user_data")]
		public static extern IntPtr GetUserData(IntPtr serializer);
		/// <summary>
		/// The value is borrowed from the serializer and is only read.
		/// </summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_get_value")]
		public static extern GObject.Internal.ValueUnownedHandle GetValue(IntPtr serializer);
		/// <summary>Takes over error.</summary>
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_return_error")]
		public static extern void ReturnError(IntPtr serializer, GLib.Internal.ErrorHandle error);
		[DllImport(Library.Name, EntryPoint = "gdk_content_serializer_return_success")]
		public static extern void ReturnSuccess(IntPtr serializer);
	}
}
