// Stand-in for the GLib binding's native layer: the handles and libglib imports that the Gdk library
// and the other stand-ins use.
using System;
using System.Runtime.InteropServices;

namespace GLib.Internal
{
	internal static class Library
	{
		internal const string Name = "libglib-2.0.so.0";
	}

	/// <summary>libglib's memory and string functions.</summary>
	public static class Functions
	{
		[DllImport(Library.Name, EntryPoint = "g_malloc0")]
		public static extern IntPtr Malloc0(nuint size);
		[DllImport(Library.Name, EntryPoint = "g_free")]
		public static extern void Free(IntPtr mem);
		[DllImport(Library.Name, EntryPoint = "g_strdup")]
		public static extern IntPtr Strdup([MarshalAs(UnmanagedType.LPUTF8Str)] string str);
		[DllImport(Library.Name, EntryPoint = "g_strfreev")]
		public static extern void Strfreev(IntPtr strArray);
	}

	/// <summary>A UTF-8 string that is never NULL.</summary>
	public abstract class NonNullableUtf8StringHandle : SafeHandle
	{
		protected NonNullableUtf8StringHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		public string ConvertToString() => Marshal.PtrToStringUTF8(handle)!;
	}

	/// <summary>A UTF-8 string allocated by GLib, freed with g_free.</summary>
	public class NonNullableUtf8StringOwnedHandle : NonNullableUtf8StringHandle
	{
		public NonNullableUtf8StringOwnedHandle() : base(true)
		{
		}
		public static NonNullableUtf8StringOwnedHandle Create(string s)
		{
			var result = new NonNullableUtf8StringOwnedHandle();
			result.SetHandle(Functions.Strdup(s));
			return result;
		}
		protected override bool ReleaseHandle()
		{
			Functions.Free(handle);
			return true;
		}
	}

	/// <summary>A UTF-8 string that native code keeps.</summary>
	public class NonNullableUtf8StringUnownedHandle : NonNullableUtf8StringHandle
	{
		public NonNullableUtf8StringUnownedHandle() : base(false)
		{
		}
		protected override bool ReleaseHandle() => true;
	}

	/// <summary>A UTF-8 string, possibly NULL, that native code keeps.</summary>
	public class NullableUtf8StringUnownedHandle : SafeHandle
	{
		public NullableUtf8StringUnownedHandle() : base(IntPtr.Zero, false)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		public string? ConvertToString() => Marshal.PtrToStringUTF8(handle);
		protected override bool ReleaseHandle() => true;
	}

	/// <summary>A NULL-terminated array of UTF-8 strings that native code keeps.</summary>
	public class Utf8StringArrayNullTerminatedUnownedHandle : SafeHandle
	{
		public Utf8StringArrayNullTerminatedUnownedHandle() : base(IntPtr.Zero, false)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		public string[] ConvertToStringArray()
		{
			var result = new System.Collections.Generic.List<string>();
			for (var p = handle; p != IntPtr.Zero && Marshal.ReadIntPtr(p) != IntPtr.Zero; p += IntPtr.Size)
				result.Add(Marshal.PtrToStringUTF8(Marshal.ReadIntPtr(p))!);
			return result.ToArray();
		}
		protected override bool ReleaseHandle() => true;
	}

	/// <summary>An array of UTF-8 strings passed with its size.</summary>
	public abstract class Utf8StringArraySizedHandle : SafeHandle
	{
		protected Utf8StringArraySizedHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
		public int Size { get; protected set; }
	}

	/// <summary>A NULL-terminated array of strings copied into GLib's memory, freed with g_strfreev.</summary>
	public class Utf8StringArraySizedOwnedHandle : Utf8StringArraySizedHandle
	{
		private Utf8StringArraySizedOwnedHandle() : base(true)
		{
		}
		public static Utf8StringArraySizedOwnedHandle Create(string[] strings)
		{
			var result = new Utf8StringArraySizedOwnedHandle { Size = strings.Length };
			result.SetHandle(Functions.Malloc0((nuint)((strings.Length + 1) * IntPtr.Size)));
			for (var i = 0; i < strings.Length; i++)
				Marshal.WriteIntPtr(result.handle, i * IntPtr.Size, Functions.Strdup(strings[i]));
			return result;
		}
		protected override bool ReleaseHandle()
		{
			Functions.Strfreev(handle);
			return true;
		}
	}

