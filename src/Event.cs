using System;

namespace Gdk
{
	/// <summary>
	/// A `GdkEvent` over its raw native pointer, which the event's owner keeps alive.
	/// </summary>
	public class Event
	{
		public System.IntPtr Handle { get; }
		public Event(System.IntPtr handle)
		{
			Handle = handle;
		}
	}
}
