/*
 * Checks GdkContentProvider through the Gdk wrappers: providers made from bytes, from a GValue or
 * with no content, their formats, reading a value, the content-changed signal, and the
 * asynchronous write of a mime type to a stream.
 */
using Xunit;

namespace Gdk.Tests
{
	public class ContentProviderTests
	{
		[Fact]
		public void ProvidesBytesInTheirMimeType()
		{
			using var bytes = GLib.Bytes.New("hello"u8);
			using var provider = Gdk.ContentProvider.NewForBytes("text/plain", bytes);
			// The Formats and StorableFormats properties and the RefFormats and RefStorableFormats
			// methods each give formats that are disposed here; for bytes, all four hold just the
			// given mime type.
			using var formats = provider.Formats;
			using var refFormats = provider.RefFormats();
			using var storable = provider.StorableFormats;
			using var refStorable = provider.RefStorableFormats();
			Assert.Equal("text/plain", formats.ToString());
			Assert.Equal("text/plain", refFormats.ToString());
			Assert.Equal("text/plain", storable.ToString());
			Assert.Equal("text/plain", refStorable.ToString());
		}

		[Fact]
		public void ProvidesAValueIntoAValueOfItsType()
		{
			using var text = new GObject.Value("hello");
			// A provider of a string value offers the GType gchararray instead of a mime type, and
			// GetValue copies the string into a value of that type and returns true.
			using var provider = Gdk.ContentProvider.NewForValue(text);
			using var formats = provider.Formats;
			Assert.Equal("gchararray", formats.ToString());
			using var value = new GObject.Value(GObject.Type.String);
			Assert.True(provider.GetValue(value));
			Assert.Equal("hello", value.GetString());
		}

		[Fact]
		public void GetValueOfATypeNotProvidedThrowsGdksError()
		{
			using var bytes = GLib.Bytes.New("hello"u8);
			using var provider = Gdk.ContentProvider.NewForBytes("text/plain", bytes);
			using var value = new GObject.Value(GObject.Type.String);
			// A bytes provider can't fill a string value, so GetValue throws the native error as
			// GLib.GException with GDK's message.
			var error = Assert.Throws<GLib.GException>(() => provider.GetValue(value));
			Assert.Equal("Cannot provide contents as gchararray", error.Message);
		}

		[Fact]
		public void ProvidersMadeWithoutContentOfferNoFormats()
		{
			using var withProperties = Gdk.ContentProvider.NewWithProperties(System.Array.Empty<GObject.ConstructArgument>());
			using var obsolete = new Gdk.ContentProvider();
			// The raw pointer comes with one reference, which NewFromPointer takes over when
			// ownsHandle is true; wrapping the same pointer again returns the cached wrapper
			// rather than a new one.
			var pointer = GObject.Internal.Object.NewWithProperties((nuint)Gdk.ContentProvider.GetGType(), System.Array.Empty<GObject.ConstructArgument>());
			using var fromPointer = Gdk.ContentProvider.NewFromPointer(pointer, true);
			Assert.Same(fromPointer, Gdk.ContentProvider.NewFromPointer(pointer, false));
			// The reference handed over is released once the toggle reference holds the object.
			Assert.Equal(1, System.Runtime.InteropServices.Marshal.ReadInt32(pointer, 8));
			foreach (var provider in new[] { withProperties, obsolete, fromPointer })
			{
				using var formats = provider.Formats;
				using var storable = provider.StorableFormats;
				// With no content, every provider offers no formats, and empty formats print as
				// the empty string.
				Assert.Equal("", formats.ToString());
				Assert.Equal("", storable.ToString());
			}
		}

		[Fact]
		public void ContentChangedRunsAHandlerUntilItIsRemoved()
		{
			using var provider = Gdk.ContentProvider.NewWithProperties(System.Array.Empty<GObject.ConstructArgument>());
			var senders = new System.Collections.Generic.List<Gdk.ContentProvider>();
			GObject.SignalHandler<Gdk.ContentProvider> handler = (sender, args) => senders.Add(sender);
			// += connects the handler and -= disconnects it; ContentChanged emits the signal and
			// runs the handler once per call, with the provider's own wrapper as sender, so the
			// third call adds nothing.
			provider.OnContentChanged += handler;
			provider.ContentChanged();
			provider.ContentChanged();
			Assert.Equal(new[] { provider, provider }, senders);
			provider.OnContentChanged -= handler;
			provider.ContentChanged();
			Assert.Equal(2, senders.Count);
		}

		[Fact]
		public void WritesItsBytesInItsMimeTypeAndFailsInAnother()
		{
			using var bytes = GLib.Bytes.New("hello"u8);
			using var provider = Gdk.ContentProvider.NewForBytes("text/plain", bytes);
			using var stream = Gio.MemoryOutputStream.NewResizable();
			GObject.Object? source = null;
			Gio.AsyncResult? result = null;
			// WriteMimeTypeAsync reports through the callback, so the test waits with
			// Native.IterateUntil until result is set; the source object passed back is the
			// provider's own wrapper, found through the instance cache.
			provider.WriteMimeTypeAsync("text/plain", stream, 0, null, (sourceObject, res) => (source, result) = (sourceObject, res));
			Native.IterateUntil(() => result is not null);
			Assert.Same(provider, source);
			Assert.True(provider.WriteMimeTypeFinish(result!));
			// The stream then holds exactly the five bytes of hello.
			Assert.Equal("hello"u8.ToArray(), stream.GetData());
			result = null;
			// The provider has only text/plain, so a write as image/png fails, and
			// WriteMimeTypeFinish throws with a message that names that mime type.
			provider.WriteMimeTypeAsync("image/png", stream, 0, null, (sourceObject, res) => result = res);
			Native.IterateUntil(() => result is not null);
			var error = Assert.Throws<GLib.GException>(() => provider.WriteMimeTypeFinish(result!));
			Assert.Contains("image/png", error.Message);
		}
	}
}
