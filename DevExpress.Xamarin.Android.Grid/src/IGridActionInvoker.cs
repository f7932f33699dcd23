using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Wraps a Java object that implements com.devexpress.dxgrid.providers.GridAction.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/GridAction", DoNotGenerateAcw=true)]
	internal partial class IGridActionInvoker : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IGridAction {
		/// <summary>
		/// Peer members for the Java interface type. Its class handle is used only by Validate;
		/// every method lookup below uses class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/GridAction", typeof (IGridActionInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the runtime class of the wrapped Java object, not the interface class. The same
		/// handle is the one every GetMethodID call in this type resolves against.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::DevExpress.XamarinAndroid.Grid.IGridAction GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the argument to the base constructor. A handle to an object that does not
			// implement the interface therefore throws InvalidCastException before the base
			// constructor takes it over.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.GridAction"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is deleted before base.Dispose. Setting it to zero
			// afterwards makes a second Dispose call skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGridActionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the current JNI frame. A
			// global copy is stored for later method lookups, and the local one is deleted at once
			// so it does not hold a slot in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_canDragRow_I;
#pragma warning disable 0169
		static Delegate GetCanDragRow_IHandler ()
		{
			// Each handler builds its delegate on first request and keeps it in a static field.
			// The instance handed to native code thus stays reachable for the life of the process,
			// and later requests reuse it.
			if (cb_canDragRow_I == null)
				cb_canDragRow_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_CanDragRow_I);
			return cb_canDragRow_I;
		}

		static bool n_CanDragRow_I (IntPtr jnienv, IntPtr native__this, int rowIndex)
		{
			// The receiver handle is owned by the Java caller, so it is wrapped with DoNotTransfer
			// and never released here.
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanDragRow (rowIndex);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_canDragRow_I;
		public unsafe bool CanDragRow (int rowIndex)
		{
			// Method IDs start at zero and are resolved on first use, then reused. They are per
			// instance because they are looked up against this object's runtime class. Each
			// descriptor must match the Java method exactly, or the lookup fails.
			if (id_canDragRow_I == IntPtr.Zero)
				id_canDragRow_I = JNIEnv.GetMethodID (class_ref, "canDragRow", "(I)Z");
			// The number and order of JValue slots must follow the descriptor. Here that is one
			// int.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (rowIndex);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_canDragRow_I, __args);
			return __ret;
		}

		static Delegate cb_canDropRow_II;
#pragma warning disable 0169
		static Delegate GetCanDropRow_IIHandler ()
		{
			if (cb_canDropRow_II == null)
				cb_canDropRow_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_Z) n_CanDropRow_II);
			return cb_canDropRow_II;
		}

		static bool n_CanDropRow_II (IntPtr jnienv, IntPtr native__this, int sourceRowIndex, int targetRowIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanDropRow (sourceRowIndex, targetRowIndex);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_canDropRow_II;
		public unsafe bool CanDropRow (int sourceRowIndex, int targetRowIndex)
		{
			if (id_canDropRow_II == IntPtr.Zero)
				id_canDropRow_II = JNIEnv.GetMethodID (class_ref, "canDropRow", "(II)Z");
			// The source index goes first and the target index second, matching "(II)Z". Swapping
			// them would silently swap the meaning on the Java side.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (sourceRowIndex);
			__args [1] = new JValue (targetRowIndex);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_canDropRow_II, __args);
			return __ret;
		}

		static Delegate cb_canLoadMore;
#pragma warning disable 0169
		static Delegate GetCanLoadMoreHandler ()
		{
			if (cb_canLoadMore == null)
				cb_canLoadMore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CanLoadMore);
			return cb_canLoadMore;
		}

		static bool n_CanLoadMore (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanLoadMore ();
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_canLoadMore;
		public unsafe bool CanLoadMore ()
		{
			if (id_canLoadMore == IntPtr.Zero)
				id_canLoadMore = JNIEnv.GetMethodID (class_ref, "canLoadMore", "()Z");
			// Null is passed for the arguments because the method takes none.
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_canLoadMore, null);
			return __ret;
		}

		static Delegate cb_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II;
