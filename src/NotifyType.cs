namespace Gdk;

/// <summary>Specifies the kind of crossing for enter and leave events.</summary>
#if NET7_0_OR_GREATER
[System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Maintains compatibility")]
#endif
public enum NotifyType
{
	/// <summary>The surface is entered from an ancestor or left towards an ancestor</summary>
	Ancestor = 0,
	/// <summary>The pointer moves between an ancestor and an inferior of the surface</summary>
	Virtual = 1,
	/// <summary>The surface is entered from an inferior or left towards an inferior</summary>
	Inferior = 2,
	/// <summary>The surface is entered from or left towards a surface which is neither an ancestor nor an inferior</summary>
	Nonlinear = 3,
	/// <summary>The pointer moves between two surfaces which are not ancestors of each other</summary>
	NonlinearVirtual = 4,
	/// <summary>An unknown type of enter/leave event occurred</summary>
	Unknown = 5,
}
