using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.PickerDataProvider.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/PickerDataProvider", DoNotGenerateAcw=true)]
	internal partial class IPickerDataProviderInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider {
		/// <summary>
		/// The interface class used by Validate comes from these members. Calls go through
		/// class_ref, the runtime class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/PickerDataProvider", typeof (IPickerDataProviderInvoker));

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

		public static global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This rejects a handle that is not a PickerDataProvider with InvalidCastException
			// before the base constructor adopts it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.PickerDataProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// The field is reset to zero so a repeated Dispose skips the delete.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPickerDataProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The global copy of the class reference outlives the current JNI frame. The local one
			// is deleted to free its slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getItemCount;
#pragma warning disable 0169
		static Delegate GetGetItemCountHandler ()
		{
			if (cb_getItemCount == null)
				cb_getItemCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetItemCount);
			return cb_getItemCount;
		}

		static int n_GetItemCount (IntPtr jnienv, IntPtr native__this)
		{
			// Java reads the managed ItemCount property through this handler. The this handle is
			// borrowed.
			global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.ItemCount;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getItemCount;
		public unsafe int ItemCount {
			get {
				if (id_getItemCount == IntPtr.Zero)
					id_getItemCount = JNIEnv.GetMethodID (class_ref, "getItemCount", "()I");
				// The method takes no parameters, so no argument array is passed.
				int __ret = JNIEnv.CallIntMethod (Handle, id_getItemCount, null);
				return __ret;
			}
		}

		static Delegate cb_getItemIndex_I;
#pragma warning disable 0169
		static Delegate GetGetItemIndex_IHandler ()
		{
			if (cb_getItemIndex_I == null)
				cb_getItemIndex_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetItemIndex_I);
			return cb_getItemIndex_I;
		}

		static int n_GetItemIndex_I (IntPtr jnienv, IntPtr native__this, int rowIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.GetItemIndex (rowIndex);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getItemIndex_I;
		/// <summary>
		/// The parameter is a row index, whereas GetText is called with an item index.
		/// </summary>
		public unsafe int GetItemIndex (int rowIndex)
		{
			if (id_getItemIndex_I == IntPtr.Zero)
				id_getItemIndex_I = JNIEnv.GetMethodID (class_ref, "getItemIndex", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (rowIndex);
			int __ret = JNIEnv.CallIntMethod (Handle, id_getItemIndex_I, __args);
			return __ret;
		}

		static Delegate cb_getText_I;
#pragma warning disable 0169
		static Delegate GetGetText_IHandler ()
		{
			if (cb_getText_I == null)
				cb_getText_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetText_I);
			return cb_getText_I;
		}

		static IntPtr n_GetText_I (IntPtr jnienv, IntPtr native__this, int itemIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a new Java string from the managed result for the caller.
			IntPtr __ret = JNIEnv.NewString (__this.GetText (itemIndex));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getText_I;
		public unsafe string GetText (int itemIndex)
		{
			if (id_getText_I == IntPtr.Zero)
				id_getText_I = JNIEnv.GetMethodID (class_ref, "getText", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (itemIndex);
			// The result's local reference is converted to a managed string and released. A Java
			// null yields null.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getText_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_setItemIndex_II;
#pragma warning disable 0169
		static Delegate GetSetItemIndex_IIHandler ()
		{
			if (cb_setItemIndex_II == null)
				cb_setItemIndex_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_SetItemIndex_II);
			return cb_setItemIndex_II;
		}

		static IntPtr n_SetItemIndex_II (IntPtr jnienv, IntPtr native__this, int rowIndex, int itemIndex)
		{
			// Java passes the row index first and the item index second. The string result goes
			// back as a new Java string.
			global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.SetItemIndex (rowIndex, itemIndex));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setItemIndex_II;
		public unsafe string SetItemIndex (int rowIndex, int itemIndex)
		{
			if (id_setItemIndex_II == IntPtr.Zero)
				id_setItemIndex_II = JNIEnv.GetMethodID (class_ref, "setItemIndex", "(II)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (rowIndex);
			__args [1] = new JValue (itemIndex);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_setItemIndex_II, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}
	}
}
