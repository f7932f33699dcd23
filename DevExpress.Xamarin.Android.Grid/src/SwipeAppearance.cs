/*
 * Wraps a Java swipe appearance object and exposes its content alignment and width as managed
 * properties that read and write that object through JNI. The static _members table resolves each
 * getter and setter signature against the registered Java class. Each property has a matching pair
 * of static n_ callbacks, built on first use through cached delegates. These callbacks let Java
 * code reach the managed getter and setter, so managed overrides also take effect for Java
 * callers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeAppearance']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/SwipeAppearance", DoNotGenerateAcw=true)]
	public class SwipeAppearance : global::DevExpress.XamarinAndroid.Grid.AppearanceBase {
		/// <summary>
		/// Lookup table shared by every constructor and accessor here. The signature strings below
		/// must match the Java class exactly, or the method lookup fails at call time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/SwipeAppearance", typeof (SwipeAppearance));

		internal new  static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Points the base wrapper at this type's Java class and managed type in place of those of
		/// AppearanceBase.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; no Java constructor runs.
		/// </summary>
		protected SwipeAppearance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeAppearance']/constructor[@name='SwipeAppearance' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SwipeAppearance () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a peer is already attached, so one wrapper never gets two Java
			// objects.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// There are no arguments, so null is passed in place of an argument array. Creation,
			// then the ownership transfer, then FinishCreateInstance must run in this order.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Delegate cache; it stays null until the Java side first asks for the getter callback.
		/// </summary>
		static Delegate? cb_getContentAlignment;
#pragma warning disable 0169
		static Delegate GetGetContentAlignmentHandler ()
		{
			if (cb_getContentAlignment == null)
				cb_getContentAlignment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContentAlignment);
			return cb_getContentAlignment;
		}

		static IntPtr n_GetContentAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the managed value into a new local reference for Java; null becomes a null
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.ContentAlignment);
		}
#pragma warning restore 0169

		static Delegate? cb_setContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_;
#pragma warning disable 0169
		static Delegate GetSetContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_Handler ()
		{
			if (cb_setContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_ == null)
				cb_setContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_);
			return cb_setContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_;
		}

		/// <summary>
		/// Java-to-managed setter. The receiver and the argument are both borrowed references, so
		/// DoNotTransfer leaves their release to Java.
		/// </summary>
		static void n_SetContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contentAlignment)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::DevExpress.XamarinAndroid.Grid.ContentAlignment? contentAlignment = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (native_contentAlignment, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a managed subclass that overrides the setter
			// sees the value.
			__this.ContentAlignment = contentAlignment;
		}
#pragma warning restore 0169

		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.ContentAlignment? ContentAlignment {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeAppearance']/method[@name='getContentAlignment' and count(parameter)=0]"
			[Register ("getContentAlignment", "()Lcom/devexpress/dxgrid/models/ContentAlignment;", "GetGetContentAlignmentHandler")]
			get {
				const string __id = "getContentAlignment.()Lcom/devexpress/dxgrid/models/ContentAlignment;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned local reference and takes ownership of it.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeAppearance']/method[@name='setContentAlignment' and count(parameter)=1 and parameter[1][@type='com.devexpress.dxgrid.models.ContentAlignment']]"
			[Register ("setContentAlignment", "(Lcom/devexpress/dxgrid/models/ContentAlignment;)V", "GetSetContentAlignment_Lcom_devexpress_dxgrid_models_ContentAlignment_Handler")]
			set {
				const string __id = "setContentAlignment.(Lcom/devexpress/dxgrid/models/ContentAlignment;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value passes a Java null. Otherwise the value's own handle is passed, and
				// no new reference is made.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate? cb_getWidth;
#pragma warning disable 0169
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
			return cb_getWidth;
		}

		/// <summary>
		/// Int values cross JNI directly, so no wrapper lookup is needed for the result.
		/// </summary>
		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Width;
		}
#pragma warning restore 0169

		static Delegate? cb_setWidth_I;
#pragma warning disable 0169
		static Delegate GetSetWidth_IHandler ()
		{
			if (cb_setWidth_I == null)
				cb_setWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetWidth_I);
			return cb_setWidth_I;
		}

		static void n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int width)
		{
			global::DevExpress.XamarinAndroid.Grid.SwipeAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwipeAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Width = width;
		}
#pragma warning restore 0169

		public virtual unsafe int Width {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeAppearance']/method[@name='getWidth' and count(parameter)=0]"
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				const string __id = "getWidth.()I";
				// Primitive return: the jint comes back unchanged as the managed int; a Java width
				// of 120, for example, reads as 120.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwipeAppearance']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setWidth", "(I)V", "GetSetWidth_IHandler")]
			set {
				const string __id = "setWidth.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed by value in a one-slot stack array. No range check happens
				// here, so any int, negatives included, reaches Java's setWidth.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
	}
}
