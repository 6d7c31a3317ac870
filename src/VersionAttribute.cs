using System;

namespace Gdk
{
	/// <summary>
	/// The version of the native library in which a member first appeared.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class VersionAttribute : System.Attribute
	{
		public string Version { get; }
		public VersionAttribute(string version)
		{
			Version = version;
		}
	}
}
