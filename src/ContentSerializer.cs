using System;

namespace Gdk
{
	/// <summary><para>
	/// Data structure passed to Gdk copy serializers.
	/// </para>
	/// <para>
	/// This structure is only relevant when implementing a copy
	/// serializer using <see cref="Gdk.ContentRegisterSerializer"/>.
	/// </para></summary>
	[GObject.HandleAttribute<Gdk.Internal.ContentSerializerHandle>]
	public class ContentSerializer : GObject.Object, Gio.AsyncResult, GObject.GTypeProvider, GObject.InstanceFactory
	{
		/// <summary>
		/// As in ContentDeserializer, wraps a handle without changing its reference count.
		/// </summary>
		protected internal ContentSerializer(Gdk.Internal.ContentSerializerHandle handle) : base(handle)
		{
		}
		[System.Obsolete("Regular C# constructors on native classes will be removed in a future version. Please see the linked documentation for more details. It contains scenarios and possible solutions to prepare for the upcoming changes.", DiagnosticId = "GirCore1007", UrlFormat = "https://gircore.github.io/docs/integration/diagnostic/1007.html")]
		public ContentSerializer(params GObject.ConstructArgument[] constructArguments) : this(CreateLegacy(constructArguments))
		{
		}
		[System.Obsolete("This constructor is a workaround to keep legacy APIs alive. Do not use it.")]
		protected ContentSerializer(GObject.CreationData data) : base(data)
		{
		}
		public static ContentSerializer NewWithProperties(GObject.ConstructArgument[] constructArguments)
		{
			var ptr = GObject.Internal.Object.NewWithProperties((nuint)GetGType(), constructArguments);
			return CreateInstance(ptr);
		}
		public static ContentSerializer NewFromPointer(System.IntPtr ptr, bool ownsHandle)
		{
			return GObject.Internal.InstanceWrapper.WrapHandle<ContentSerializer>(ptr, ownsHandle);
		}
		private static ContentSerializer CreateInstance(System.IntPtr ptr)
		{
			var instance = new ContentSerializer(new Gdk.Internal.ContentSerializerHandle(ptr));
			// The toggle reference must come before Unref, or the object could be freed while
			// still wrapped.
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			// Releases the creation reference, so the toggle reference alone keeps the native
			// serializer alive.
			GObject.Internal.Object.Unref(ptr);
			return instance;
		}
		private static GObject.CreationData CreateLegacy(GObject.ConstructArgument[] arguments)
		{
			var handle = new Gdk.Internal.ContentSerializerHandle(GObject.Internal.Object.NewWithProperties((nuint)GetGType(), arguments));
			return new GObject.CreationData
			{
				Handle = handle,
				Setup = obj =>
				{
					// Runs once the managed base exists, in the same order as CreateInstance: add
					// the toggle reference, then unref.
					GObject.Internal.InstanceCache.AddToggleRef(obj);
					GObject.Internal.Object.Unref(obj.Handle.DangerousGetHandle());
				}
			};
		}
		public static GObject.Type GetGType() => Gdk.Internal.ContentSerializer.GetGType();
		static object GObject.InstanceFactory.Create(System.IntPtr handle, bool ownsHandle)
		{
			var instance = new ContentSerializer(new Gdk.Internal.ContentSerializerHandle(handle));
			// No Unref, and ownsHandle is ignored; the caller's reference is left untouched.
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		GObject.Object? Gio.AsyncResult.GetSourceObject()
		{
			// true: the wrapper takes over the reference that comes with the source object.
			var gdkRetVal = GObject.Internal.InstanceWrapper.WrapNullableHandle<GObject.Object>(Gio.Internal.AsyncResult.GetSourceObject(Handle.DangerousGetHandle()), true);
			return gdkRetVal;
		}
		System.IntPtr Gio.AsyncResult.GetUserData()
		{
			var gdkRetVal = Gio.Internal.AsyncResult.GetUserData(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Checks if a provided Gio.AsyncResult is tagged with the
		/// given tag.
		/// </para></summary>
		/// <param name="sourceTag"><para>an application-defined tag</para></param>
		/// <returns><para>
		/// a <see cref="bool"/> indicating whether @res is tagged with the given tag.
		/// </para></returns>
		[Version("2.34")]
		public bool IsTagged(System.IntPtr sourceTag)
		{
			var gdkRetVal = Gio.Internal.AsyncResult.IsTagged(Handle.DangerousGetHandle(), sourceTag);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Propagates an error from within the simple asynchronous result to
		/// a given destination.
		/// </para>
		/// <para>
		/// If the <see cref="Gio.AsyncResult.IsTagged"/> returns true, and
		/// @dest is <see langword="null"/>, %FALSE is returned.
		/// </para></summary>
		/// <returns><para>
		/// %FALSE if the <see cref="Gio.AsyncResult"/> was not tagged with
		/// <see cref="Gio.AsyncResult.LegacyPropagateError"/>, or if @dest is NULL
		/// </para></returns>
		/// <exception cref="GLib.GException"></exception>
		[Version("2.34")]
		public bool LegacyPropagateError()
		{
			// The error is checked first and thrown as GException; the bool is returned only when
			// no error is set.
			var gdkRetVal = Gio.Internal.AsyncResult.LegacyPropagateError(Handle.DangerousGetHandle(), out var gdkError);
			if (!gdkError.IsInvalid)
			{
				throw new GLib.GException(gdkError);
			}
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the cancellable that was used for the current operation.
		/// </para>
		/// <para>
		/// You should probably ignore this.
		/// </para></summary>
		public Gio.Cancellable GetCancellable()
		{
			// Borrowed; the cancellable stays with the operation.
			var gdkRetVal = GObject.Internal.InstanceWrapper.WrapNullableHandle<Gio.Cancellable>(Gdk.Internal.ContentSerializer.GetCancellable(Handle.DangerousGetHandle()), false);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the <see cref="GObject.Type"/> that was requested to be serialized.
		/// </para></summary>
		/// <returns><para>
		/// the <see cref="GObject.Type"/> to serialize
		/// </para></returns>
		public GObject.Type GetGtype()
		{
			var gdkRetVal = Gdk.Internal.ContentSerializer.GetGtype(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the mime type to serialize with.
		/// </para></summary>
		/// <returns><para>
		/// the mime type to serialize with
		/// </para></returns>
		public string GetMimeType()
		{
			var gdkRetVal = Gdk.Internal.ContentSerializer.GetMimeType(Handle.DangerousGetHandle()).ConvertToString();
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the output stream to write to.
		/// </para>
		/// <para>
		/// Data can be written to the stream synchronously. The output should be
		/// complete when `<see cref="GLib.Global.IdleAdd"/>()` is called, so recursive main loops are
		/// not a problem.
		/// The stream must not be closed.
		/// </para>
		/// <para>
		/// If the mime type is text based (i.e. matches `text/` or is
		/// one of the "known" application text formats), it is
		/// guaranteed to be UTF-8 encoded. This means that applications
		/// serializing UTF-8 encoded text don't have to handle charset
		/// encodings themselves and when deserializing receive UTF-8 encoded
		/// data independent from local charset encodings.
		/// </para>
		/// <para>
		/// For other formats, applications are expected to have a way to
		/// detect what format the data is in.
		/// </para></summary>
		/// <returns><para>
		/// the output stream to write to.
		/// </para></returns>
		public Gio.OutputStream GetOutputStream()
		{
			// Borrowed stream: write to it, but never close it, as the summary requires.
			var gdkRetVal = GObject.Internal.InstanceWrapper.WrapHandle<Gio.OutputStream>(Gdk.Internal.ContentSerializer.GetOutputStream(Handle.DangerousGetHandle()), false);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the priority of the serialization operation.
		/// </para></summary>
		/// <returns><para>
		/// the priority
		/// </para></returns>
		public int GetPriority()
		{
			var gdkRetVal = Gdk.Internal.ContentSerializer.GetPriority(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Retrieves the task_data passed to <see cref="Gdk.Content.SerializeAsync"/>.
		/// </para></summary>
		/// <returns><para>
		/// pointer to user data
		/// </para></returns>
		public System.IntPtr GetTaskData()
		{
			var gdkRetVal = Gdk.Internal.ContentSerializer.GetTaskData(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the user data that was passed when registering the
		/// serializer.
		/// </para></summary>
		/// <returns><para>
		/// the user data
		/// </para></returns>
		public System.IntPtr GetUserData()
		{
			var gdkRetVal = Gdk.Internal.ContentSerializer.GetUserData(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the value to serialize.
		/// </para>
		/// <para>
		/// The value will have the type that was registered for
		/// <see cref="Gdk.ContentSerializer.GetMimeType"/>.
		/// </para>
		/// <para>
		/// This function transfers ownership of the value to the caller.
		/// </para></summary>
		/// <returns><para>
		/// the value to serialize
		/// </para></returns>
		public GObject.Value GetValue()
		{
			// OwnedCopy gives the Value its own ownership, which transfers to the caller.
			var gdkRetVal = new GObject.Value(Gdk.Internal.ContentSerializer.GetValue(Handle.DangerousGetHandle()).OwnedCopy());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Reports that an error occurred during serialization.
		/// </para>
		/// <para>
		/// This function will take ownership of @error.
		/// </para></summary>
		/// <param name="error"><para>a <see cref="GLib.Error"/></para></param>
		public void ReturnError(GLib.Error error)
		{
			// The native call takes the error over, so only an unowned copy of the handle is
			// handed across.
			Gdk.Internal.ContentSerializer.ReturnError(Handle.DangerousGetHandle(),
				error.Handle.UnownedCopy());
		}
		/// <summary><para>
		/// Reports successful completion of the serialization.
		/// </para>
		/// <para>
		/// This function can be called in the same scope as the serializer
		/// function.
		/// </para></summary>
		public void ReturnSuccess()
		{
			// Unlike the deserializer's ReturnSuccess, this may be called from inside the
			// serializer function itself.
			Gdk.Internal.ContentSerializer.ReturnSuccess(Handle.DangerousGetHandle());
		}
	}
}
