using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.GroupRowValueViewProvider.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/GroupRowValueViewProvider", DoNotGenerateAcw=true)]
	internal partial class IGroupRowValueViewProviderInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider {
		/// <summary>
		/// The interface class used by Validate comes from these members. Method IDs are resolved
		/// against class_ref, the runtime class of the instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/GroupRowValueViewProvider", typeof (IGroupRowValueViewProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This is checked before the base constructor adopts the handle. An object that does
			// not implement the interface throws InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.GroupRowValueViewProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after deletion keeps a repeated Dispose from freeing the global class
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGroupRowValueViewProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it outlives the current JNI
			// frame, then released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_canUpdate_I;
#pragma warning disable 0169
		static Delegate GetCanUpdate_IHandler ()
		{
			if (cb_canUpdate_I == null)
				cb_canUpdate_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_CanUpdate_I);
			return cb_canUpdate_I;
		}

		static bool n_CanUpdate_I (IntPtr jnienv, IntPtr native__this, int rowIndex)
		{
			// Java calls this with a borrowed this handle, hence DoNotTransfer.
			global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanUpdate (rowIndex);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_canUpdate_I;
		public unsafe bool CanUpdate (int rowIndex)
		{
			// The ID is resolved once per instance. "(I)Z" is an int parameter returning boolean
			// and must match the Java declaration.
			if (id_canUpdate_I == IntPtr.Zero)
				id_canUpdate_I = JNIEnv.GetMethodID (class_ref, "canUpdate", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (rowIndex);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_canUpdate_I, __args);
			return __ret;
		}

		IntPtr id_getView_Landroid_content_Context_I;
		public unsafe global::Android.Views.View GetView (global::Android.Content.Context context, int rowIndex)
		{
			if (id_getView_Landroid_content_Context_I == IntPtr.Zero)
				id_getView_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "getView", "(Landroid/content/Context;I)Landroid/view/View;");
			JValue* __args = stackalloc JValue [2];
			// A null Context is sent as a Java null.
			__args [0] = new JValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JValue (rowIndex);
			// TransferLocalRef lets the wrapper own and release the returned local reference.
			global::Android.Views.View __ret = global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getView_Landroid_content_Context_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		IntPtr id_updateView_Landroid_content_Context_Landroid_view_View_I;
		public unsafe void UpdateView (global::Android.Content.Context context, global::Android.Views.View view, int rowIndex)
		{
			if (id_updateView_Landroid_content_Context_Landroid_view_View_I == IntPtr.Zero)
				id_updateView_Landroid_content_Context_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "updateView", "(Landroid/content/Context;Landroid/view/View;I)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Null arguments become Java null. Argument order must follow the Context, View, int
			// order of the signature.
			__args [1] = new JValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [2] = new JValue (rowIndex);
			JNIEnv.CallVoidMethod (Handle, id_updateView_Landroid_content_Context_Landroid_view_View_I, __args);
		}
	}
}
