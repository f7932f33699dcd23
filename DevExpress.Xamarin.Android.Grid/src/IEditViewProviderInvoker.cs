using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.EditViewProvider.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/EditViewProvider", DoNotGenerateAcw=true)]
	internal partial class IEditViewProviderInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IEditViewProvider {
		/// <summary>
		/// Peer members for the Java interface type. Its class handle only feeds the instance check
		/// in Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/EditViewProvider", typeof (IEditViewProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime class of the wrapped object rather than the interface class. Both method ID
		/// lookups below use it too.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::DevExpress.XamarinAndroid.Grid.IEditViewProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IEditViewProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Evaluated inside the base-constructor call, so a handle whose object does not
			// implement the interface throws before the base constructor receives it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.EditViewProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Cleared so that a repeated Dispose skips the delete.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IEditViewProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is valid only in this JNI frame. It is kept as a global
			// reference, which Dispose deletes, and the local one is released right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_closeEditableView_Landroid_view_View_I;
#pragma warning disable 0169
		static Delegate GetCloseEditableView_Landroid_view_View_IHandler ()
		{
			// Created once and held in a static field, so the delegate given to native code is
			// never collected.
			if (cb_closeEditableView_Landroid_view_View_I == null)
				cb_closeEditableView_Landroid_view_View_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_CloseEditableView_Landroid_view_View_I);
			return cb_closeEditableView_Landroid_view_View_I;
		}

		static void n_CloseEditableView_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int index)
		{
			// Both handles belong to the calling JNI frame, so they are wrapped without taking
			// ownership.
			global::DevExpress.XamarinAndroid.Grid.IEditViewProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IEditViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.CloseEditableView (view, index);
		}
#pragma warning restore 0169

		IntPtr id_closeEditableView_Landroid_view_View_I;
		public unsafe void CloseEditableView (global::Android.Views.View view, int index)
		{
			if (id_closeEditableView_Landroid_view_View_I == IntPtr.Zero)
				id_closeEditableView_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "closeEditableView", "(Landroid/view/View;I)V");
			JValue* __args = stackalloc JValue [2];
			// A null view reaches Java as a null reference.
			__args [0] = new JValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JValue (index);
			JNIEnv.CallVoidMethod (Handle, id_closeEditableView_Landroid_view_View_I, __args);
		}

		static Delegate cb_getEditableView_I;
#pragma warning disable 0169
		static Delegate GetGetEditableView_IHandler ()
		{
			if (cb_getEditableView_I == null)
				cb_getEditableView_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetEditableView_I);
			return cb_getEditableView_I;
		}

		static IntPtr n_GetEditableView_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			global::DevExpress.XamarinAndroid.Grid.IEditViewProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IEditViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned view is handed back as a new local reference, which the Java caller
			// then owns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEditableView (index));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getEditableView_I;
		public unsafe global::Android.Views.View GetEditableView (int index)
		{
			if (id_getEditableView_I == IntPtr.Zero)
				id_getEditableView_I = JNIEnv.GetMethodID (class_ref, "getEditableView", "(I)Landroid/view/View;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (index);
			// TransferLocalRef lets the wrapper take over and release the local reference from
			// CallObjectMethod.
			global::Android.Views.View __ret = global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getEditableView_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
