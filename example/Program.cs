// Builds content formats, prints them and what they match, and asks providers for their formats and value.
using var text = Gdk.ContentFormats.New(new[] { "text/plain", "text/html" });
System.Console.WriteLine($"formats: {text.ToString()}");

using var builder = Gdk.ContentFormatsBuilder.New();
builder.AddMimeType("image/png");
builder.AddMimeType("text/html");
// The builder takes entries of both kinds: the GType becomes a format alongside the mime types,
// and ToString prints it as well.
builder.AddGtype(GObject.Type.String);
// The native call takes over the builder, so nothing can be added to it after this point.
using var built = builder.FreeToFormats();
System.Console.WriteLine($"built: {built.ToString()}");
// Worked case: text/plain is not in built, but text/html is in both sets, so Match prints True and
// MatchMimeType prints text/html.
System.Console.WriteLine($"they match: {text.Match(built)}, on mime type {text.MatchMimeType(built)}");

using var serializable = built.UnionSerializeMimeTypes();
System.Console.WriteLine($"built, with what it serializes to: {serializable.ToString()}");

using var bytes = GLib.Bytes.New(System.Text.Encoding.UTF8.GetBytes("<b>hello</b>"));
using var provider = Gdk.ContentProvider.NewForBytes("text/html", bytes);
using var offered = provider.RefFormats();
System.Console.WriteLine($"a provider of bytes offers: {offered.ToString()}");

using var greeting = new GObject.Value("hello from a value");
using var valueProvider = Gdk.ContentProvider.NewForValue(greeting);
using var valueFormats = valueProvider.RefFormats();
// The value must already hold the string GType, since the provider fills a value of the type it is
// given.
using var value = new GObject.Value(GObject.Type.String);
valueProvider.GetValue(value);
System.Console.WriteLine($"a provider of a string offers {valueFormats.ToString()} and gives: {value.GetString()}");
