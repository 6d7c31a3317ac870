// What the tests call of GLib and GDK themselves, as the library's caller would.
using System;
using System.Runtime.InteropServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Gdk.Tests
{
	/// <summary>
	/// Because the assembly turns off test parallelization, the shared Content hooks and the
	/// default main context serve one test at a time.
	/// </summary>
	internal static class Native
	{
		/// <summary>
		/// The GDK functions are loaded from the GTK 4 shared library.
		/// </summary>
		private const string Gtk = "libgtk-4.so.1";
		private const string GLibLibrary = "libglib-2.0.so.0";

		/// <summary>
		/// GDK calls this with one pointer, to the serializer or to the deserializer, which the
		/// Content handlers wrap.
		/// </summary>
		public delegate void ContentFunc(IntPtr serializerOrDeserializer);
		public delegate void ReadyCallback(IntPtr source, IntPtr result, IntPtr data);
		/// <summary>
		/// The result tells GDK whether the handler dealt with the event.
		/// </summary>
		public delegate bool EventHandler(IntPtr surface, IntPtr @event, IntPtr data);
		public delegate void ComputeSizeHandler(IntPtr toplevel, IntPtr size, IntPtr data);
		/// <summary>
		/// Compared with gdk_event_get_event_type to pick out enter events.
		/// </summary>
		public const int EnterNotify = 6;

		[DllImport(GLibLibrary)]
		private static extern bool g_main_context_iteration(IntPtr context, bool mayBlock);
		[DllImport(GLibLibrary)]
		public static extern uint g_quark_from_string(string @string);
		/// <summary>
		/// There are two overloads so that each handler delegate type is marshaled as its own
		/// callback; the flags are 0.
		/// </summary>
		[DllImport("libgobject-2.0.so.0")]
		public static extern ulong g_signal_connect_data(IntPtr instance, string detailedSignal, EventHandler handler, IntPtr data, IntPtr destroyData, int connectFlags);
		[DllImport("libgobject-2.0.so.0")]
		public static extern ulong g_signal_connect_data(IntPtr instance, string detailedSignal, ComputeSizeHandler handler, IntPtr data, IntPtr destroyData, int connectFlags);
		[DllImport(Gtk)]
		public static extern void gtk_init();
		[DllImport(Gtk)]
		public static extern IntPtr gdk_display_get_default();
		[DllImport(Gtk)]
		public static extern IntPtr gdk_surface_new_toplevel(IntPtr display);
		[DllImport(Gtk)]
		public static extern void gdk_surface_destroy(IntPtr surface);
		[DllImport(Gtk)]
		public static extern IntPtr gdk_toplevel_layout_new();
		[DllImport(Gtk)]
		public static extern void gdk_toplevel_present(IntPtr toplevel, IntPtr layout);
		[DllImport(Gtk)]
		public static extern void gdk_toplevel_size_get_bounds(IntPtr size, out int boundsWidth, out int boundsHeight);
		[DllImport(Gtk)]
		public static extern void gdk_toplevel_size_set_size(IntPtr size, int width, int height);
		[DllImport(Gtk)]
		public static extern int gdk_event_get_event_type(IntPtr @event);
		[DllImport(Gtk)]
		private static extern void gdk_content_register_serializer(GObject.Type type, string mimeType, ContentFunc serialize, IntPtr data, IntPtr notify);
		[DllImport(Gtk)]
		private static extern void gdk_content_register_deserializer(string mimeType, GObject.Type type, ContentFunc deserialize, IntPtr data, IntPtr notify);
		/// <summary>
		/// The cancellable is a raw pointer so that a missing one can be passed as zero.
		/// </summary>
		[DllImport(Gtk)]
		public static extern void gdk_content_serialize_async(GObject.Internal.ObjectHandle stream, string mimeType, GObject.Internal.ValueHandle value, int ioPriority, IntPtr cancellable, ReadyCallback callback, IntPtr userData);
		/// <summary>
		/// Returns false on failure and then gives the error through the owned handle.
		/// </summary>
		[DllImport(Gtk)]
		public static extern bool gdk_content_serialize_finish(IntPtr result, out GLib.Internal.ErrorOwnedHandle error);
		[DllImport(Gtk)]
		public static extern void gdk_content_deserialize_async(GObject.Internal.ObjectHandle stream, string mimeType, GObject.Type type, int ioPriority, IntPtr cancellable, ReadyCallback callback, IntPtr userData);
		/// <summary>
		/// The value must already hold the requested type before the call.
		/// </summary>
		[DllImport(Gtk)]
		public static extern bool gdk_content_deserialize_finish(IntPtr result, GObject.Internal.ValueHandle value, out GLib.Internal.ErrorOwnedHandle error);

		/// <summary>Iterates the default main context until done holds, for about five seconds at most.</summary>
		public static void IterateUntil(Func<bool> done)
		{
			// At most 5000 rounds, sleeping 1 ms only when nothing was dispatched, so it gives up
			// after roughly five seconds without failing; callers detect that themselves.
			for (var i = 0; i < 5000 && !done(); i++)
				if (!g_main_context_iteration(IntPtr.Zero, false))
					System.Threading.Thread.Sleep(1);
		}

		/// <summary>
		/// A serializer and a deserializer between strings and MimeType, registered once with UserData;
		/// each hands GDK's pointer, wrapped, to what the running test set.
		/// </summary>
		public static class Content
		{
			public const string MimeType = "application/x-gdk-tests";
			/// <summary>
			/// Passed as data at registration, so GetUserData in both handlers returns it and tests
			/// compare against it.
			/// </summary>
			public static readonly IntPtr UserData = 4242;
			/// <summary>
			/// Each test overwrites this hook before starting an operation; it must be set before
			/// GDK calls the handler.
			/// </summary>
			public static Action<Gdk.ContentSerializer>? Serialize;
			public static Action<Gdk.ContentDeserializer>? Deserialize;
			/// <summary>
			/// Held in a static field so the delegate stays reachable for as long as GDK may call
			/// it, as the registrations pass no destroy notify.
			/// </summary>
			private static readonly ContentFunc SerializeFunc = pointer => Serialize!(Gdk.ContentSerializer.NewFromPointer(pointer, false));
			private static readonly ContentFunc DeserializeFunc = pointer => Deserialize!(Gdk.ContentDeserializer.NewFromPointer(pointer, false));

			/// <summary>
			/// Runs once, on the first use of a non-constant member such as Serialize; reading the
			/// constant MimeType alone does not trigger it. The field initializers have already
			/// run, so both functions exist when registered.
			/// </summary>
			static Content()
			{
				gdk_content_register_serializer(GObject.Type.String, MimeType, SerializeFunc, UserData, IntPtr.Zero);
				gdk_content_register_deserializer(MimeType, GObject.Type.String, DeserializeFunc, UserData, IntPtr.Zero);
			}
		}
	}
}
