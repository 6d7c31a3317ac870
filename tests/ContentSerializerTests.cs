/*
 * Tests GDK's content serialization and deserialization through the native async calls in Native,
 * using the string handlers that Content registers under its MIME type. Each test sets
 * Content.Serialize or Content.Deserialize to a lambda that reads the request from the wrapped
 * serializer or deserializer and then either writes a result or returns a GError. The Serialize
 * and Deserialize helpers start the operation with user data 99 and iterate the main context until
 * the ready callback has stored an outcome. They then return the error message, any text, and the
 * finished operation seen as a Gio.AsyncResult, which the assertions check.
 */
using System.Text;
using Xunit;
using static Gdk.Tests.Native;

namespace Gdk.Tests
{
	public class ContentSerializerTests
	{
		[Fact]
		public void SerializerReadsTheRequestAndWritesTheValue()
		{
			using var text = new GObject.Value("hello");
			using var stream = Gio.MemoryOutputStream.NewResizable();
			using var cancellable = Gio.Cancellable.New();
			object[]? request = null;
			// Assigning Content.Serialize is also the first use of Content, so its static
			// constructor registers the handlers here, before the call below needs them.
			Content.Serialize = serializer =>
			{
				using var value = serializer.GetValue();
				// Records what GDK hands the handler so the assertion below can compare it with
				// the arguments passed to Serialize.
				request = new object[] { serializer.GetMimeType(), serializer.GetGtype(), value.GetString()!, serializer.GetPriority(), serializer.GetUserData(), serializer.GetCancellable() };
				// Writes "hello" as "HELLO", so the stream's bytes show that the handler, not a
				// default, produced the output.
				serializer.GetOutputStream().Write(Encoding.UTF8.GetBytes(value.GetString()!.ToUpperInvariant()), null);
				// Completes the operation, so the ready callback can run and finish can report
				// success.
				serializer.ReturnSuccess();
			};
			// The priority 7 is passed only so that it can be read back through GetPriority.
			var (error, asResult) = Serialize(text, stream, 7, cancellable);
			Assert.Equal(new object[] { Content.MimeType, GObject.Type.String, "hello", 7, Content.UserData, cancellable }, request);
			Assert.Null(error);
			Assert.Equal("HELLO", Encoding.UTF8.GetString(stream.GetData()));
			// Expected: the user data 99 from the async call, a null source object, no 1234 tag
			// and no legacy error.
			Assert.Equal(new object[] { (System.IntPtr)99, true, false, false }, asResult);
			// A provider for the same string value must list MimeType among its serializable
			// types, because Content registered a serializer for strings under it.
			using var provider = Gdk.ContentProvider.NewForValue(text);
			using var formats = provider.RefFormats();
			using var serializable = formats.UnionSerializeMimeTypes();
			Assert.True(serializable.ContainMimeType(Content.MimeType));
		}

		[Fact]
		public void SerializerErrorReachesTheFinish()
		{
			using var text = new GObject.Value("hello");
			using var stream = Gio.MemoryOutputStream.NewResizable();
			Content.Serialize = serializer =>
			{
				// The domain comes from a quark for "gdk-tests" and the code is 1; only the
				// message is checked, against what the finish call reports.
				using var error = GLib.Error.NewLiteral(g_quark_from_string("gdk-tests"), 1, "cannot write hello");
				serializer.ReturnError(error);
			};
			var (error, _) = Serialize(text, stream, 0, null);
			Assert.Equal("cannot write hello", error);
		}

		[Fact]
		public void DeserializerReadsTheStreamAndFillsGdksValue()
		{
			Content.Deserialize = deserializer =>
			{
				// One Read into 64 bytes gets all of "hello" (5 bytes), so read is 5.
				var buffer = new byte[64];
				var read = (int)deserializer.GetInputStream().Read(buffer, null);
				var request = $"{deserializer.GetMimeType()} {deserializer.GetGtype() == GObject.Type.String} {deserializer.GetUserData()}";
				// Fills the value GDK passed, for example "hello read as application/x-gdk-tests
				// True 4242".
				deserializer.GetValue().SetString($"{Encoding.UTF8.GetString(buffer, 0, read)} read as {request}");
				deserializer.ReturnSuccess();
			};
			var (text, error, asResult) = Deserialize("hello");
			Assert.Equal($"hello read as {Content.MimeType} True {Content.UserData}", text);
			Assert.Null(error);
			Assert.Equal(new object[] { (System.IntPtr)99, true, false, false }, asResult);
		}

