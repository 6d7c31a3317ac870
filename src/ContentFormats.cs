using System;
using static GLib.Constants;

namespace Gdk
{
	/// <summary><para>
	/// Describes a set of possible formats for content such as the clipboard or
	/// for drag and drop.
	/// </para>
	/// <para>
	/// Content can be expressed both via mime types and by using GType. Each format
	/// is identified by an interned string, and can be converted to and from a GQuark
	/// using [func<c>Gdk</c>.content_formats_get_mime_type_ref] and
	/// [func<c>Gdk</c>.content_formats_try_get_mime_type].
	/// </para></summary>
	public sealed class ContentFormats : GLib.BoxedRecord, GObject.GTypeProvider, GObject.InstanceFactory, System.IEquatable<ContentFormats>
	{
		/// <summary>
		/// Owned handle, released when this wrapper is disposed through Dispose.
		/// </summary>
		public Gdk.Internal.ContentFormatsOwnedHandle Handle { get; }
		public ContentFormats(Gdk.Internal.ContentFormatsOwnedHandle handle)
		{
			Handle = handle;
			// Reports the native allocation to the garbage collector so that collection pressure
			// reflects it.
			Handle.SetMemoryPressure();
		}
		/// <summary>
		/// A borrowed pointer goes through FromUnowned so the wrapper owns whatever it later
		/// releases. An owned pointer is taken over as is.
		/// </summary>
		static object GObject.InstanceFactory.Create(System.IntPtr handle, bool ownsHandle) => new ContentFormats(ownsHandle ? new Gdk.Internal.ContentFormatsOwnedHandle(handle) : Gdk.Internal.ContentFormatsOwnedHandle.FromUnowned(handle));
		/// <summary><para>
		/// Creates a new <see cref="Gdk.ContentFormats"/> from the given @mime_types.
		/// </para>
		/// <para>
		/// Due to the way `<see cref="Gdk.ContentFormats"/>` works, the array must be
		/// sorted and not contain duplicates.
		/// </para></summary>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/>
		/// </para></returns>
		public static Gdk.ContentFormats New(string[] mimeTypes)
		{
			// The array must already be sorted and free of duplicates; nothing here sorts it or
			// removes repeats.
			GLib.Internal.Utf8StringArraySizedHandle mimeTypesHandle;
			if (mimeTypes is not null)
			{
				mimeTypesHandle = GLib.Internal.Utf8StringArraySizedOwnedHandle.Create(mimeTypes);
			}
			else
			{
				// A null array becomes a null handle, and that handle's Size is still used as the
				// count below.
				mimeTypesHandle = GLib.Internal.Utf8StringArraySizedUnownedHandle.NullHandle;
			}
			// The count comes from the marshalled handle rather than mimeTypes.Length, so the
			// pointer and the count always describe the same array.
			var gdkRetVal = Gdk.Internal.ContentFormats.New(mimeTypesHandle, /* nMimeTypes */ (uint)mimeTypesHandle.Size);
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Creates a new <see cref="Gdk.ContentFormats"/> with the given @type added.
		/// </para></summary>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/> large enough to
		/// hold @type.
		/// </para></returns>
		public static Gdk.ContentFormats NewForGtype(GObject.Type @type)
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.NewForGtype(@type);
			return new Gdk.ContentFormats(gdkRetVal);
		}
		public static GObject.Type GetGType() => Gdk.Internal.ContentFormats.GetGType();
		/// <summary><para>
		/// Parses the given @string into `<see cref="Gdk.ContentFormats"/>` and
		/// returns the formats.
		/// </para>
		/// <para>
		/// If @string does not describe formats correctly,
		/// <see langword="null"/> will be returned and @error will be set.
		/// </para>
		/// <para>
		/// The string must be in the format that
		/// <see cref="Gdk.ContentFormats.ToString"/>
		/// uses.
		/// </para></summary>
		/// <param name="string"><para>The string to parse</para></param>
		/// <returns><para>
		/// a newly allocated <see cref="Gdk.ContentFormats"/> instance, or
		/// %NULL on error
		/// </para></returns>
		[Version("4.4")]
		public static Gdk.ContentFormats? Parse(string @string)
		{
			using var stringOwnedHandle = GLib.Internal.NonNullableUtf8StringOwnedHandle.Create(@string);
			// A parse failure shows up only as an invalid handle. Nothing is thrown here, and the
			// caller gets null.
			var gdkRetVal = Gdk.Internal.ContentFormats.Parse(stringOwnedHandle);
			return gdkRetVal.IsInvalid ? null : new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Checks if the given format is part of @formats.
		/// </para></summary>
		/// <param name="type"><para>a <see cref="GObject.Type"/></para></param>
		/// <returns><para>
		/// %TRUE if this object contains @type.
		/// </para></returns>
		public bool ContainGtype(GObject.Type type)
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.ContainGtype(Handle, type);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Checks if the given format is contained.
		/// </para></summary>
		/// <param name="mimeType"><para>the mime type to check</para></param>
		/// <returns><para>
		/// %TRUE if @mime_type is contained in this object.
		/// </para></returns>
		public bool ContainMimeType(string mimeType)
		{
			using var mimeTypeOwnedHandle = GLib.Internal.NonNullableUtf8StringOwnedHandle.Create(mimeType);
			var gdkRetVal = Gdk.Internal.ContentFormats.ContainMimeType(Handle, mimeTypeOwnedHandle);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets all mime types in @formats.
		/// </para></summary>
		/// <returns><para>
		/// <see langword="null"/>-terminated array of mime types
		/// </para></returns>
		public string[] GetMimeTypes(out nuint nMimeTypes)
		{
			// nMimeTypes is filled by the native call, and the managed array is converted from the
			// returned native list.
			var gdkRetVal = Gdk.Internal.ContentFormats.GetMimeTypes(Handle, out nMimeTypes).ConvertToStringArray();
			return gdkRetVal;
		}
		/// <summary><para>
		/// Checks if there are no formats. Either no mime types nor gtypes have been
		/// added to @self.
		/// </para></summary>
		/// <returns><para>
		/// %TRUE if @self does not contain anything
		/// </para></returns>
		[Version("4.18")]
		public bool IsEmpty()
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.IsEmpty(Handle);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Checks if @first matches @second in the formats that both contain.
		/// </para>
		/// <para>
		/// In contrast to <see cref="Gdk.ContentFormats.MatchMimeType"/>, this function will
		/// return %TRUE if any of the mime types contained in @second are the same
		/// as the mime types in the @first. This allows to check if a specific mime
		/// type is available in @first or if any conversion is possible:
		/// ```c
		/// i<![CDATA[f]]> (<see cref="Gdk.ContentFormats.Match"/> (format, <see cref="Gdk.Global.ContentFormatsNewForMimeType"/> ("image/png", -1)))
		/// 
		/// i<![CDATA[f]]> (<see cref="Gdk.ContentFormats.Match"/> (format, <see cref="Gdk.Global.ContentFormatsNewForGtype"/> (GDK_TYPE_PIXBUF)))
		/// </para>
		/// ```</summary>
		/// <param name="second"><para>the formats to intersect with</para></param>
		/// <returns><para>
		/// %TRUE if @first contains formats that can provide data in the formats of @second
		/// </para></returns>
		public bool Match(Gdk.ContentFormats second)
		{
			// Unlike MatchMimeType, this also returns true when a conversion could provide the
			// data, not only on a direct mime type match.
			var gdkRetVal = Gdk.Internal.ContentFormats.Match(Handle, second.Handle);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Finds the first gtype that is contained in both @first and
		/// @second.
		/// </para></summary>
		/// <returns><para>
		/// The first matching <see cref="GObject.Type"/> from @first or
		/// %G_TYPE_INVALID if there's no common type.
		/// </para></returns>
		public GObject.Type MatchGtype(Gdk.ContentFormats second)
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.MatchGtype(Handle, second.Handle);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Finds the first mime type that is contained in both @first and
		/// @second.
		/// </para>
		/// <para>
		/// In contrast to <see cref="Gdk.ContentFormats.Match"/>, this function will only
		/// return mime types that are directly matched.
		/// </para></summary>
		/// <returns><para>
		/// The first matching mime type from @first or
		/// %NULL if there's no common mime type.
		/// </para></returns>
		public string? MatchMimeType(Gdk.ContentFormats second)
		{
			// Null when the two sets share no mime type directly.
			var gdkRetVal = Gdk.Internal.ContentFormats.MatchMimeType(Handle, second.Handle).ConvertToString();
			return gdkRetVal;
		}
		/// <summary><para>
		/// Appends a user friendly representation of @formats to @string,
		/// which can then be printed.
		/// </para></summary>
		public void Print(GLib.String @string)
		{
			Gdk.Internal.ContentFormats.Print(Handle,
				@string.Handle);
		}
		/// <summary><para>
		/// Increases the reference count of @formats by one.
		/// </para></summary>
		/// <returns><para>
		/// @formats
		/// </para></returns>
		public Gdk.ContentFormats Ref()
		{
			// The returned wrapper owns the new reference, so it has to be disposed separately
			// from this one.
			var gdkRetVal = Gdk.Internal.ContentFormats.Ref(Handle);
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Prints the given @formats into a human-readable string.
		/// </para>
		/// <para>
		/// You can use [method<c>Gdk</c>.ContentFormats.parse]
		/// to parse the string again.
		/// </para>
		/// <para>
		/// This is a debugging function and the details of the format may change
		/// between releases.
		/// </para>
		/// <para>
		/// See [method<c>Gdk</c>.ContentFormatsBuilder.to_string] for creating a string representation
		/// that is not dependent on @formats being immutable.
		/// </para></summary>
		/// <returns><para>
		/// a new string
		/// </para></returns>
		public string ToString()
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.ToString(Handle).ConvertToString();
			return gdkRetVal;
		}
		/// <summary><para>
		/// Creates a new `<see cref="Gdk.ContentFormats"/>` instance that contains all formats from @first and @second.
		/// </para></summary>
		/// <param name="second"><para>The second set of formats to union</para></param>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/>
		/// </para></returns>
		public Gdk.ContentFormats Union(Gdk.ContentFormats second)
		{
			// The native union consumes its first argument, so an unowned copy of this handle is
			// handed over and this instance stays usable. The result is a separate object.
			var gdkRetVal = Gdk.Internal.ContentFormats.Union(Handle.UnownedCopy(),
				second.Handle);
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Adds all the formats in @formats that can be deserialized to supported <see cref="GObject.Type"/>s.
		/// </para>
		/// <para>
		/// See <see cref="Gdk.ContentRegisterDeserializer"/> for how to add deserializers.
		/// </para>
		/// <para>
		/// See [method<c>Gdk</c>.ContentFormats.union_serialize_mime_types] for a similar function
		/// that returns formats for serialization.
		/// </para></summary>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/> object
		/// </para></returns>
		public Gdk.ContentFormats UnionDeserializeGtypes()
		{
			// Same pattern as Union: the first argument is consumed, so this instance keeps its
			// own reference.
			var gdkRetVal = Gdk.Internal.ContentFormats.UnionDeserializeGtypes(Handle.UnownedCopy());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Adds all the mime types that can be deserialized to @formats.
		/// </para>
		/// <para>
		/// See <see cref="Gdk.ContentRegisterDeserializer"/> for how to add deserializers.
		/// </para></summary>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/> object
		/// </para></returns>
		public Gdk.ContentFormats UnionDeserializeMimeTypes()
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.UnionDeserializeMimeTypes(Handle.UnownedCopy());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Creates a new content formats instance with gtypes added that can be
		/// serialized.
		/// </para>
		/// <para>
		/// See <see cref="Gdk.ContentRegisterSerializer"/> for how to add serializers.
		/// </para>
		/// <para>
		/// See [method<c>Gdk</c>.ContentFormats.union_deserialize_gtypes] for a similar function
		/// that returns formats for deserialization.
		/// </para></summary>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/> object
		/// </para></returns>
		public Gdk.ContentFormats UnionSerializeGtypes()
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.UnionSerializeGtypes(Handle.UnownedCopy());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Creates a new content formats instance with mime types added that can be
		/// serialized.
		/// </para>
		/// <para>
		/// See <see cref="Gdk.ContentRegisterSerializer"/> for how to add serializers.
		/// </para></summary>
		/// <returns><para>
		/// a new <see cref="Gdk.ContentFormats"/> object
		/// </para></returns>
		public Gdk.ContentFormats UnionSerializeMimeTypes()
		{
			var gdkRetVal = Gdk.Internal.ContentFormats.UnionSerializeMimeTypes(Handle.UnownedCopy());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		/// <summary><para>
		/// Decreases the reference count of @formats by one.
		/// </para></summary>
		public void Unref()
		{
			Gdk.Internal.ContentFormats.Unref(Handle);
		}
		nint GLib.BoxedRecord.GetHandle() => Handle.DangerousGetHandle();
		public bool Equals(ContentFormats? other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Equality is by handle, so two wrappers over the same native formats compare equal.
			// GetHashCode also uses the handle so the two stay consistent.
			return Handle.Equals(other.Handle);
		}
		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is ContentFormats o && Equals(o);
		public override int GetHashCode() => Handle.GetHashCode();
		public void Dispose() => Handle.Dispose();
	}
}
