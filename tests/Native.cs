// What the tests call of GLib and GDK themselves, as the library's caller would.
using System;
using System.Runtime.InteropServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Gdk.Tests
{
	internal static class Native
	{
		[DllImport("libglib-2.0.so.0")]
		private static extern bool g_main_context_iteration(IntPtr context, bool mayBlock);

		/// <summary>Iterates the default main context until done holds, for about five seconds at most.</summary>
		public static void IterateUntil(Func<bool> done)
		{
			for (var i = 0; i < 5000 && !done(); i++)
				if (!g_main_context_iteration(IntPtr.Zero, false))
					System.Threading.Thread.Sleep(1);
		}
	}
}