#pragma warning disable 0169
		static Delegate GetCellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_IIHandler ()
		{
			if (cb_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II == null)
				cb_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_CellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II);
			return cb_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II;
		}

		static void n_CellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II (IntPtr jnienv, IntPtr native__this, IntPtr native_element, int rowIndex, int columnIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The element reference also belongs to the caller, so it is wrapped without taking
			// ownership.
			global::DevExpress.XamarinAndroid.Grid.GridElement element = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (native_element, JniHandleOwnership.DoNotTransfer);
			__this.CellDoubleTap (element, rowIndex, columnIndex);
		}
#pragma warning restore 0169

		IntPtr id_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II;
		public unsafe void CellDoubleTap (global::DevExpress.XamarinAndroid.Grid.GridElement element, int rowIndex, int columnIndex)
		{
			if (id_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II == IntPtr.Zero)
				id_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II = JNIEnv.GetMethodID (class_ref, "cellDoubleTap", "(Lcom/devexpress/dxgrid/models/GridElement;II)V");
			JValue* __args = stackalloc JValue [3];
			// A null element is sent to Java as a null reference rather than dereferenced.
			__args [0] = new JValue (element == null ? IntPtr.Zero : ((global::Java.Lang.Object) element).Handle);
			__args [1] = new JValue (rowIndex);
			__args [2] = new JValue (columnIndex);
			JNIEnv.CallVoidMethod (Handle, id_cellDoubleTap_Lcom_devexpress_dxgrid_models_GridElement_II, __args);
		}

		static Delegate cb_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II;
#pragma warning disable 0169
		static Delegate GetCellLongPress_Lcom_devexpress_dxgrid_models_GridElement_IIHandler ()
		{
			if (cb_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II == null)
				cb_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_CellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II);
			return cb_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II;
		}

		static void n_CellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II (IntPtr jnienv, IntPtr native__this, IntPtr native_element, int rowIndex, int columnIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DevExpress.XamarinAndroid.Grid.GridElement element = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (native_element, JniHandleOwnership.DoNotTransfer);
			__this.CellLongPress (element, rowIndex, columnIndex);
		}
#pragma warning restore 0169

		IntPtr id_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II;
		public unsafe void CellLongPress (global::DevExpress.XamarinAndroid.Grid.GridElement element, int rowIndex, int columnIndex)
		{
			if (id_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II == IntPtr.Zero)
				id_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II = JNIEnv.GetMethodID (class_ref, "cellLongPress", "(Lcom/devexpress/dxgrid/models/GridElement;II)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (element == null ? IntPtr.Zero : ((global::Java.Lang.Object) element).Handle);
			__args [1] = new JValue (rowIndex);
			__args [2] = new JValue (columnIndex);
			JNIEnv.CallVoidMethod (Handle, id_cellLongPress_Lcom_devexpress_dxgrid_models_GridElement_II, __args);
		}

		static Delegate cb_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II;
#pragma warning disable 0169
		static Delegate GetCellTap_Lcom_devexpress_dxgrid_models_GridElement_IIHandler ()
		{
			if (cb_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II == null)
				cb_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_CellTap_Lcom_devexpress_dxgrid_models_GridElement_II);
			return cb_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II;
		}

		static void n_CellTap_Lcom_devexpress_dxgrid_models_GridElement_II (IntPtr jnienv, IntPtr native__this, IntPtr native_element, int rowIndex, int columnIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DevExpress.XamarinAndroid.Grid.GridElement element = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (native_element, JniHandleOwnership.DoNotTransfer);
			__this.CellTap (element, rowIndex, columnIndex);
		}
