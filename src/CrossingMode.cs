namespace Gdk;

/// <summary>Specifies the crossing mode for enter and leave events.</summary>
#if NET7_0_OR_GREATER
[System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Maintains compatibility")]
#endif
public enum CrossingMode
{
	/// <summary>Crossing because of pointer motion</summary>
	Normal = 0,
	/// <summary>Crossing because a grab is activated</summary>
	Grab = 1,
	/// <summary>Crossing because a grab is deactivated</summary>
	Ungrab = 2,
	/// <summary>Crossing because a GTK grab is activated</summary>
	GtkGrab = 3,
	/// <summary>Crossing because a GTK grab is deactivated</summary>
	GtkUngrab = 4,
	/// <summary>Crossing because a GTK widget changed state</summary>
	StateChanged = 5,
	/// <summary>Crossing because a touch sequence has begun</summary>
	TouchBegin = 6,
	/// <summary>Crossing because a touch sequence has ended</summary>
	TouchEnd = 7,
	/// <summary>Crossing because of a device switch</summary>
	DeviceSwitch = 8,
}
