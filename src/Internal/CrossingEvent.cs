/*
 * Reads an enter or leave event's NotifyType detail, its CrossingMode mode and its focus flag,
 * each from a raw GdkEvent pointer such as the one Event.Handle holds.
 */
using System;
using System.Runtime.InteropServices;

namespace Gdk.Internal
{
	/// <summary>Native functions of GdkCrossingEvent.</summary>
	public static class CrossingEvent
	{
		[DllImport(Library.Name, EntryPoint = "gdk_crossing_event_get_detail")]
		public static extern Gdk.NotifyType GetDetail(IntPtr @event);
		[DllImport(Library.Name, EntryPoint = "gdk_crossing_event_get_focus")]
		public static extern bool GetFocus(IntPtr @event);
		[DllImport(Library.Name, EntryPoint = "gdk_crossing_event_get_mode")]
		public static extern Gdk.CrossingMode GetMode(IntPtr @event);
	}
}