		[Fact]
		public void DeserializerErrorReachesTheFinish()
		{
			Content.Deserialize = deserializer =>
			{
				using var error = GLib.Error.NewLiteral(g_quark_from_string("gdk-tests"), 2, "cannot read hello");
				deserializer.ReturnError(error);
			};
			var (text, error, _) = Deserialize("hello");
			// A failed finish gives no text, because Deserialize returns the string only when
			// finish succeeds.
			Assert.Null(text);
			Assert.Equal("cannot read hello", error);
		}

		/// <summary>The result of an operation seen as a Gio.AsyncResult.</summary>
		private static object[] AsAsyncResult(Gio.AsyncResult result)
		{
			// Returns the user data, whether there is no source object, whether the result carries
			// the tag 1234, and what LegacyPropagateError returns.
			return new object[] { result.GetUserData(), result.GetSourceObject() is null, result.IsTagged(1234), result.LegacyPropagateError() };
		}

		/// <summary>Serializes value as Content.MimeType into stream: the error, if any, and the serializer seen as a Gio.AsyncResult.</summary>
		private static (string? Error, object[]? AsResult) Serialize(GObject.Value value, Gio.OutputStream stream, int ioPriority, Gio.Cancellable? cancellable)
		{
			(string?, object[]?)? outcome = null;
			// Runs from the main context during IterateUntil and stores the outcome that ends the
			// wait; the message is read only when finish fails.
			ReadyCallback callback = (source, result, data) =>
			{
				var ok = gdk_content_serialize_finish(result, out var error);
				outcome = (ok ? null : new GLib.GException(error).Message, AsAsyncResult(Gdk.ContentSerializer.NewFromPointer(result, false)));
			};
			// A null cancellable goes to GDK as a zero pointer; 99 becomes the user data that
			// AsAsyncResult reads back.
			gdk_content_serialize_async(stream.Handle, Content.MimeType, value.Handle, ioPriority, cancellable?.Handle.DangerousGetHandle() ?? System.IntPtr.Zero, callback, 99);
			IterateUntil(() => outcome is not null);
			// Keeps the delegate reachable until the wait is over, so GDK can still call it.
			System.GC.KeepAlive(callback);
			// If the callback never ran within IterateUntil's limit, reading Value throws.
			return outcome!.Value;
		}

		/// <summary>Deserializes input as Content.MimeType to a string: the string or the error, and the result seen as a Gio.AsyncResult.</summary>
		private static (string? Text, string? Error, object[]? AsResult) Deserialize(string input)
		{
			using var bytes = GLib.Bytes.New(Encoding.UTF8.GetBytes(input));
			// The input stream reads the UTF-8 bytes of input, so the handler sees them as they
			// are.
			using var stream = Gio.MemoryInputStream.NewFromBytes(bytes);
			(string?, string?, object[]?)? outcome = null;
			ReadyCallback callback = (source, result, data) =>
			{
				// The value is set up as a string first, because finish stores the result into it.
				using var value = new GObject.Value(GObject.Type.String);
				var ok = gdk_content_deserialize_finish(result, value.Handle, out var error);
				// The message is taken from whether an error came back, not from ok.
				var message = error.IsInvalid ? null : new GLib.GException(error).Message;
				outcome = (ok ? value.GetString() : null, message, AsAsyncResult(Gdk.ContentDeserializer.NewFromPointer(result, false)));
			};
			// Priority 0 and no cancellable; the requested type is string, as Content registered.
			gdk_content_deserialize_async(stream.Handle, Content.MimeType, GObject.Type.String, 0, System.IntPtr.Zero, callback, 99);
			IterateUntil(() => outcome is not null);
			System.GC.KeepAlive(callback);
			return outcome!.Value;
		}
	}
}
