// Stand-in for the GObject binding's native layer: object handles, the toggle-reference cache, value
// handles and the libgobject imports that the Gdk library and the other stand-ins use.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GObject.Internal
{
	internal static class Library
	{
		internal const string Name = "libgobject-2.0.so.0";
	}

	public delegate void SignalCallback(IntPtr instance, IntPtr data);
	public delegate void ClosureNotify(IntPtr data, IntPtr closure);
	internal delegate void ToggleNotify(IntPtr data, IntPtr instance, bool isLastRef);

	/// <summary>libgobject's object functions.</summary>
	public static class Object
	{
		[DllImport(Library.Name, EntryPoint = "g_object_unref")]
		public static extern void Unref(IntPtr instance);
		[DllImport(Library.Name, EntryPoint = "g_object_get_property")]
		public static extern void GetProperty(ObjectHandle instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string propertyName, ValueHandle value);
		[DllImport(Library.Name, EntryPoint = "g_signal_connect_data")]
		public static extern ulong SignalConnectData(ObjectHandle instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string detailedSignal, SignalCallback handler, IntPtr data, ClosureNotify destroyData, int connectFlags);
		[DllImport(Library.Name, EntryPoint = "g_signal_handler_disconnect")]
		public static extern void SignalHandlerDisconnect(ObjectHandle instance, ulong handlerId);
		[DllImport(Library.Name, EntryPoint = "g_object_new_with_properties")]
		private static extern IntPtr NewWithProperties(nuint objectType, uint nProperties, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] names, IntPtr values);
		[DllImport(Library.Name, EntryPoint = "g_object_add_toggle_ref")]
		internal static extern void AddToggleRef(IntPtr instance, ToggleNotify notify, IntPtr data);
		[DllImport(Library.Name, EntryPoint = "g_object_remove_toggle_ref")]
		internal static extern void RemoveToggleRef(IntPtr instance, ToggleNotify notify, IntPtr data);

		/// <summary>Creates an object of objectType with the properties set (names as UTF-8, LPStr on Linux); the caller owns the returned reference.</summary>
		public static IntPtr NewWithProperties(nuint objectType, GObject.ConstructArgument[] constructArguments)
		{
			var values = GLib.Internal.Functions.Malloc0((nuint)(constructArguments.Length * Value.Size));
			try
			{
				for (var i = 0; i < constructArguments.Length; i++)
				{
					var source = constructArguments[i].Value.Handle;
					Value.Init(values + i * Value.Size, source.GetValueType());
					Value.Copy(source, values + i * Value.Size);
				}
				return NewWithProperties(objectType, (uint)constructArguments.Length, Array.ConvertAll(constructArguments, a => a.Name), values);
			}
			finally
			{
				for (var i = 0; i < constructArguments.Length; i++)
					Value.Unset(values + i * Value.Size);
				GLib.Internal.Functions.Free(values);
			}
		}
	}

	/// <summary>A GObject pointer held by its wrapper's toggle reference, which is dropped on release.</summary>
	public class ObjectHandle : SafeHandle
	{
		public ObjectHandle(IntPtr handle) : base(IntPtr.Zero, true)
		{
			SetHandle(handle);
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		protected override bool ReleaseHandle()
		{
			InstanceCache.RemoveToggleRef(this);
			return true;
		}
	}

	/// <summary>
	/// The wrappers of native objects, one a pointer. A wrapper is held strongly while native code holds
	/// other references to its object, and weakly once its toggle reference is the last one.
	/// </summary>
	public static class InstanceCache
	{
		private static readonly Dictionary<IntPtr, GCHandle> Cache = new();
		private static readonly ToggleNotify Notify = OnToggle;

		public static void AddToggleRef(GObject.Object instance)
		{
			var ptr = instance.Handle.DangerousGetHandle();
			lock (Cache)
			{
				if (Cache.Remove(ptr, out var old))
					old.Free();
				Cache[ptr] = GCHandle.Alloc(instance);
			}
			Object.AddToggleRef(ptr, Notify, IntPtr.Zero);
		}

		internal static GObject.Object? Get(IntPtr ptr)
		{
			lock (Cache)
				return Cache.TryGetValue(ptr, out var entry) ? (GObject.Object?)entry.Target : null;
		}

		internal static void RemoveToggleRef(ObjectHandle handle)
		{
			var ptr = handle.DangerousGetHandle();
			lock (Cache)
			{
				// A newer wrapper of the same object keeps its entry.
				if (Cache.TryGetValue(ptr, out var entry) && (entry.Target is null || ((GObject.Object)entry.Target).Handle == handle))
				{
					Cache.Remove(ptr);
					entry.Free();
				}
			}
			Object.RemoveToggleRef(ptr, Notify, IntPtr.Zero);
		}

		private static void OnToggle(IntPtr data, IntPtr instance, bool isLastRef)
		{
			lock (Cache)
			{
				if (!Cache.TryGetValue(instance, out var entry) || entry.Target is not { } target)
					return;
				entry.Free();
				Cache[instance] = GCHandle.Alloc(target, isLastRef ? GCHandleType.Weak : GCHandleType.Normal);
			}
		}
	}

	/// <summary>Wraps native object pointers, reusing the wrapper that a pointer already has.</summary>
	public static class InstanceWrapper
	{
		/// <summary>With ownsHandle, the reference handed over is dropped once the toggle reference holds the object.</summary>
		public static T WrapHandle<T>(IntPtr handle, bool ownsHandle) where T : GObject.Object, GObject.InstanceFactory
		{
			var instance = InstanceCache.Get(handle) ?? (GObject.Object)T.Create(handle, ownsHandle);
			if (ownsHandle)
				Object.Unref(handle);
			return (T)instance;
		}

		public static T? WrapNullableHandle<T>(IntPtr handle, bool ownsHandle) where T : GObject.Object, GObject.InstanceFactory
		{
			return handle == IntPtr.Zero ? null : WrapHandle<T>(handle, ownsHandle);
		}
	}

	/// <summary>A pointer to a GValue.</summary>
	public abstract class ValueHandle : SafeHandle
	{
		protected ValueHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		/// <summary>The GType that the value holds, its first field.</summary>
		public GObject.Type GetValueType() => new((nuint)Marshal.ReadIntPtr(handle));
	}

	/// <summary>A GValue in memory of its own, unset and freed on release.</summary>
	public class ValueOwnedHandle : ValueHandle
	{
		private ValueOwnedHandle() : base(true)
		{
		}
		public static ValueOwnedHandle Create(GObject.Type type)
		{
			var result = new ValueOwnedHandle();
			result.SetHandle(GLib.Internal.Functions.Malloc0((nuint)Value.Size));
			Value.Init(result.handle, type);
			return result;
		}
		protected override bool ReleaseHandle()
		{
			Value.Unset(handle);
			GLib.Internal.Functions.Free(handle);
			return true;
		}
	}

	/// <summary>A GValue that native code keeps.</summary>
	public class ValueUnownedHandle : ValueHandle
	{
		public ValueUnownedHandle() : base(false)
		{
		}
		/// <summary>A copy of the value that managed code owns.</summary>
		public ValueOwnedHandle OwnedCopy()
		{
			var copy = ValueOwnedHandle.Create(GetValueType());
			Value.Copy(this, copy.DangerousGetHandle());
			return copy;
		}
		protected override bool ReleaseHandle() => true;
	}

	/// <summary>libgobject's GValue functions.</summary>
	public static class Value
	{
		/// <summary>sizeof(GValue): a GType and two 8-byte words.</summary>
		public const int Size = 24;
		[DllImport(Library.Name, EntryPoint = "g_value_init")]
		public static extern IntPtr Init(IntPtr value, GObject.Type type);
		[DllImport(Library.Name, EntryPoint = "g_value_copy")]
		public static extern void Copy(ValueHandle source, IntPtr destination);
		[DllImport(Library.Name, EntryPoint = "g_value_unset")]
		public static extern void Unset(IntPtr value);
		[DllImport(Library.Name, EntryPoint = "g_value_get_string")]
		public static extern IntPtr GetString(ValueHandle value);
		[DllImport(Library.Name, EntryPoint = "g_value_set_string")]
		public static extern void SetString(ValueHandle value, [MarshalAs(UnmanagedType.LPUTF8Str)] string? str);
		[DllImport(Library.Name, EntryPoint = "g_value_get_boxed")]
		public static extern IntPtr GetBoxed(ValueHandle value);
	}
}
