// Stand-in for the GObject binding: only the members that the Gdk library, its tests and its example
// call, working through libgobject.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GObject
{
	/// <summary>A GType, the id of a registered native type.</summary>
	public readonly record struct Type(nuint Value)
	{
		/// <summary>G_TYPE_STRING, the fundamental type of strings.</summary>
		public static readonly GObject.Type String = new(16 << 2);
		public static explicit operator nuint(GObject.Type type) => type.Value;
	}

	/// <summary>A type that knows its GType.</summary>
	public interface GTypeProvider
	{
		static abstract GObject.Type GetGType();
	}

	/// <summary>A type that wraps a native pointer; ownsHandle says whether the pointer's reference is handed over.</summary>
	public interface InstanceFactory
	{
		static abstract object Create(System.IntPtr handle, bool ownsHandle);
	}

	/// <summary>Names the handle type of a GObject wrapper.</summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class HandleAttribute<T> : System.Attribute where T : GObject.Internal.ObjectHandle
	{
	}

	/// <summary>A property name and the value to construct an object with.</summary>
	public sealed record ConstructArgument(string Name, GObject.Value Value);

	/// <summary>A handle made before its wrapper, and what to do once the wrapper exists.</summary>
	public sealed class CreationData
	{
		public required GObject.Internal.ObjectHandle Handle { get; init; }
		public required System.Action<GObject.Object> Setup { get; init; }
	}

	/// <summary>The managed wrapper of a GObject, kept by a toggle reference.</summary>
	public class Object : System.IDisposable, GObject.InstanceFactory
	{
		public GObject.Internal.ObjectHandle Handle { get; }
		protected Object(GObject.Internal.ObjectHandle handle)
		{
			Handle = handle;
		}
		protected Object(GObject.CreationData data) : this(data.Handle)
		{
			data.Setup(this);
		}
		static object GObject.InstanceFactory.Create(System.IntPtr handle, bool ownsHandle)
		{
			var instance = new GObject.Object(new GObject.Internal.ObjectHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		public void Dispose() => Handle.Dispose();
	}

	/// <summary>A GValue: a native value of some GType.</summary>
	public sealed class Value : System.IDisposable
	{
		public GObject.Internal.ValueHandle Handle { get; }
		public Value(GObject.Internal.ValueHandle handle)
		{
			Handle = handle;
		}
		/// <summary>A new value initialized to type.</summary>
		public Value(GObject.Type type) : this(GObject.Internal.ValueOwnedHandle.Create(type))
		{
		}
		/// <summary>A new string value.</summary>
		public Value(string value) : this(GObject.Type.String)
		{
			SetString(value);
		}
		public string? GetString() => Marshal.PtrToStringUTF8(GObject.Internal.Value.GetString(Handle));
		public void SetString(string? value) => GObject.Internal.Value.SetString(Handle, value);
		public void Dispose() => Handle.Dispose();
	}

	/// <summary>A read-only view of a native property, read with g_object_get_property.</summary>
	public sealed class Property<T, TObject> where T : GObject.GTypeProvider, GObject.InstanceFactory where TObject : GObject.Object
	{
		private readonly string unmanagedName;
		/// <summary>unmanagedName is the native property's name; managedName the C# member's.</summary>
		public Property(string unmanagedName, string managedName)
		{
			this.unmanagedName = unmanagedName;
		}
		public T Get(TObject obj)
		{
			using var value = new GObject.Value(T.GetGType());
			GObject.Internal.Object.GetProperty(obj.Handle, unmanagedName, value.Handle);
			return (T)T.Create(GObject.Internal.Value.GetBoxed(value.Handle), false);
		}
	}

	public delegate void SignalHandler<TSender>(TSender sender, System.EventArgs args);

	/// <summary>A native signal without arguments; a handler stays alive while it is connected.</summary>
	public sealed class Signal<TSender> where TSender : GObject.Object, GObject.InstanceFactory
	{
		private static readonly GObject.Internal.SignalCallback NativeCallback = OnEmit;
		private static readonly GObject.Internal.ClosureNotify NativeDestroy = OnDestroy;
		private readonly string unmanagedName;
		private readonly Dictionary<(System.IntPtr, SignalHandler<TSender>), ulong> connected = new();
		/// <summary>unmanagedName is the native signal's name; managedName the C# event's.</summary>
		public Signal(string unmanagedName, string managedName)
		{
			this.unmanagedName = unmanagedName;
		}
		public void Connect(TSender sender, SignalHandler<TSender> handler)
		{
			var data = GCHandle.ToIntPtr(GCHandle.Alloc(handler));
			var id = GObject.Internal.Object.SignalConnectData(sender.Handle, unmanagedName, NativeCallback, data, NativeDestroy, 0);
			lock (connected)
				connected[(sender.Handle.DangerousGetHandle(), handler)] = id;
		}
		public void Disconnect(TSender sender, SignalHandler<TSender> handler)
		{
			ulong id;
			lock (connected)
				if (!connected.Remove((sender.Handle.DangerousGetHandle(), handler), out id))
					return;
			GObject.Internal.Object.SignalHandlerDisconnect(sender.Handle, id);
		}
		private static void OnEmit(System.IntPtr instance, System.IntPtr data)
		{
			var handler = (SignalHandler<TSender>)GCHandle.FromIntPtr(data).Target!;
			handler(GObject.Internal.InstanceWrapper.WrapHandle<TSender>(instance, false), System.EventArgs.Empty);
		}
		private static void OnDestroy(System.IntPtr data, System.IntPtr closure) => GCHandle.FromIntPtr(data).Free();
	}
}