#pragma warning restore 0169

		IntPtr id_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II;
		public unsafe void CellTap (global::DevExpress.XamarinAndroid.Grid.GridElement element, int rowIndex, int columnIndex)
		{
			if (id_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II == IntPtr.Zero)
				id_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II = JNIEnv.GetMethodID (class_ref, "cellTap", "(Lcom/devexpress/dxgrid/models/GridElement;II)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (element == null ? IntPtr.Zero : ((global::Java.Lang.Object) element).Handle);
			__args [1] = new JValue (rowIndex);
			__args [2] = new JValue (columnIndex);
			JNIEnv.CallVoidMethod (Handle, id_cellTap_Lcom_devexpress_dxgrid_models_GridElement_II, __args);
		}

		static Delegate cb_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II;
#pragma warning disable 0169
		static Delegate GetCellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_IIHandler ()
		{
			if (cb_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II == null)
				cb_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_CellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II);
			return cb_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II;
		}

		static void n_CellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II (IntPtr jnienv, IntPtr native__this, IntPtr native_element, int rowIndex, int columnIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DevExpress.XamarinAndroid.Grid.GridElement element = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (native_element, JniHandleOwnership.DoNotTransfer);
			__this.CellTapConfirmed (element, rowIndex, columnIndex);
		}
#pragma warning restore 0169

		IntPtr id_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II;
		public unsafe void CellTapConfirmed (global::DevExpress.XamarinAndroid.Grid.GridElement element, int rowIndex, int columnIndex)
		{
			if (id_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II == IntPtr.Zero)
				id_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II = JNIEnv.GetMethodID (class_ref, "cellTapConfirmed", "(Lcom/devexpress/dxgrid/models/GridElement;II)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (element == null ? IntPtr.Zero : ((global::Java.Lang.Object) element).Handle);
			__args [1] = new JValue (rowIndex);
			__args [2] = new JValue (columnIndex);
			JNIEnv.CallVoidMethod (Handle, id_cellTapConfirmed_Lcom_devexpress_dxgrid_models_GridElement_II, __args);
		}

		static Delegate cb_closeEditor_Z;
#pragma warning disable 0169
		static Delegate GetCloseEditor_ZHandler ()
		{
			if (cb_closeEditor_Z == null)
				cb_closeEditor_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_Z) n_CloseEditor_Z);
			return cb_closeEditor_Z;
		}

		static bool n_CloseEditor_Z (IntPtr jnienv, IntPtr native__this, bool commit)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The commit flag arrives as a plain bool and the result is returned unchanged to
			// Java.
			bool __ret = __this.CloseEditor (commit);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_closeEditor_Z;
		public unsafe bool CloseEditor (bool commit)
		{
			if (id_closeEditor_Z == IntPtr.Zero)
				id_closeEditor_Z = JNIEnv.GetMethodID (class_ref, "closeEditor", "(Z)Z");
			JValue* __args = stackalloc JValue [1];
			// The bool travels in a single JValue slot to match the "(Z)Z" descriptor.
			__args [0] = new JValue (commit);
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_closeEditor_Z, __args);
			return __ret;
		}

		static Delegate cb_dropRow_II;
#pragma warning disable 0169
		static Delegate GetDropRow_IIHandler ()
		{
			if (cb_dropRow_II == null)
				cb_dropRow_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_DropRow_II);
			return cb_dropRow_II;
		}

		static void n_DropRow_II (IntPtr jnienv, IntPtr native__this, int sourceRowIndex, int targetRowIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DropRow (sourceRowIndex, targetRowIndex);
		}
#pragma warning restore 0169

		IntPtr id_dropRow_II;
		public unsafe void DropRow (int sourceRowIndex, int targetRowIndex)
		{
			if (id_dropRow_II == IntPtr.Zero)
				id_dropRow_II = JNIEnv.GetMethodID (class_ref, "dropRow", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (sourceRowIndex);
			__args [1] = new JValue (targetRowIndex);
			JNIEnv.CallVoidMethod (Handle, id_dropRow_II, __args);
		}

		static Delegate cb_loadMore;
#pragma warning disable 0169
		static Delegate GetLoadMoreHandler ()
		{
			if (cb_loadMore == null)
				cb_loadMore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_LoadMore);
			return cb_loadMore;
		}

		static void n_LoadMore (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LoadMore ();
		}
