// Stand-in for the Gio binding: only the members that the Gdk library, its tests and its example call,
// working through libgio.
using System;

namespace Gio
{
	/// <summary>The result of an asynchronous operation.</summary>
	public interface AsyncResult
	{
		GObject.Object? GetSourceObject();
		IntPtr GetUserData();
		bool IsTagged(IntPtr sourceTag);
		bool LegacyPropagateError();
	}

	/// <summary>Called when an asynchronous operation has finished.</summary>
	public delegate void AsyncReadyCallback(GObject.Object? sourceObject, Gio.AsyncResult res);

	/// <summary>Wraps a GAsyncResult whose own class has no managed wrapper, such as a GTask.</summary>
	public class AsyncResultHelper : GObject.Object, Gio.AsyncResult, GObject.InstanceFactory
	{
		private AsyncResultHelper(GObject.Internal.ObjectHandle handle) : base(handle)
		{
		}
		static object GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle)
		{
			var instance = new AsyncResultHelper(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		public GObject.Object? GetSourceObject() => GObject.Internal.InstanceWrapper.WrapNullableHandle<GObject.Object>(Gio.Internal.AsyncResult.GetSourceObject(Handle.DangerousGetHandle()), true);
		public IntPtr GetUserData() => Gio.Internal.AsyncResult.GetUserData(Handle.DangerousGetHandle());
		public bool IsTagged(IntPtr sourceTag) => Gio.Internal.AsyncResult.IsTagged(Handle.DangerousGetHandle(), sourceTag);
		public bool LegacyPropagateError()
		{
			var result = Gio.Internal.AsyncResult.LegacyPropagateError(Handle.DangerousGetHandle(), out var error);
			if (!error.IsInvalid)
				throw new GLib.GException(error);
			return result;
		}
	}

	/// <summary>Lets an operation be cancelled.</summary>
	public class Cancellable : GObject.Object, GObject.InstanceFactory
	{
		private Cancellable(GObject.Internal.ObjectHandle handle) : base(handle)
		{
		}
		static object GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle)
		{
			var instance = new Cancellable(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		public static Gio.Cancellable New() => GObject.Internal.InstanceWrapper.WrapHandle<Gio.Cancellable>(Gio.Internal.Cancellable.New(), true);
	}

	/// <summary>A stream to read bytes from.</summary>
	public class InputStream : GObject.Object, GObject.InstanceFactory
	{
		protected InputStream(GObject.Internal.ObjectHandle handle) : base(handle)
		{
		}
		static object GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle)
		{
			var instance = new InputStream(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		/// <summary>Reads up to buffer's length; returns the count read, 0 at the end.</summary>
		public long Read(Span<byte> buffer, Gio.Cancellable? cancellable)
		{
			var result = Gio.Internal.InputStream.Read(Handle, ref System.Runtime.InteropServices.MemoryMarshal.GetReference(buffer), (nuint)buffer.Length, cancellable?.Handle.DangerousGetHandle() ?? IntPtr.Zero, out var error);
			if (!error.IsInvalid)
				throw new GLib.GException(error);
			return result;
		}
	}

	/// <summary>An input stream over bytes in memory.</summary>
	public class MemoryInputStream : Gio.InputStream, GObject.InstanceFactory
	{
		private MemoryInputStream(GObject.Internal.ObjectHandle handle) : base(handle)
		{
		}
		static object GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle)
		{
			var instance = new MemoryInputStream(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		public static Gio.MemoryInputStream NewFromBytes(GLib.Bytes bytes) => GObject.Internal.InstanceWrapper.WrapHandle<Gio.MemoryInputStream>(Gio.Internal.MemoryInputStream.NewFromBytes(bytes.Handle), true);
	}

	/// <summary>A stream to write bytes to.</summary>
	public class OutputStream : GObject.Object, GObject.InstanceFactory
	{
		protected OutputStream(GObject.Internal.ObjectHandle handle) : base(handle)
		{
		}
		static object GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle)
		{
			var instance = new OutputStream(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		/// <summary>Writes up to buffer's length; returns the count written.</summary>
		public long Write(ReadOnlySpan<byte> buffer, Gio.Cancellable? cancellable)
		{
			var result = Gio.Internal.OutputStream.Write(Handle, ref System.Runtime.InteropServices.MemoryMarshal.GetReference(buffer), (nuint)buffer.Length, cancellable?.Handle.DangerousGetHandle() ?? IntPtr.Zero, out var error);
			if (!error.IsInvalid)
				throw new GLib.GException(error);
			return result;
		}
	}

	/// <summary>An output stream into memory that grows as it is written.</summary>
	public class MemoryOutputStream : Gio.OutputStream, GObject.InstanceFactory
	{
		private MemoryOutputStream(GObject.Internal.ObjectHandle handle) : base(handle)
		{
		}
		static object GObject.InstanceFactory.Create(IntPtr handle, bool ownsHandle)
		{
			var instance = new MemoryOutputStream(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		public static Gio.MemoryOutputStream NewResizable() => GObject.Internal.InstanceWrapper.WrapHandle<Gio.MemoryOutputStream>(Gio.Internal.MemoryOutputStream.NewResizable(), true);
		/// <summary>A copy of the bytes written so far.</summary>
		public byte[] GetData()
		{
			var data = new byte[(int)Gio.Internal.MemoryOutputStream.GetDataSize(Handle)];
			System.Runtime.InteropServices.Marshal.Copy(Gio.Internal.MemoryOutputStream.GetData(Handle), data, 0, data.Length);
			return data;
		}
	}
}
