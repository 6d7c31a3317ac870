using System;
using static GLib.Constants;

namespace Gdk
{
	/// <summary><para>
	/// The way data is provided for transfer via copy/paste or drag and drop.
	/// </para></summary>
	[GObject.HandleAttribute<Gdk.Internal.ContentProviderHandle>]
	public class ContentProvider : GObject.Object, GObject.GTypeProvider, GObject.InstanceFactory
	{
		/// <summary>
		/// Wraps an existing handle as is; ownership is settled by CreateInstance, CreateLegacy or
		/// the factory.
		/// </summary>
		protected internal ContentProvider(Gdk.Internal.ContentProviderHandle handle) : base(handle)
		{
		}
		[System.Obsolete("Regular C# constructors on native classes will be removed in a future version. Please see the linked documentation for more details. It contains scenarios and possible solutions to prepare for the upcoming changes.", DiagnosticId = "GirCore1007", UrlFormat = "https://gircore.github.io/docs/integration/diagnostic/1007.html")]
		public ContentProvider(params GObject.ConstructArgument[] constructArguments) : this(CreateLegacy(constructArguments))
		{
		}
		[System.Obsolete("This constructor is a workaround to keep legacy APIs alive. Do not use it.")]
		protected ContentProvider(GObject.CreationData data) : base(data)
		{
		}
		public static ContentProvider NewWithProperties(GObject.ConstructArgument[] constructArguments)
		{
			var ptr = GObject.Internal.Object.NewWithProperties((nuint)GetGType(), constructArguments);
			return CreateInstance(ptr);
		}
		public static ContentProvider NewFromPointer(System.IntPtr ptr, bool ownsHandle)
		{
			return GObject.Internal.InstanceWrapper.WrapHandle<ContentProvider>(ptr, ownsHandle);
		}
		/// <summary><para>
		/// Creates a content provider that provides the given @bytes as data for
		/// the given @mime_type.
		/// </para></summary>
		public static ContentProvider NewForBytes(string mimeType, GLib.Bytes bytes)
		{
			using var mimeTypeOwnedHandle = GLib.Internal.NonNullableUtf8StringOwnedHandle.Create(mimeType);
			var gdkRetVal = Gdk.Internal.ContentProvider.NewForBytes(mimeTypeOwnedHandle, bytes.Handle);
			// Goes through CreateInstance, which adds a toggle reference and then drops the
			// creation reference.
			return CreateInstance(gdkRetVal);
		}
		/// <summary><para>
		/// Creates a content provider that provides the given @value.
		/// </para></summary>
		public static ContentProvider NewForValue(GObject.Value value)
		{
			var gdkRetVal = Gdk.Internal.ContentProvider.NewForValue(value.Handle);
			return CreateInstance(gdkRetVal);
		}
		private static ContentProvider CreateInstance(System.IntPtr ptr)
		{
			var instance = new ContentProvider(new Gdk.Internal.ContentProviderHandle(ptr));
			// The toggle reference comes before Unref. In the reverse order the object could be
			// freed before the wrapper holds it.
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			GObject.Internal.Object.Unref(ptr);
			return instance;
		}
		private static GObject.CreationData CreateLegacy(GObject.ConstructArgument[] arguments)
		{
			var handle = new Gdk.Internal.ContentProviderHandle(GObject.Internal.Object.NewWithProperties((nuint)GetGType(), arguments));
			return new GObject.CreationData
			{
				Handle = handle,
				Setup = obj =>
				{
					GObject.Internal.InstanceCache.AddToggleRef(obj);
					GObject.Internal.Object.Unref(obj.Handle.DangerousGetHandle());
				}
			};
		}
		public static GObject.Type GetGType() => Gdk.Internal.ContentProvider.GetGType();
		static object GObject.InstanceFactory.Create(System.IntPtr handle, bool ownsHandle)
		{
			var instance = new ContentProvider(new Gdk.Internal.ContentProviderHandle(handle));
			// No Unref here: the caller's reference is kept whatever ownsHandle says.
			GObject.Internal.InstanceCache.AddToggleRef(instance);
			return instance;
		}
		/// <summary><para>
		/// Emits the <see cref="Gdk.ContentProvider.OnContentChanged"/> signal.
		/// </para>
		/// <para>
		/// This should only be called by implementations.
		/// </para></summary>
		public void ContentChanged()
		{
			Gdk.Internal.ContentProvider.ContentChanged(Handle.DangerousGetHandle());
		}
		/// <summary><para>
		/// Gets the contents of a `GdkContentProvider` converted to the given @type
		/// and store it in @value.
		/// </para></summary>
		/// <param name="value"><para>an empty <see cref="GObject.Value"/> initialized to a type to get</para></param>
		/// <returns><para>
		/// %TRUE if the value could be provided. In that case, @value was
		/// initialized to the given @type and filled with the content. If %FALSE,
		/// @error was set.
		/// </para></returns>
		/// <exception cref="GLib.GException"></exception>
		public bool GetValue(GObject.Value value)
		{
			var gdkRetVal = Gdk.Internal.ContentProvider.GetValue(Handle.DangerousGetHandle(),
				value.Handle,
				out var gdkError);
			// A set error always becomes GException, so the bool is returned only when no error
			// was reported.
			if (!gdkError.IsInvalid)
			{
				throw new GLib.GException(gdkError);
			}
			return gdkRetVal;
		}
		public static readonly GObject.Property<Gdk.ContentFormats, Gdk.ContentProvider> FormatsPropertyDefinition = new ("formats", "Formats");
		/// <summary>
		/// Reads the "formats" property; RefFormats obtains the same formats through a direct call.
		/// </summary>
		public Gdk.ContentFormats Formats { get => FormatsPropertyDefinition.Get(this); }
		/// <summary><para>
		/// Gets the formats that the provider can provide its current contents in.
		/// </para></summary>
		/// <returns><para>
		/// The formats of the provider
		/// </para></returns>
		public Gdk.ContentFormats RefFormats()
		{
			var gdkRetVal = Gdk.Internal.ContentProvider.RefFormats(Handle.DangerousGetHandle());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		public static readonly GObject.Property<Gdk.ContentFormats, Gdk.ContentProvider> StorableFormatsPropertyDefinition = new ("storable-formats", "StorableFormats");
		public Gdk.ContentFormats StorableFormats { get => StorableFormatsPropertyDefinition.Get(this); }
		/// <summary><para>
		/// Gets the formats that the provider suggests other applications
		/// should store the data in.
		/// </para>
		/// <para>
		/// If the contents can't be stored, %NULL is returned.
		/// </para></summary>
		/// <returns><para>
		/// The storable formats of the provider
		/// </para></returns>
		public Gdk.ContentFormats RefStorableFormats()
		{
			var gdkRetVal = Gdk.Internal.ContentProvider.RefStorableFormats(Handle.DangerousGetHandle());
			return new Gdk.ContentFormats(gdkRetVal);
		}
		public static readonly GObject.Signal<Gdk.ContentProvider> ContentChangedSignal = new ("content-changed", "OnContentChanged");
		public event GObject.SignalHandler<Gdk.ContentProvider> OnContentChanged
		{
			// Each add connects and each remove disconnects the same handler on this instance.
			add => ContentChangedSignal.Connect(this, value);
			remove => ContentChangedSignal.Disconnect(this, value);
		}
		/// <summary><para>
		/// Asynchronously writes the contents of @provider to @stream in the given
		/// @mime_type.
		/// </para>
		/// <para>
		/// When the operation is finished, @callback will be called. You must then call
		/// <see cref="Gdk.ContentProvider.WriteMimeTypeFinish"/> to get the result of the operation.
		/// </para></summary>
		/// <param name="mimeType"><para>the mime type to provide the data in</para></param>
		/// <param name="stream"><para>the <see cref="Gio.OutputStream"/> to write to</para></param>
		/// <param name="ioPriority"><para>I/O priority of the request.</para></param>
		/// <param name="cancellable"><para>optional <see cref="Gio.Cancellable"/> object, <see langword="null"/> to ignore.</para></param>
		/// <param name="callback"><para>callback to call when the request is satisfied</para></param>
		public void WriteMimeTypeAsync(string mimeType, Gio.OutputStream stream, int ioPriority, Gio.Cancellable? cancellable, Gio.AsyncReadyCallback? callback)
		{
			using var mimeTypeOwnedHandle = GLib.Internal.NonNullableUtf8StringOwnedHandle.Create(mimeType);
			// The handler keeps the callback's native side alive until GDK has called it.
			var callbackHandler = new Gio.Internal.AsyncReadyCallbackAsyncHandler(callback);
			Gdk.Internal.ContentProvider.WriteMimeTypeAsync(Handle.DangerousGetHandle(),
				mimeTypeOwnedHandle,
				stream.Handle.DangerousGetHandle(),
				ioPriority,
				cancellable is null ? System.IntPtr.Zero : cancellable.Handle.DangerousGetHandle(),
				callbackHandler.NativeCallback,
				System.IntPtr.Zero);
		}
		/// <summary><para>
		/// Obtains the result of a <see cref="Gdk.ContentProvider.WriteMimeTypeAsync"/> operation.
		/// </para></summary>
		/// <param name="result"><para>a <see cref="Gio.AsyncResult"/></para></param>
		/// <returns><para>
		/// true if the operation was successful
		/// </para></returns>
		/// <exception cref="GLib.GException"></exception>
		public bool WriteMimeTypeFinish(Gio.AsyncResult result)
		{
			// result must derive from GObject.Object, or the cast throws InvalidCastException
			// before the native call.
			var gdkRetVal = Gdk.Internal.ContentProvider.WriteMimeTypeFinish(Handle.DangerousGetHandle(),
				((GObject.Object) result).Handle.DangerousGetHandle(),
				out var gdkError);
			if (!gdkError.IsInvalid)
			{
				throw new GLib.GException(gdkError);
			}
			return gdkRetVal;
		}
	}
}
