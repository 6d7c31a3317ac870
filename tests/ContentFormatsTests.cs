/*
 * Checks GdkContentFormats through the Gdk wrappers: making formats from mime types or a GType,
 * turning them into text and back, querying them and matching them against other formats,
 * combining them, reference counting and the builder. Each test makes its own formats with using,
 * so each wrapper's reference is dropped when the test ends.
 */
using Xunit;

namespace Gdk.Tests
{
	public class ContentFormatsTests
	{
		[Fact]
		public void DescribesFormatsAsTextThatParsesBack()
		{
			using var formats = Gdk.ContentFormats.New(new[] { "text/plain", "image/png" });
			using var strings = Gdk.ContentFormats.NewForGtype(GObject.Type.String);
			// ToString joins the entries with single spaces and prints a GType by its type name,
			// so G_TYPE_STRING appears as gchararray.
			Assert.Equal("text/plain image/png", formats.ToString());
			Assert.Equal("gchararray", strings.ToString());
			// Parse accepts GType names followed by mime types; the same two names in the other
			// order give null, and so does a lone name such as NoSuchType.
			using var parsed = Gdk.ContentFormats.Parse("gchararray text/plain");
			Assert.Equal("gchararray text/plain", parsed!.ToString());
			Assert.Null(Gdk.ContentFormats.Parse("text/plain gchararray"));
			Assert.Null(Gdk.ContentFormats.Parse("NoSuchType"));
			using var text = GLib.String.New("formats: ");
			// Print appends to the GString and keeps what it already held, so the prefix stays in
			// front.
			formats.Print(text);
			Assert.Equal("formats: text/plain image/png", text.Str);
		}

		[Fact]
		public void QueriesAndMatchesFormats()
		{
			using var formats = Gdk.ContentFormats.New(new[] { "text/plain", "image/png" });
			using var sharing = Gdk.ContentFormats.New(new[] { "text/html", "image/png" });
			using var apart = Gdk.ContentFormats.New(new[] { "text/html" });
			using var strings = Gdk.ContentFormats.NewForGtype(GObject.Type.String);
			Assert.True(formats.ContainMimeType("image/png"));
			Assert.False(formats.ContainMimeType("text/html"));
			// GetMimeTypes returns the mime types in the order they were given and sets count to
			// 2; formats made only from a GType have no mime types, so that array is empty.
			Assert.Equal(new[] { "text/plain", "image/png" }, formats.GetMimeTypes(out var count));
			Assert.Equal(2u, (uint)count);
			Assert.Empty(strings.GetMimeTypes(out _));
			Assert.True(formats.Match(sharing));
			// MatchMimeType returns a mime type that both sides share, here image/png; with
			// nothing shared it gives null, just as Match gives false.
			Assert.Equal("image/png", formats.MatchMimeType(sharing));
			Assert.False(formats.Match(apart));
			Assert.Null(formats.MatchMimeType(apart));
			Assert.True(strings.ContainGtype(GObject.Type.String));
			Assert.False(formats.ContainGtype(GObject.Type.String));
			using var both = formats.Union(strings);
			// both holds gchararray from the union, so MatchGtype finds it; formats with no GTypes
			// give default, the zero Type.
			Assert.Equal(GObject.Type.String, both.MatchGtype(strings));
			Assert.Equal(default, formats.MatchGtype(strings));
		}

		[Fact]
		public void CombinesFormatsAndLeavesTheFirstUsable()
		{
			using var text = Gdk.ContentFormats.New(new[] { "text/plain" });
			using var png = Gdk.ContentFormats.New(new[] { "image/png" });
			using var strings = Gdk.ContentFormats.NewForGtype(GObject.Type.String);
			// Union returns new formats with the argument's entries after the receiver's, and text
			// still reads text/plain afterwards, so the receiver stays usable.
			using var both = text.Union(png);
			Assert.Equal("text/plain image/png", both.ToString());
			Assert.Equal("text/plain", text.ToString());
			// For the string GType the serialize and deserialize unions add
			// text/plain;charset=utf-8, and for text/plain they add the string GType; strings
			// itself is unchanged at the end.
			using var serializedTo = strings.UnionSerializeMimeTypes();
			Assert.True(serializedTo.ContainMimeType("text/plain;charset=utf-8"));
			using var deserializedFrom = strings.UnionDeserializeMimeTypes();
			Assert.True(deserializedFrom.ContainMimeType("text/plain;charset=utf-8"));
			using var serializedFrom = text.UnionSerializeGtypes();
			Assert.True(serializedFrom.ContainGtype(GObject.Type.String));
			using var deserializedTo = text.UnionDeserializeGtypes();
			Assert.True(deserializedTo.ContainGtype(GObject.Type.String));
			Assert.Equal("gchararray", strings.ToString());
		}

		[Fact]
		public void RefIsTheSameFormatsAndUnrefDropsItsReference()
		{
			using var formats = Gdk.ContentFormats.New(new[] { "text/plain" });
			using var same = formats.Ref();
			// Ref gives a wrapper that is equal to formats and has the same hash, while new
			// formats with the same content are not equal, so equality follows the native pointer.
			Assert.Equal(formats, same);
			Assert.Equal(formats.GetHashCode(), same.GetHashCode());
			using var alike = Gdk.ContentFormats.New(new[] { "text/plain" });
			Assert.NotEqual(formats, alike);
			var extra = formats.Ref();
			extra.Unref();
			// Unref already dropped extra's reference, so its handle is marked invalid to keep
			// disposal from dropping it a second time; after same is disposed too, formats still
			// holds its own reference and reads text/plain.
			extra.Handle.SetHandleAsInvalid();
			same.Dispose();
			Assert.Equal("text/plain", formats.ToString());
		}

		[Fact]
		public void BuilderIgnoresRepeatsAndFreesToWhatItHeld()
		{
			using var png = Gdk.ContentFormats.New(new[] { "image/png" });
			using var builder = Gdk.ContentFormatsBuilder.New();
			builder.AddMimeType("text/plain");
			builder.AddMimeType("text/plain");
			builder.AddGtype(GObject.Type.String);
			builder.AddFormats(png);
			using var same = builder.Ref();
			Assert.Equal(builder, same);
			same.Unref();
			// The repeated text/plain is kept once, and the built formats print the GType first,
			// then the mime types, with image/png from the added formats last.
			using var formats = builder.FreeToFormats();
			Assert.Equal("gchararray text/plain image/png", formats.ToString());
			// GTK 4.8 leaves a builder's lists dangling once it made formats, so ToFormats gets a builder of its own.
			using var other = Gdk.ContentFormatsBuilder.New();
			other.AddMimeType("text/html");
			using var taken = other.ToFormats();
			Assert.Equal("text/html", taken.ToString());
		}
	}
}
