using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.TotalSummaryViewProviderBase.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/TotalSummaryViewProviderBase", DoNotGenerateAcw=true)]
	internal partial class ITotalSummaryViewProviderBaseInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBase {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/TotalSummaryViewProviderBase", typeof (ITotalSummaryViewProviderBaseInvoker));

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

		public static global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBase GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBase> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so an object that is not a
			// TotalSummaryViewProviderBase throws InvalidCastException before any wrapper exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.TotalSummaryViewProviderBase"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference belongs to this wrapper; it is zeroed after the delete so
			// a second Dispose is harmless.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITotalSummaryViewProviderBaseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Looks up the instance's own class, promotes it to a global reference for later
			// method lookups, and frees the local one.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getTotalSummaryView_Landroid_content_Context_I;
#pragma warning disable 0169
		static Delegate GetGetTotalSummaryView_Landroid_content_Context_IHandler ()
		{
			if (cb_getTotalSummaryView_Landroid_content_Context_I == null)
				cb_getTotalSummaryView_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetTotalSummaryView_Landroid_content_Context_I);
			return cb_getTotalSummaryView_Landroid_content_Context_I;
		}

		static IntPtr n_GetTotalSummaryView_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int columnIndex)
		{
			// Neither reference is owned here; Java keeps them for the duration of the callback.
			global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBase __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProviderBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// The View is handed to Java as a new local reference for the return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTotalSummaryView (context, columnIndex));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getTotalSummaryView_Landroid_content_Context_I;
		public unsafe global::Android.Views.View GetTotalSummaryView (global::Android.Content.Context context, int columnIndex)
		{
			if (id_getTotalSummaryView_Landroid_content_Context_I == IntPtr.Zero)
				id_getTotalSummaryView_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "getTotalSummaryView", "(Landroid/content/Context;I)Landroid/view/View;");
			JValue* __args = stackalloc JValue [2];
			// A null context is passed as a null Java reference.
			__args [0] = new JValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JValue (columnIndex);
			// TransferLocalRef: the returned local reference is owned and released by the View
			// wrapper.
			global::Android.Views.View __ret = global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getTotalSummaryView_Landroid_content_Context_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
