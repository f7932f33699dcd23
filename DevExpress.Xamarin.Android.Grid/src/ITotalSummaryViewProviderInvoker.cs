using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.TotalSummaryViewProvider.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/TotalSummaryViewProvider", DoNotGenerateAcw=true)]
	internal partial class ITotalSummaryViewProviderInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/TotalSummaryViewProvider", typeof (ITotalSummaryViewProviderInvoker));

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

		public static global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects, before the base constructor runs, any handle that is not a
			// TotalSummaryViewProvider.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.TotalSummaryViewProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the owned global class reference once; the zero check covers repeated
			// Dispose calls.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITotalSummaryViewProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The instance's class is held as a global reference so the cached method IDs stay
			// resolvable; the local reference is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_canGet_I;
#pragma warning disable 0169
		static Delegate GetCanGet_IHandler ()
		{
			if (cb_canGet_I == null)
				cb_canGet_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_CanGet_I);
			return cb_canGet_I;
		}

		static bool n_CanGet_I (IntPtr jnienv, IntPtr native__this, int columnIndex)
		{
			// DoNotTransfer: Java still owns native__this.
			global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanGet (columnIndex);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_canGet_I;
		public unsafe bool CanGet (int columnIndex)
		{
			if (id_canGet_I == IntPtr.Zero)
				id_canGet_I = JNIEnv.GetMethodID (class_ref, "canGet", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (columnIndex);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_canGet_I, __args);
			return __ret;
		}

		IntPtr id_getTotalSummaryView_Landroid_content_Context_I;
		public unsafe global::Android.Views.View GetTotalSummaryView (global::Android.Content.Context context, int columnIndex)
		{
			if (id_getTotalSummaryView_Landroid_content_Context_I == IntPtr.Zero)
				id_getTotalSummaryView_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "getTotalSummaryView", "(Landroid/content/Context;I)Landroid/view/View;");
			JValue* __args = stackalloc JValue [2];
			// A null context is passed as a null Java reference.
			__args [0] = new JValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JValue (columnIndex);
			// The View wrapper takes ownership of the local reference that Java returns.
			global::Android.Views.View __ret = global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getTotalSummaryView_Landroid_content_Context_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