#pragma warning restore 0169

		IntPtr id_loadMore;
		public unsafe void LoadMore ()
		{
			if (id_loadMore == IntPtr.Zero)
				id_loadMore = JNIEnv.GetMethodID (class_ref, "loadMore", "()V");
			// A no-argument void call, so only the cached ID and the receiver handle are needed.
			JNIEnv.CallVoidMethod (Handle, id_loadMore, null);
		}

		static Delegate cb_pullTeRefresh;
#pragma warning disable 0169
		static Delegate GetPullTeRefreshHandler ()
		{
			if (cb_pullTeRefresh == null)
				cb_pullTeRefresh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PullTeRefresh);
			return cb_pullTeRefresh;
		}

		static void n_PullTeRefresh (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PullTeRefresh ();
		}
#pragma warning restore 0169

		IntPtr id_pullTeRefresh;
		public unsafe void PullTeRefresh ()
		{
			if (id_pullTeRefresh == IntPtr.Zero)
				id_pullTeRefresh = JNIEnv.GetMethodID (class_ref, "pullTeRefresh", "()V");
			JNIEnv.CallVoidMethod (Handle, id_pullTeRefresh, null);
		}

		static Delegate cb_requestCustomCellViewInfo_II;
#pragma warning disable 0169
		static Delegate GetRequestCustomCellViewInfo_IIHandler ()
		{
			if (cb_requestCustomCellViewInfo_II == null)
				cb_requestCustomCellViewInfo_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_RequestCustomCellViewInfo_II);
			return cb_requestCustomCellViewInfo_II;
		}

		static IntPtr n_RequestCustomCellViewInfo_II (IntPtr jnienv, IntPtr native__this, int rowIndex, int columnIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference that the Java caller
			// receives.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RequestCustomCellViewInfo (rowIndex, columnIndex));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_requestCustomCellViewInfo_II;
		public unsafe global::DevExpress.XamarinAndroid.Grid.AppearanceBase RequestCustomCellViewInfo (int rowIndex, int columnIndex)
		{
			if (id_requestCustomCellViewInfo_II == IntPtr.Zero)
				id_requestCustomCellViewInfo_II = JNIEnv.GetMethodID (class_ref, "requestCustomCellViewInfo", "(II)Lcom/devexpress/dxgrid/models/AppearanceBase;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (rowIndex);
			__args [1] = new JValue (columnIndex);
			// CallObjectMethod returns a local reference. TransferLocalRef makes the managed
			// wrapper take it over and release it.
			global::DevExpress.XamarinAndroid.Grid.AppearanceBase __ret = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.AppearanceBase> (JNIEnv.CallObjectMethod (Handle, id_requestCustomCellViewInfo_II, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_selectionChanged_Landroid_view_View_II;
#pragma warning disable 0169
		static Delegate GetSelectionChanged_Landroid_view_View_IIHandler ()
		{
			if (cb_selectionChanged_Landroid_view_View_II == null)
				cb_selectionChanged_Landroid_view_View_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_SelectionChanged_Landroid_view_View_II);
			return cb_selectionChanged_Landroid_view_View_II;
		}

		static void n_SelectionChanged_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_view, int rowIndex, int columnIndex)
		{
			global::DevExpress.XamarinAndroid.Grid.IGridAction __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGridAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The view handle is wrapped without ownership, because the JNI caller keeps it.
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			__this.SelectionChanged (view, rowIndex, columnIndex);
		}
#pragma warning restore 0169

		IntPtr id_selectionChanged_Landroid_view_View_II;
		public unsafe void SelectionChanged (global::Android.Views.View view, int rowIndex, int columnIndex)
		{
			if (id_selectionChanged_Landroid_view_View_II == IntPtr.Zero)
				id_selectionChanged_Landroid_view_View_II = JNIEnv.GetMethodID (class_ref, "selectionChanged", "(Landroid/view/View;II)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (view == null ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
			__args [1] = new JValue (rowIndex);
			__args [2] = new JValue (columnIndex);
			JNIEnv.CallVoidMethod (Handle, id_selectionChanged_Landroid_view_View_II, __args);
		}
	}
}
