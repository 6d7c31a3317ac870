// Stand-in for the GLib binding: only the members that the Gdk library, its tests and its example call,
// working through libglib.
using System.Runtime.InteropServices;

namespace GLib
{
	/// <summary>GLib's constants; the Gdk files import them statically.</summary>
	public static class Constants
	{
	}

	/// <summary>A boxed native record that a managed wrapper owns.</summary>
	public interface BoxedRecord : System.IDisposable
	{
		nint GetHandle();
	}

	/// <summary>An immutable block of bytes, GBytes.</summary>
	public sealed class Bytes : System.IDisposable
	{
		public GLib.Internal.BytesOwnedHandle Handle { get; }
		private Bytes(GLib.Internal.BytesOwnedHandle handle)
		{
			Handle = handle;
		}
		/// <summary>Copies data into a new GBytes.</summary>
		public static GLib.Bytes New(System.ReadOnlySpan<byte> data)
		{
			return new GLib.Bytes(GLib.Internal.Bytes.New(ref MemoryMarshal.GetReference(data), (nuint)data.Length));
		}
		public void Dispose() => Handle.Dispose();
	}

	/// <summary>A GError: a domain, a code and a message.</summary>
	public sealed class Error : System.IDisposable
	{
		public GLib.Internal.ErrorOwnedHandle Handle { get; }
		private Error(GLib.Internal.ErrorOwnedHandle handle)
		{
			Handle = handle;
		}
		/// <summary>Creates a GError with the given domain quark, code and message.</summary>
		public static GLib.Error NewLiteral(uint domain, int code, string message)
		{
			return new GLib.Error(GLib.Internal.Error.NewLiteral(domain, code, message));
		}
		public void Dispose() => Handle.Dispose();
	}

	/// <summary>The exception for a GError that a native call reported; its message is the GError's.</summary>
	public class GException : System.Exception
	{
		public GException(GLib.Internal.ErrorOwnedHandle error) : base(GLib.Internal.Error.GetMessage(error))
		{
			error.Dispose();
		}
	}

	/// <summary>A growable native text buffer, GString.</summary>
	public sealed class String : System.IDisposable
	{
		public GLib.Internal.StringOwnedHandle Handle { get; }
		private String(GLib.Internal.StringOwnedHandle handle)
		{
			Handle = handle;
		}
		public static GLib.String New(string init)
		{
			return new GLib.String(GLib.Internal.String.New(init));
		}
		/// <summary>The text that the buffer holds now.</summary>
		public string Str => Marshal.PtrToStringUTF8(Marshal.ReadIntPtr(Handle.DangerousGetHandle()))!;
		public void Dispose() => Handle.Dispose();
	}
}
