using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.SwipeButtonAction.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/SwipeButtonAction", DoNotGenerateAcw=true)]
	internal partial class ISwipeButtonActionInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/SwipeButtonAction", typeof (ISwipeButtonActionInvoker));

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

		public static global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so a handle whose object does not implement
			// SwipeButtonAction throws InvalidCastException and no wrapper is ever made.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.SwipeButtonAction"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is a global reference owned by this wrapper; zeroing it makes a second
			// Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISwipeButtonActionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Uses the class of the actual instance, not the interface, so method lookups find its
			// implementation. The local reference becomes a global one to outlive this JNI frame,
			// and is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onTap_I;
#pragma warning disable 0169
		static Delegate GetOnTap_IHandler ()
		{
			// Built on first use and cached; Java's onTap reaches managed code through it.
			if (cb_onTap_I == null)
				cb_onTap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnTap_I);
			return cb_onTap_I;
		}

		static void n_OnTap_I (IntPtr jnienv, IntPtr native__this, int rowIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ISwipeButtonAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTap (rowIndex);
		}
#pragma warning restore 0169

		IntPtr id_onTap_I;
		public unsafe void OnTap (int rowIndex)
		{
			// Resolved on first call and kept per instance; zero means not looked up yet.
			if (id_onTap_I == IntPtr.Zero)
				id_onTap_I = JNIEnv.GetMethodID (class_ref, "onTap", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (rowIndex);
			JNIEnv.CallVoidMethod (Handle, id_onTap_I, __args);
		}
	}
}
