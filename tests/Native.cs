// What the tests call of GLib and GDK themselves, as the library's caller would.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
