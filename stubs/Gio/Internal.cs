// Stand-in for the Gio binding's native layer: the libgio imports that the Gdk library and the other
// stand-ins use, and the native side of AsyncReadyCallback.
using System;
using System.Runtime.InteropServices;

namespace Gio.Internal
{
	/// <summary>
	/// Declares the libgio entry points that the Gio wrapper classes call, and a handler that keeps
	/// a managed AsyncReadyCallback reachable through a GCHandle until native code calls it once,
	/// then frees that handle before passing on the wrapped source object and result.
	/// </summary>
	internal static class Library
	{
		internal const string Name = "libgio-2.0.so.0";
	}

	public delegate void AsyncReadyCallback(IntPtr sourceObject, IntPtr res, IntPtr data);

	/// <summary>The native side of a Gio.AsyncReadyCallback, kept alive until it has run once.</summary>
	public sealed class AsyncReadyCallbackAsyncHandler
	{
		private readonly Gio.AsyncReadyCallback? managed;
		private GCHandle self;
		public AsyncReadyCallback? NativeCallback { get; }
		public AsyncReadyCallbackAsyncHandler(Gio.AsyncReadyCallback? managed)
		{
			if (managed is null)
				return;
			this.managed = managed;
			NativeCallback = Callback;
			self = GCHandle.Alloc(this);
		}
		private void Callback(IntPtr sourceObject, IntPtr res, IntPtr data)
		{
			self.Free();
			managed!(GObject.Internal.InstanceWrapper.WrapNullableHandle<GObject.Object>(sourceObject, false), GObject.Internal.InstanceWrapper.WrapHandle<Gio.AsyncResultHelper>(res, false));
		}
	}

	/// <summary>libgio's GAsyncResult functions.</summary>
	public static class AsyncResult
	{
		[DllImport(Library.Name, EntryPoint = "g_async_result_get_source_object")]
		public static extern IntPtr GetSourceObject(IntPtr res);
		[DllImport(Library.Name, EntryPoint = "g_async_result_get_user_data")]
		public static extern IntPtr GetUserData(IntPtr res);
		[DllImport(Library.Name, EntryPoint = "g_async_result_is_tagged")]
		public static extern bool IsTagged(IntPtr res, IntPtr sourceTag);
		[DllImport(Library.Name, EntryPoint = "g_async_result_legacy_propagate_error")]
		public static extern bool LegacyPropagateError(IntPtr res, out GLib.Internal.ErrorOwnedHandle error);
	}

	public static class Cancellable
	{
		[DllImport(Library.Name, EntryPoint = "g_cancellable_new")]
		public static extern IntPtr New();
	}

	public static class InputStream
	{
		[DllImport(Library.Name, EntryPoint = "g_input_stream_read")]
		public static extern nint Read(GObject.Internal.ObjectHandle stream, ref byte buffer, nuint count, IntPtr cancellable, out GLib.Internal.ErrorOwnedHandle error);
	}

	public static class MemoryInputStream
	{
		[DllImport(Library.Name, EntryPoint = "g_memory_input_stream_new_from_bytes")]
		public static extern IntPtr NewFromBytes(GLib.Internal.BytesHandle bytes);
	}

	public static class OutputStream
	{
		[DllImport(Library.Name, EntryPoint = "g_output_stream_write")]
		public static extern nint Write(GObject.Internal.ObjectHandle stream, ref byte buffer, nuint count, IntPtr cancellable, out GLib.Internal.ErrorOwnedHandle error);
	}

	public static class MemoryOutputStream
	{
		[DllImport(Library.Name, EntryPoint = "g_memory_output_stream_new_resizable")]
		public static extern IntPtr NewResizable();
		[DllImport(Library.Name, EntryPoint = "g_memory_output_stream_get_data")]
		public static extern IntPtr GetData(GObject.Internal.ObjectHandle stream);
		[DllImport(Library.Name, EntryPoint = "g_memory_output_stream_get_data_size")]
		public static extern nuint GetDataSize(GObject.Internal.ObjectHandle stream);
	}
}
