namespace Gdk;

/// <summary>Type describing a color channel.</summary>
#if NET7_0_OR_GREATER
[System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Maintains compatibility")]
#endif
public enum ColorChannel
{
	/// <summary>The color's red channel</summary>
	Red = 0,
	/// <summary>The color's green channel</summary>
	Green = 1,
	/// <summary>The color's blue channel</summary>
	Blue = 2,
	/// <summary>The color's alpha channel</summary>
	Alpha = 3,
}