	/// <summary>A string array that native code keeps; NullHandle stands for a NULL array.</summary>
	public class Utf8StringArraySizedUnownedHandle : Utf8StringArraySizedHandle
	{
		public static readonly Utf8StringArraySizedUnownedHandle NullHandle = new();
		private Utf8StringArraySizedUnownedHandle() : base(false)
		{
		}
		protected override bool ReleaseHandle() => true;
	}

	/// <summary>A pointer to a GError.</summary>
	public abstract class ErrorHandle : SafeHandle
	{
		protected ErrorHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
	}

	/// <summary>A GError that managed code frees.</summary>
	public class ErrorOwnedHandle : ErrorHandle
	{
		public ErrorOwnedHandle() : base(true)
		{
		}
		/// <summary>A copy of the error for native code to take over; managed code never frees it.</summary>
		public ErrorUnownedHandle UnownedCopy()
		{
			return new ErrorUnownedHandle(Error.Copy(this));
		}
		protected override bool ReleaseHandle()
		{
			Error.Free(handle);
			return true;
		}
	}

	/// <summary>A GError that native code frees.</summary>
	public class ErrorUnownedHandle : ErrorHandle
	{
		public ErrorUnownedHandle(IntPtr handle) : base(false)
		{
			SetHandle(handle);
		}
		protected override bool ReleaseHandle() => true;
	}

	/// <summary>libglib's GError functions.</summary>
	public static class Error
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct ErrorData
		{
			public uint Domain;
			public int Code;
			public IntPtr Message;
		}
		[DllImport(Library.Name, EntryPoint = "g_error_new_literal")]
		public static extern ErrorOwnedHandle NewLiteral(uint domain, int code, [MarshalAs(UnmanagedType.LPUTF8Str)] string message);
		[DllImport(Library.Name, EntryPoint = "g_error_copy")]
		public static extern IntPtr Copy(ErrorHandle error);
		[DllImport(Library.Name, EntryPoint = "g_error_free")]
		public static extern void Free(IntPtr error);
		public static string GetMessage(ErrorHandle error)
		{
			return Marshal.PtrToStringUTF8(Marshal.PtrToStructure<ErrorData>(error.DangerousGetHandle()).Message) ?? string.Empty;
		}
	}

	/// <summary>A pointer to a GBytes.</summary>
	public abstract class BytesHandle : SafeHandle
	{
		protected BytesHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
	}

	/// <summary>A GBytes reference that managed code drops.</summary>
	public class BytesOwnedHandle : BytesHandle
	{
		public BytesOwnedHandle() : base(true)
		{
		}
		protected override bool ReleaseHandle()
		{
			Bytes.Unref(handle);
			return true;
		}
	}

	/// <summary>libglib's GBytes functions.</summary>
	public static class Bytes
	{
		[DllImport(Library.Name, EntryPoint = "g_bytes_new")]
		public static extern BytesOwnedHandle New(ref byte data, nuint size);
		[DllImport(Library.Name, EntryPoint = "g_bytes_unref")]
		public static extern void Unref(IntPtr bytes);
	}

	/// <summary>A pointer to a GString.</summary>
	public abstract class StringHandle : SafeHandle
	{
		protected StringHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
		public override bool IsInvalid => handle == IntPtr.Zero;
	}

	/// <summary>A GString that managed code frees with its text.</summary>
	public class StringOwnedHandle : StringHandle
	{
		public StringOwnedHandle() : base(true)
		{
		}
		protected override bool ReleaseHandle()
		{
			String.Free(handle, true);
			return true;
		}
	}

	/// <summary>libglib's GString functions.</summary>
	public static class String
	{
		[DllImport(Library.Name, EntryPoint = "g_string_new")]
		public static extern StringOwnedHandle New([MarshalAs(UnmanagedType.LPUTF8Str)] string init);
		[DllImport(Library.Name, EntryPoint = "g_string_free")]
		public static extern IntPtr Free(IntPtr @string, bool freeSegment);
	}
}
