using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.DataProvider.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/DataProvider", DoNotGenerateAcw=true)]
	internal partial class IDataProviderInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IDataProvider {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/DataProvider", typeof (IDataProviderInvoker));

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

		public static global::DevExpress.XamarinAndroid.Grid.IDataProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This check runs before the base constructor keeps the handle, so a Java object that
			// does not implement DataProvider is rejected with InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.DataProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is this invoker's own global reference. It is deleted once and then
			// zeroed, so a repeated Dispose is harmless.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDataProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The object's class is held as a global reference because it is used for method
			// lookups long after this native frame returns.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getRowCount;
#pragma warning disable 0169
		static Delegate GetGetRowCountHandler ()
		{
			// The callback delegate is created once and kept in a static field, so the collector
			// cannot reclaim it while Java still holds a pointer to it.
			if (cb_getRowCount == null)
				cb_getRowCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRowCount);
			return cb_getRowCount;
		}

		/// <summary>
		/// Both the argument and the result are plain ints, so no JNI references are created or
		/// freed on this path.
		/// </summary>
		static int n_GetRowCount (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.RowCount;
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getRowCount;
		public unsafe int RowCount {
			get {
				// The method ID is cached, but the row count is not: every read of RowCount calls
				// Java again.
				if (id_getRowCount == IntPtr.Zero)
					id_getRowCount = JNIEnv.GetMethodID (class_ref, "getRowCount", "()I");
				int __ret = JNIEnv.CallIntMethod (Handle, id_getRowCount, null);
				return __ret;
			}
		}

		static Delegate cb_getCellErrorText_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetGetCellErrorText_Ljava_lang_String_IHandler ()
		{
			if (cb_getCellErrorText_Ljava_lang_String_I == null)
				cb_getCellErrorText_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetCellErrorText_Ljava_lang_String_I);
			return cb_getCellErrorText_Ljava_lang_String_I;
		}

		static IntPtr n_GetCellErrorText_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the borrowed Java string into a managed string, so p0 stays usable
			// after Java frees its reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// NewString makes a new local reference that Java receives as the return value.
			IntPtr __ret = JNIEnv.NewString (__this.GetCellErrorText (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getCellErrorText_Ljava_lang_String_I;
		public unsafe string GetCellErrorText (string p0, int p1)
		{
			if (id_getCellErrorText_Ljava_lang_String_I == IntPtr.Zero)
				id_getCellErrorText_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getCellErrorText", "(Ljava/lang/String;I)Ljava/lang/String;");
			// native_p0 is a local reference owned here. It is deleted only after the Java call
			// has used it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef lets GetString free the returned Java string after copying it.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCellErrorText_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetGetDisplayText_Ljava_lang_Object_Ljava_lang_String_IHandler ()
		{
			if (cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I == null)
				cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_GetDisplayText_Ljava_lang_Object_Ljava_lang_String_I);
			return cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I;
		}

		static IntPtr n_GetDisplayText_Ljava_lang_Object_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p0 may be any Java object. It is wrapped without taking ownership of its reference.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDisplayText (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// There are two getDisplayText overloads with different JNI signatures. Each caches its
		/// own method ID, so the two lookups never mix.
		/// </summary>
		IntPtr id_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I;
		public unsafe string GetDisplayText (global::Java.Lang.Object p0, string p1, int p2)
		{
			if (id_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I == IntPtr.Zero)
				id_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getDisplayText", "(Ljava/lang/Object;Ljava/lang/String;I)Ljava/lang/String;");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			// p0 must derive from Java.Lang.Object; a null p0 goes to Java as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
			// Only native_p1 is freed here. p0's handle belongs to its wrapper, not to this call.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static Delegate cb_getDisplayText_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetGetDisplayText_Ljava_lang_String_IHandler ()
		{
			if (cb_getDisplayText_Ljava_lang_String_I == null)
				cb_getDisplayText_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetDisplayText_Ljava_lang_String_I);
			return cb_getDisplayText_Ljava_lang_String_I;
		}

		static IntPtr n_GetDisplayText_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDisplayText (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getDisplayText_Ljava_lang_String_I;
		public unsafe string GetDisplayText (string p0, int p1)
		{
			if (id_getDisplayText_Ljava_lang_String_I == IntPtr.Zero)
				id_getDisplayText_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getDisplayText", "(Ljava/lang/String;I)Ljava/lang/String;");
			// native_p0 is created here and deleted after the call, like the other string
			// arguments in this class.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDisplayText_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getGroupInfo_I;
#pragma warning disable 0169
		static Delegate GetGetGroupInfo_IHandler ()
		{
			if (cb_getGroupInfo_I == null)
				cb_getGroupInfo_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetGroupInfo_I);
			return cb_getGroupInfo_I;
		}

		static IntPtr n_GetGroupInfo_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The GroupInfo is turned into a new local reference that Java owns once this method
			// returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetGroupInfo (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getGroupInfo_I;
		public unsafe global::DevExpress.XamarinAndroid.Grid.GroupInfo GetGroupInfo (int p0)
		{
			if (id_getGroupInfo_I == IntPtr.Zero)
				id_getGroupInfo_I = JNIEnv.GetMethodID (class_ref, "getGroupInfo", "(I)Lcom/devexpress/dxgrid/models/GroupInfo;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef hands the returned reference to the GroupInfo wrapper.
			global::DevExpress.XamarinAndroid.Grid.GroupInfo __ret = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GroupInfo> (JNIEnv.CallObjectMethod (Handle, id_getGroupInfo_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_getTotalSummary_I;
#pragma warning disable 0169
		static Delegate GetGetTotalSummary_IHandler ()
		{
			if (cb_getTotalSummary_I == null)
				cb_getTotalSummary_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetTotalSummary_I);
			return cb_getTotalSummary_I;
		}

		static IntPtr n_GetTotalSummary_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed summary string becomes a new Java string, which is the callback's return
			// value.
			IntPtr __ret = JNIEnv.NewString (__this.GetTotalSummary (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getTotalSummary_I;
		public unsafe string GetTotalSummary (int p0)
		{
			if (id_getTotalSummary_I == IntPtr.Zero)
				id_getTotalSummary_I = JNIEnv.GetMethodID (class_ref, "getTotalSummary", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The only argument is an int, so no argument reference needs freeing. Only the result
			// reference is released, by GetString.
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getTotalSummary_I, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_getValue_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetGetValue_Ljava_lang_String_IHandler ()
		{
			if (cb_getValue_Ljava_lang_String_I == null)
				cb_getValue_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetValue_Ljava_lang_String_I);
			return cb_getValue_Ljava_lang_String_I;
		}

		static IntPtr n_GetValue_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Whatever object the managed provider returns is turned into a new local reference
			// for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetValue (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getValue_Ljava_lang_String_I;
		public unsafe global::Java.Lang.Object GetValue (string p0, int p1)
		{
			if (id_getValue_Ljava_lang_String_I == IntPtr.Zero)
				id_getValue_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getValue", "(Ljava/lang/String;I)Ljava/lang/Object;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// The returned Java object is wrapped with TransferLocalRef, so the wrapper owns that
			// reference.
			global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getValue_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_isGroupRow_I;
#pragma warning disable 0169
		static Delegate GetIsGroupRow_IHandler ()
		{
			if (cb_isGroupRow_I == null)
				cb_isGroupRow_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsGroupRow_I);
			return cb_isGroupRow_I;
		}

		static bool n_IsGroupRow_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool is returned directly, with no JNI references involved.
			bool __ret = __this.IsGroupRow (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isGroupRow_I;
		public unsafe bool IsGroupRow (int p0)
		{
			if (id_isGroupRow_I == IntPtr.Zero)
				id_isGroupRow_I = JNIEnv.GetMethodID (class_ref, "isGroupRow", "(I)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_isGroupRow_I, __args);
			return __ret;
		}

		static Delegate cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetCellValue_Ljava_lang_String_ILjava_lang_Object_Handler ()
		{
			if (cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_ == null)
				cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_SetCellValue_Ljava_lang_String_ILjava_lang_Object_);
			return cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_;
		}

		/// <summary>
		/// p2 is borrowed from Java. The string that SetCellValue returns becomes a new Java string
		/// handed back to the caller.
		/// </summary>
		static IntPtr n_SetCellValue_Ljava_lang_String_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::DevExpress.XamarinAndroid.Grid.IDataProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.SetCellValue (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setCellValue_Ljava_lang_String_ILjava_lang_Object_;
		public unsafe string SetCellValue (string p0, int p1, global::Java.Lang.Object p2)
		{
			if (id_setCellValue_Ljava_lang_String_ILjava_lang_Object_ == IntPtr.Zero)
				id_setCellValue_Ljava_lang_String_ILjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "setCellValue", "(Ljava/lang/String;ILjava/lang/Object;)Ljava/lang/String;");
			// native_p0 is freed after the call. p2's handle stays owned by its wrapper.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// p2 must derive from Java.Lang.Object; a null p2 goes to Java as null.
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_setCellValue_Ljava_lang_String_ILjava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
	}
}
