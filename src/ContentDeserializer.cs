using System;

namespace Gdk
{
	/// <summary><para>
	/// Data structure passed to Gdk paste deserializers.
	/// </para>
	/// <para>
	/// This structure is only relevant when implementing a paste
	/// deserializer using <see cref="Gdk.ContentRegisterDeserializer"/>.
	/// </para></summary>
	[GObject.HandleAttribute<Gdk.Internal.ContentDeserializerHandle>]
	public class ContentDeserializer : GObject.Object, Gio.AsyncResult, GObject.GTypeProvider, GObject.InstanceFactory
	{
		/// <summary>
		/// Wraps an existing handle without changing its reference count; CreateInstance,
		/// CreateLegacy and the factory decide who owns the reference.
		/// </summary>
		protected internal ContentDeserializer(Gdk.Internal.ContentDeserializerHandle handle) : base(handle)
		{
		}
		[System.Obsolete("Regular C# constructors on native classes will be removed in a future version. Please see the linked documentation for more details. It contains scenarios and possible solutions to prepare for the upcoming changes.", DiagnosticId = "GirCore1007", UrlFormat = "https://gircore.github.io/docs/integration/diagnostic/1007.html")]
		public ContentDeserializer(params GObject.ConstructArgument[] constructArguments) : this(CreateLegacy(constructArguments))
		{
		}
		[System.Obsolete("This constructor is a workaround to keep legacy APIs alive. Do not use it.")]
		protected ContentDeserializer(GObject.CreationData data) : base(data)
		{
		}
		public static ContentDeserializer NewWithProperties(GObject.ConstructArgument[] constructArguments)
		{
			// NewWithProperties returns a newly created object that carries one reference, which
			// CreateInstance must release.
			var ptr = GObject.Internal.Object.NewWithProperties((nuint)GetGType(), constructArguments);
			return CreateInstance(ptr);
		}
		public static ContentDeserializer NewFromPointer(System.IntPtr ptr, bool ownsHandle)
		{
			return GObject.Internal.InstanceWrapper.WrapHandle<ContentDeserializer>(ptr, ownsHandle);
		}
		private static ContentDeserializer CreateInstance(System.IntPtr ptr)
		{
			var instance = new ContentDeserializer(new Gdk.Internal.ContentDeserializerHandle(ptr));
			// The toggle reference must be added before the Unref below. In the reverse order the
			// count could reach zero and free the object while the wrapper still points at it.
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			// Drops the creation reference so that only the toggle reference keeps the object
			// alive. Without this call the native object would leak.
			GObject.Internal.Object.Unref(ptr);
			return instance;
		}
		private static GObject.CreationData CreateLegacy(GObject.ConstructArgument[] arguments)
		{
			// The handle is created here, but the toggle-reference setup waits for Setup, which
			// runs once the managed base object exists.
			var handle = new Gdk.Internal.ContentDeserializerHandle(GObject.Internal.Object.NewWithProperties((nuint)GetGType(), arguments));
			return new GObject.CreationData
			{
				Handle = handle,
				Setup = obj =>
				{
					GObject.Internal.InstanceCache.AddToggleRef(obj);
					// Same order as CreateInstance: add the toggle reference first, then release
					// the creation reference.
					GObject.Internal.Object.Unref(obj.Handle.DangerousGetHandle());
				}
			};
		}
		public static GObject.Type GetGType() => Gdk.Internal.ContentDeserializer.GetGType();
		static object GObject.InstanceFactory.Create(System.IntPtr handle, bool ownsHandle)
		{
			// Unlike CreateInstance, no Unref follows and ownsHandle is not consulted, so the
			// caller's reference stays as it is.
			var instance = new ContentDeserializer(new Gdk.Internal.ContentDeserializerHandle(handle));
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		GObject.Object? Gio.AsyncResult.GetSourceObject()
		{
			// Passing true makes the wrapper own the reference the native getter hands over. A
			// null native pointer gives a null result.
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
			// The error is checked before the result, so a set error always surfaces as
			// GException. A plain false return only means the result was untagged or had no
			// destination.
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
		/// This can be used by deserializers that want to integrate with
		/// cancellation. Keep in mind that you are expected to call
		/// <see cref="Gdk.ContentDeserializer.ReturnError"/> with a `G_IO_ERROR_CANCELLED`
		/// error when you notice that the operation has been cancelled.
		/// </para></summary>
		public Gio.Cancellable GetCancellable()
		{
			// Wrapped without ownership because the cancellable belongs to the running operation.
			var gdkRetVal = GObject.Internal.InstanceWrapper.WrapNullableHandle<Gio.Cancellable>(Gdk.Internal.ContentDeserializer.GetCancellable(Handle.DangerousGetHandle()), false);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the <see cref="GObject.Type"/> that was requested for deserialization.
		/// </para>
		/// <para>
		/// This corresponds to the parameter of <see cref="Gdk.ContentFormats.SerializeGtypes"/>
		/// that was chosen by a <see cref="Gdk.ContentSerializer"/>.
		/// </para></summary>
		/// <returns><para>
		/// the requested <see cref="GObject.Type"/>
		/// </para></returns>
		public GObject.Type GetGtype()
		{
			var gdkRetVal = Gdk.Internal.ContentDeserializer.GetGtype(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the input stream to read from.
		/// </para>
		/// <para>
		/// This will be the contents for deserialization, so you need to
		/// read it to finish, but don't close it.
		/// </para>
		/// <para>
		/// If the input mime type is text based (i.e. matches `text/` or is
		/// one of the "known" application text mime types), it is guaranteed to
		/// be UTF-8 encoded. This is true even if the incoming data is not UTF-8
		/// encoded, since GDK will convert it for you if it was able to recognize
		/// its encoding. In other words, you don't have to handle charset encodings
		/// yourself if you want to handle text.
		/// </para></summary>
		/// <returns><para>
		/// the input stream to read from
		/// </para></returns>
		public Gio.InputStream GetInputStream()
		{
			// Not owned: read the stream to the end, but leave it open as the summary requires.
			var gdkRetVal = GObject.Internal.InstanceWrapper.WrapHandle<Gio.InputStream>(Gdk.Internal.ContentDeserializer.GetInputStream(Handle.DangerousGetHandle()), false);
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the mime type to deserialize to.
		/// </para></summary>
		/// <returns><para>
		/// the mime type
		/// </para></returns>
		public string GetMimeType()
		{
			var gdkRetVal = Gdk.Internal.ContentDeserializer.GetMimeType(Handle.DangerousGetHandle()).ConvertToString();
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the priority of the deserialization operation.
		/// </para></summary>
		/// <returns><para>
		/// the priority
		/// </para></returns>
		public int GetPriority()
		{
			var gdkRetVal = Gdk.Internal.ContentDeserializer.GetPriority(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Retrieves the task_data passed to <see cref="Gdk.Content.DeserializeAsync"/>.
		/// </para></summary>
		/// <returns><para>
		/// pointer to user data
		/// </para></returns>
		public System.IntPtr GetTaskData()
		{
			var gdkRetVal = Gdk.Internal.ContentDeserializer.GetTaskData(Handle.DangerousGetHandle());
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
			var gdkRetVal = Gdk.Internal.ContentDeserializer.GetUserData(Handle.DangerousGetHandle());
			return gdkRetVal;
		}
		/// <summary><para>
		/// Gets the value to store the deserialized object in.
		/// </para>
		/// <para>
		/// This will be an empty value of the correct type. To support
		/// surrounding types that may have other types embedded, such
		/// as GList<![CDATA[<]]>GdkPaintable<![CDATA[>]]>, it is important to fill this value before
		/// use and return %TRUE, otherwise surrounding code can not use it.
		/// </para>
		/// <para>
		/// ## Setting the value type
		/// </para>
		/// <para>
		/// If you registered a deserialzier for a fixed type, this function will
		/// return a value of that type.
		/// </para>
		/// <para>
		/// If you registered a deserializer that creates newly allocated objects
		/// (such as a <see cref="Gio.File"/> or a derivative), you can use the <see cref="Gdk.ContentDeserializer.GetGtype"/>
		/// function to determine the expected GType to set here. Set the correct type using
		/// `<see cref="GObject.Value.Init"/>()`.
		/// </para>
		/// <para>
		/// ## Retrieving the value
		/// </para>
		/// <para>
		/// After you finished deserialization and stored the result in the value,
		/// you must return that result via a call to <see cref="Gdk.ContentDeserializer.ReturnSuccess"/> or
		/// arrange for asynchronous completion as described in the Asynchronous
		/// operations section.
		/// </para>
		/// <para>
		/// ## Ownership in C
		/// </para>
		/// <para>
		/// The value may be uninitialized if called in C. In that case, you can
		/// still use `<see cref="GObject.Value.Unset"/>`, but it is not required.
		/// </para></summary>
		/// <returns><para>
		/// An empty uninitialized value that may be set. This
		/// function also transfers ownership of the value to the
		/// caller, you must call `<see cref="GObject.Value.Unset"/>`
		/// once you're done with it.
		/// </para></returns>
		public GObject.Value GetValue()
		{
			// GDK's own value: what is stored in it is what the deserialization returns.
			var gdkRetVal = new GObject.Value(Gdk.Internal.ContentDeserializer.GetValue(Handle.DangerousGetHandle()));
			return gdkRetVal;
		}
		/// <summary><para>
		/// Reports that an error occurred during deserialization.
		/// </para>
		/// <para>
		/// This function will take ownership of @error.
		/// </para></summary>
		/// <param name="error"><para>a <see cref="GLib.Error"/></para></param>
		public void ReturnError(GLib.Error error)
		{
			// The native call takes ownership of the error, so an unowned copy of the handle is
			// passed and the managed Error keeps its own.
			Gdk.Internal.ContentDeserializer.ReturnError(Handle.DangerousGetHandle(),
				error.Handle.UnownedCopy());
		}
		/// <summary><para>
		/// Reports successful completion of the deserialization.
		/// </para>
		/// <para>
		/// A successful call to this function must have setup a value prior
		/// to the call.
		/// </para>
		/// <para>
		/// This function cannot be called in the same scope as `gdk_content_deserializer_deserialize()`
		/// or in `gdk_content_register_deserializer()`. If you need to do so, prepare the value
		/// in the scope of the calling function and then call this function in an idle
		/// handler. If you are doing an asynchronous operation, the function can be
		/// called in any scope.
		/// </para></summary>
		public void ReturnSuccess()
		{
			// Call only after the value from GetValue has been filled; the scope limits in the
			// summary apply.
			Gdk.Internal.ContentDeserializer.ReturnSuccess(Handle.DangerousGetHandle());
		}
	}
}
