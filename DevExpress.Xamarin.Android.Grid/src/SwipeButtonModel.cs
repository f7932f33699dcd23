/*
 * Wraps the Java SwipeButtonModel class so managed code can create a swipe button from a location,
 * text, image, action, appearance and view provider, and read those values back. Each constructor
 * and getter goes through the static JNI member table _members, using a name-plus-signature key,
 * and the returned Java reference is wrapped as a managed peer or copied into a string. Each
 * getter has a static pair, a handler factory and an n_ callback, that the runtime binds when a
 * managed subclass is registered, so Java calls to that getter reach the managed override. The
 * nested Location type wraps the Java enum with its Start and End constants and its valueOf and
 * values methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/SwipeButtonModel", DoNotGenerateAcw=true)]
	public class SwipeButtonModel : global::Java.Lang.Object {

		/// <summary>
		/// JNI lookup table for the Java class; it resolves the class and the method and field IDs
		/// that the constructor and getters here ask for by signature string, and caches them for
		/// later calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/SwipeButtonModel", typeof (SwipeButtonModel));

		/// <summary>
		/// JNI handle of this Java class; new hides the inherited class_ref, so code in this type
		/// gets its own class rather than the base class's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's table makes calls made through the Java.Lang.Object base resolve
		/// against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports this wrapper's Java class and managed type to the
		/// base class, which uses them when resolving calls made through it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this peer takes over the given reference or only borrows it.
		/// </summary>
		protected SwipeButtonModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/constructor[@name='SwipeButtonModel' and count(parameter)=6 and parameter[1][@type='com.devexpress.dxgrid.models.SwipeButtonModel.Location'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.graphics.drawable.Drawable'] and parameter[4][@type='com.devexpress.dxgrid.providers.SwipeButtonAction'] and parameter[5][@type='com.devexpress.dxgrid.models.SwipeAppearance'] and parameter[6][@type='com.devexpress.dxgrid.providers.SwipeButtonViewProvider']]"
		[Register (".ctor", "(Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;Ljava/lang/String;Landroid/graphics/drawable/Drawable;Lcom/devexpress/dxgrid/providers/SwipeButtonAction;Lcom/devexpress/dxgrid/models/SwipeAppearance;Lcom/devexpress/dxgrid/providers/SwipeButtonViewProvider;)V", "")]
		public unsafe SwipeButtonModel (global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location location, string text, global::Android.Graphics.Drawables.Drawable image, global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction action, global::DevExpress.XamarinAndroid.Grid.SwipeAppearance appearance, global::DevExpress.XamarinAndroid.Grid.ISwipeButtonViewProvider viewProvider) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this peer is already bound to a Java object, so creating a
			// second one here would leave two Java objects for one managed peer.
			if (Handle != IntPtr.Zero)
				return;

			// The text is the only argument that needs a new local reference; the other arguments
			// reuse handles their wrappers already hold, which is why only native_text is deleted
			// in the finally block.
			IntPtr native_text = JNIEnv.NewString (text);
			try {
				// Six argument slots in the Java constructor's parameter order, held in stack
				// memory that is released when the constructor returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// Any null argument is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
				__args [1] = new JniArgumentValue (native_text);
				__args [2] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
				// The cast requires a non-null action to derive from Java.Lang.Object; an
				// implementation that does not throws InvalidCastException here, and the same
				// holds for viewProvider below.
				__args [3] = new JniArgumentValue ((action == null) ? IntPtr.Zero : ((global::Java.Lang.Object) action).Handle);
				__args [4] = new JniArgumentValue ((appearance == null) ? IntPtr.Zero : appearance.Handle);
				__args [5] = new JniArgumentValue ((viewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProvider).Handle);
				// GetType() rather than this class, so a managed subclass is created for its own
				// Java class with this same constructor signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;Ljava/lang/String;Landroid/graphics/drawable/Drawable;Lcom/devexpress/dxgrid/providers/SwipeButtonAction;Lcom/devexpress/dxgrid/models/SwipeAppearance;Lcom/devexpress/dxgrid/providers/SwipeButtonViewProvider;)V", GetType (), __args);
				// Binds the new Java object to this peer and takes over its local reference before
				// FinishCreateInstance runs with the same signature and arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;Ljava/lang/String;Landroid/graphics/drawable/Drawable;Lcom/devexpress/dxgrid/providers/SwipeButtonAction;Lcom/devexpress/dxgrid/models/SwipeAppearance;Lcom/devexpress/dxgrid/providers/SwipeButtonViewProvider;)V", this, __args);
			} finally {
				// Runs even when construction throws, so the string's local reference is released
				// in every case.
				JNIEnv.DeleteLocalRef (native_text);
			}
		}

		/// <summary>
		/// Delegate for n_GetAction, created on the first request and reused for every later one.
		/// </summary>
		static Delegate cb_getAction;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute; the runtime calls it when registering a
		/// managed subclass, so Java calls to getAction on that subclass are routed to n_GetAction.
		/// </summary>
		static Delegate GetGetActionHandler ()
		{
			if (cb_getAction == null)
				cb_getAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAction);
			return cb_getAction;
		}

		/// <summary>
		/// Entry point from Java: finds the managed peer for native__this without taking ownership
		/// (the caller keeps that reference), reads Action, which may be a managed override, and
		/// returns it as a new local reference for Java to own; a null value returns a zero handle.
		/// </summary>
		static IntPtr n_GetAction (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Action);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/method[@name='getAction' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction Action {
			[Register ("getAction", "()Lcom/devexpress/dxgrid/providers/SwipeButtonAction;", "GetGetActionHandler")]
			get {
				// The key is the Java method name followed by its JNI signature; _members resolves
				// it on first use and caches the method ID.
				const string __id = "getAction.()Lcom/devexpress/dxgrid/providers/SwipeButtonAction;";
				// Calls virtually when this instance is exactly this type, and non-virtually on
				// this class for a managed subclass, so a subclass override that calls base.Action
				// does not re-enter itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper lookup, which
				// reuses an existing peer or makes a new one; a Java null gives null.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy pattern as cb_getAction, for getAppearance.
		/// </summary>
		static Delegate cb_getAppearance;
#pragma warning disable 0169
		static Delegate GetGetAppearanceHandler ()
		{
			if (cb_getAppearance == null)
				cb_getAppearance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAppearance);
			return cb_getAppearance;
		}

		/// <summary>
		/// Java callback for getAppearance: borrows native__this, reads the managed Appearance and
		/// returns a new local reference, or zero for null.
		/// </summary>
		static IntPtr n_GetAppearance (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Appearance);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/method[@name='getAppearance' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.SwipeAppearance Appearance {
			[Register ("getAppearance", "()Lcom/devexpress/dxgrid/models/SwipeAppearance;", "GetGetAppearanceHandler")]
			get {
				// Same dispatch and ownership rules as Action, with the getAppearance signature.
				const string __id = "getAppearance.()Lcom/devexpress/dxgrid/models/SwipeAppearance;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeAppearance> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy pattern, for getImage.
		/// </summary>
		static Delegate cb_getImage;
#pragma warning disable 0169
		static Delegate GetGetImageHandler ()
		{
			if (cb_getImage == null)
				cb_getImage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetImage);
			return cb_getImage;
		}

		/// <summary>
		/// Java callback for getImage, returning the managed Image as a new local reference.
		/// </summary>
		static IntPtr n_GetImage (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Image);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/method[@name='getImage' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Drawables.Drawable Image {
			[Register ("getImage", "()Landroid/graphics/drawable/Drawable;", "GetGetImageHandler")]
			get {
				// Same dispatch as Action; the result is wrapped as an Android Drawable.
				const string __id = "getImage.()Landroid/graphics/drawable/Drawable;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy pattern, for getText.
		/// </summary>
		static Delegate cb_getText;
#pragma warning disable 0169
		static Delegate GetGetTextHandler ()
		{
			if (cb_getText == null)
				cb_getText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetText);
			return cb_getText;
		}

		/// <summary>
		/// A string is copied rather than wrapped, so the callback builds a new Java string from
		/// the managed Text and hands that reference to the caller.
		/// </summary>
		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Text);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/method[@name='getText' and count(parameter)=0]"
		public virtual unsafe string Text {
			[Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
			get {
				const string __id = "getText.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the returned Java string into a managed string and frees its local
				// reference; a Java null gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy pattern, for getViewProvider.
		/// </summary>
		static Delegate cb_getViewProvider;
#pragma warning disable 0169
		static Delegate GetGetViewProviderHandler ()
		{
			if (cb_getViewProvider == null)
				cb_getViewProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewProvider);
			return cb_getViewProvider;
		}

		/// <summary>
		/// Java callback for getViewProvider, returning the managed ViewProvider as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ViewProvider);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/method[@name='getViewProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.ISwipeButtonViewProvider ViewProvider {
			[Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/SwipeButtonViewProvider;", "GetGetViewProviderHandler")]
			get {
				// Same dispatch as Action; the result is wrapped as the provider interface.
				const string __id = "getViewProvider.()Lcom/devexpress/dxgrid/providers/SwipeButtonViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ISwipeButtonViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy pattern, for getLocation.
		/// </summary>
		static Delegate cb_getLocation;
#pragma warning disable 0169
		static Delegate GetGetLocationHandler ()
		{
			if (cb_getLocation == null)
				cb_getLocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocation);
			return cb_getLocation;
		}

		/// <summary>
		/// Java callback for getLocation; it calls the GetLocation method, which a subclass can
		/// override like the properties above.
		/// </summary>
		static IntPtr n_GetLocation (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetLocation ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/method[@name='getLocation' and count(parameter)=0]"
		[Register ("getLocation", "()Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;", "GetGetLocationHandler")]
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location GetLocation ()
		{
			// Bound as a method rather than a property, but with the same key, dispatch and
			// ownership rules as the getters.
			const string __id = "getLocation.()Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/class[@name='Location']"
		[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/SwipeButtonModel$Location", DoNotGenerateAcw=true)]
		public sealed class Location : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/class[@name='Location']/field[@name='End' and @type='com.devexpress.dxgrid.models.SwipeButtonModel.Location']"
			[Register ("End")]
			public static global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location End {
				// Reads the Java enum constant through its static field ID on every access; inside
				// this nested type, _members means Location's own table, which hides the outer
				// class's.
				get {
					const string __id = "End.Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/class[@name='Location']/field[@name='Start' and @type='com.devexpress.dxgrid.models.SwipeButtonModel.Location']"
			[Register ("Start")]
			public static global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location Start {
				get {
					// Same as End, for the Start constant.
					const string __id = "Start.Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Declared after End and Start, yet still initialized before either getter first reads
			/// it, because static field initializers run before first use.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/SwipeButtonModel$Location", typeof (Location));

			/// <summary>
			/// Class handle of the enum class itself, not of the outer SwipeButtonModel.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so managed code gets Location values only from Start, End, ValueOf or
			/// Values, which the runtime wraps through this constructor.
			/// </summary>
			internal Location (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/class[@name='Location']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;", "")]
			public static unsafe global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location ValueOf (string name)
			{
				// Java's valueOf throws for a name that matches no constant, or for a null name;
				// that failure reaches the caller as an exception.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;";
					// A static call, so no instance and no virtual dispatch are involved.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeButtonModel']/class[@name='Location']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;", "")]
			public static unsafe global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location[] Values ()
			{
				const string __id = "values.()[Lcom/devexpress/dxgrid/models/SwipeButtonModel$Location;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a managed Location array with one wrapper per element and
				// releases the array's local reference; Java returns a new array on each call.
				return (global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel.Location));
			}
		}
	}
}
