/*
 * Wraps an owned handle to a native content provider class structure; equality and hashing are
 * both delegated to that handle, so they stay consistent with each other.
 */
using System;

namespace Gdk
{
	/// <summary>
	/// Class structure for `GdkContentProviderClass`.
	/// </summary>
	public sealed class ContentProviderClass
	{
		public Gdk.Internal.ContentProviderClassOwnedHandle Handle { get; }
		public ContentProviderClass(Gdk.Internal.ContentProviderClassOwnedHandle handle)
		{
			Handle = handle;
		}
		/// <summary>
		/// Gets its handle from ContentProviderClassOwnedHandle.Create instead of taking one from
		/// the caller.
		/// </summary>
		public ContentProviderClass() : this(Gdk.Internal.ContentProviderClassOwnedHandle.Create())
		{
		}
		/// <summary>
		/// Null is never equal, and the same wrapper is equal without asking the handle.
		/// </summary>
		public bool Equals(ContentProviderClass? other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			return Handle.Equals(other.Handle);
		}
		public override bool Equals(object? obj) => ReferenceEquals(this, obj) || obj is ContentProviderClass o && Equals(o);
		public override int GetHashCode() => Handle.GetHashCode();
	}
}
