using System;
using static GLib.Constants;

namespace Gdk
{
	/// <summary>
	/// A `GdkCrossingEvent` describes the situation when the
	/// pointer or a pointer focus enters or leaves a surface.
	/// </summary>
	public class CrossingEvent : Event
	{
		/// <summary>
		/// Takes the raw event pointer as is; every getter below reads through it.
		/// </summary>
		public CrossingEvent(System.IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// Extra information about the event.
		/// </summary>
		public Gdk.NotifyType GetDetail()
		{
			var gdkRetVal = Gdk.Internal.CrossingEvent.GetDetail(Handle);
			// The native value comes back as a NotifyType with no range check.
			return gdkRetVal;
		}
		/// <summary>
		/// %TRUE if the event surface is the focus surface, or an
		/// ancestor of it.
		/// </summary>
		public bool GetFocus()
		{
			var gdkRetVal = Gdk.Internal.CrossingEvent.GetFocus(Handle);
			return gdkRetVal;
		}
		/// <summary>
		/// The crossing mode of the event.
		/// </summary>
		public Gdk.CrossingMode GetMode()
		{
			var gdkRetVal = Gdk.Internal.CrossingEvent.GetMode(Handle);
			return gdkRetVal;
		}
	}
}
