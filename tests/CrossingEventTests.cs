/*
 * Opens GTK, creates a toplevel surface on the default display and sizes it to its full bounds so
 * that it opens under the pointer. It presents the surface and iterates the main context until the
 * "event" handler has recorded the first enter event's mode, detail and focus. It then expects
 * normal, ancestor and no focus.
 */
using Xunit;
using static Gdk.Tests.Native;

namespace Gdk.Tests
{
	public class CrossingEventTests
	{
		[Fact]
		public void ReadsTheEnterEventOfAPresentedSurface()
		{
			gtk_init();
			var surface = gdk_surface_new_toplevel(gdk_display_get_default());
			(Gdk.CrossingMode, Gdk.NotifyType, bool)? seen = null;
			EventHandler handler = (source, @event, data) =>
			{
				// Only the first enter event is recorded; later events leave seen unchanged.
				if (seen is null && gdk_event_get_event_type(@event) == EnterNotify)
				{
					var crossing = new Gdk.CrossingEvent(@event);
					seen = (crossing.GetMode(), crossing.GetDetail(), crossing.GetFocus());
				}
				// Returning false leaves the event unhandled so that GDK goes on processing it.
				return false;
			};
			// The surface fills the screen, so that it opens under the pointer wherever that is.
			ComputeSizeHandler fill = (toplevel, size, data) =>
			{
				gdk_toplevel_size_get_bounds(size, out var width, out var height);
				gdk_toplevel_size_set_size(size, width, height);
			};
			g_signal_connect_data(surface, "event", handler, System.IntPtr.Zero, System.IntPtr.Zero, 0);
			g_signal_connect_data(surface, "compute-size", fill, System.IntPtr.Zero, System.IntPtr.Zero, 0);
			gdk_toplevel_present(surface, gdk_toplevel_layout_new());
			IterateUntil(() => seen is not null);
			gdk_surface_destroy(surface);
			// The delegates passed to native signal connections must stay reachable until here.
			System.GC.KeepAlive(handler);
			System.GC.KeepAlive(fill);
			Assert.Equal((Gdk.CrossingMode.Normal, Gdk.NotifyType.Ancestor, false), seen);
		}
	}
}
