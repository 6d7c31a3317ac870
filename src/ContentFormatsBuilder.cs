using System;
using static GLib.Constants;

namespace Gdk
{
	/// <summary><para>
	/// Creates a new <see cref="Gdk.ContentFormats"/> object.
	/// </para>
	/// <para>
	/// <see cref="Gdk.ContentFormatsBuilder"/> is meant to be the mutable equivalent to
	/// `<see cref="Gdk.ContentFormats"/>`. Once you are done with it you should call
	/// <see cref="Gdk.ContentFormatsBuilder.FreeToFormats"/> to get a new `GdkContentFormats` object.
	/// </para></summary>
	public sealed class ContentFormatsBuilder : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<ContentFormatsBuilder>
	{
		/// <summary>
		/// Mutable counterpart to ContentFormats; results are read out with ToFormats or
		/// FreeToFormats.
		/// </summary>
		public Gdk.Internal.ContentFormatsBuilderOwnedHandle Handle { get; }
		public ContentFormatsBuilder(Gdk.Internal.ContentFormatsBuilderOwnedHandle handle)
		{
			Handle = handle;
			// Reports the native allocation to the garbage collector, as ContentFormats does.
			Handle.SetMemoryPressure();
		}
		static object GObject.InstanceFactory.Create(System.IntPtr handle, bool ownsHandle) => new ContentFormatsBuilder(ownsHandle ? new Gdk.Internal.ContentFormatsBuilderOwnedHandle(handle) : Gdk.Internal.ContentFormatsBuilderOwnedHandle.FromUnowned(handle));
		/// <summary><para>
		/// Creates a new <see cref="Gdk.ContentFormatsBuilder"/>.
		/// </para></summary>
		/// <returns><para>
		/// the new builder
		/// </para></returns>
		public static Gdk.ContentFormatsBuilder New()
		{
			var gdkRetVal = Gdk.Internal.ContentFormatsBuilder.New();
			return new Gdk.ContentFormatsBuilder(gdkRetVal);
		}
		public static GObject.Type GetGType() => Gdk.Internal.ContentFormatsBuilder.GetGType();
		/// <summary><para>
		/// Appends all of @formats's formats to the @builder, in the order they appear
		/// in @formats.
		/// </para></summary>
		public void AddFormats(Gdk.ContentFormats formats)
		{
			Gdk.Internal.ContentFormatsBuilder.AddFormats(Handle,
				formats.Handle);
		}
		/// <summary><para>
		/// Appends @type to the list of formats, if it was not added already.
		/// </para></summary>
		public void AddGtype(GObject.Type type)
		{
			// A type that is already present is ignored, so repeated calls never create
			// duplicates.
			Gdk.Internal.ContentFormatsBuilder.AddGtype(Handle,
				type);
		}
		/// <summary><para>
		/// Appends @mime_type to the list of formats, if it was not added already.
		/// </para></summary>
		public void AddMimeType(string mimeType)
		{
			using var mimeTypeOwnedHandle = GLib.Internal.NonNullableUtf8StringOwnedHandle.Create(mimeType);
			Gdk.Internal.ContentFormatsBuilder.AddMimeType(Handle,
				mimeTypeOwnedHandle);
		}
		/// <summary><para>
		/// Free the `GdkContentFormatsBuilder`.
		/// </para></summary>
		/// <returns><para>
		/// the newly created `<see cref="Gdk.ContentFormats"/>`
		/// </para></returns>
		public Gdk.ContentFormats FreeToFormats()
		{
			// The native call consumes the builder reference it receives, so an unowned copy is
			// passed instead of this wrapper's own handle.
			var gdkRetVal = Gdk.Internal.ContentFormatsBuilder.FreeToFormats(Handle.UnownedCopy());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Acquires a reference on the given `GdkContentFormatsBuilder`.
		/// </para></summary>
		/// <returns><para>
		/// the given `GdkContentFormatsBuilder`
		/// </para></returns>
		public Gdk.ContentFormatsBuilder Ref()
		{
			// OwnedCopy gives the new wrapper its own ownership of the returned reference.
			var gdkRetVal = Gdk.Internal.ContentFormatsBuilder.Ref(Handle).OwnedCopy();
			return new Gdk.ContentFormatsBuilder(gdkRetVal);
		}
		/// <summary><para>
		/// Converts the current formats in the builder into a `<see cref="Gdk.ContentFormats"/>`
		/// and returns it. The @builder is not modified.
		/// </para></summary>
		/// <returns><para>
		/// a new `<see cref="Gdk.ContentFormats"/>` object
		/// </para></returns>
		public Gdk.ContentFormats ToFormats()
		{
			// Unlike FreeToFormats, this leaves the builder unchanged, so it can keep receiving
			// formats.
			var gdkRetVal = Gdk.Internal.ContentFormatsBuilder.ToFormats(Handle);
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Releases a reference on the given `GdkContentFormatsBuilder`.
		/// </para>
		/// <para>
		/// If the reference was the last, the resources
		/// associated to the `GdkContentFormatsBuilder` are
		/// freed.
		/// </para></summary>
		public void Unref()
		{
			Gdk.Internal.ContentFormatsBuilder.Unref(Handle);
		}
		nint GLib.BoxedRecord.GetHandle() => Handle.DangerousGetHandle();
		public bool Equals(ContentFormatsBuilder? other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			return Handle.Equals(other.Handle);
		}
		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is ContentFormatsBuilder o && Equals(o);
		public override int GetHashCode() => Handle.GetHashCode();
		public void Dispose() => Handle.Dispose();
	}
}
