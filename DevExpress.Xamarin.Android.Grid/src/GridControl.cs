using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.GridControl: the native grid view. It shows the rows that its GridControlModel
	// describes and reports gestures to its GridAction.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/GridControl", DoNotGenerateAcw=true)]
	public class GridControl : global::Android.Widget.FrameLayout {
		/// <summary>
		/// Every member below looks up its Java method through this one table, keyed by
		/// "name.signature", so this class name must match the Register attribute above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/GridControl", typeof (GridControl));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper stands for when it is used as a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this constructor to wrap a Java instance that already exists; transfer
		/// says whether the wrapper takes over the JNI reference it is given.
		/// </summary>
		protected GridControl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The stand-in View keeps the context it is made with, as getContext answers on a device.
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe GridControl (global::Android.Content.Context context) : base (context)
		{
		}

		/// <summary>
		/// Nothing is cached on the managed side, so each get and each set crosses JNI and reads or
		/// writes the Java state directly.
		/// </summary>
		public unsafe int FocusedRowIndex {
			[Register ("getFocusedRowIndex", "()I", "")]
			get {
				// The id must match the Java "name.(signature)" exactly; a wrong id fails only at
				// run time, when the method is looked up.
				const string __id = "getFocusedRowIndex.()I";
				// All calls in this class are nonvirtual, so they always run GridControl's own
				// Java method, even when a Java subclass overrides it.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setFocusedRowIndex", "(I)V", "")]
			set {
				const string __id = "setFocusedRowIndex.(I)V";
				// The argument buffer is stack memory that lives only for this call; its values
				// are copied into the JNI call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		[Register ("closeInplaceEditor", "(Z)Z", "")]
		public unsafe bool CloseInplaceEditor (bool applyChanges)
		{
			const string __id = "closeInplaceEditor.(Z)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (applyChanges);
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
		}

		[Register ("notifyItemMoved", "(IILjava/lang/Runnable;)V", "")]
		public unsafe void NotifyItemMoved (int fromIndex, int toIndex, global::Java.Lang.IRunnable completion)
		{
			const string __id = "notifyItemMoved.(IILjava/lang/Runnable;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (fromIndex);
			__args [1] = new JniArgumentValue (toIndex);
			// A null completion goes to Java as null. A non-null completion must derive from
			// Java.Lang.Object, or the cast throws InvalidCastException.
			__args [2] = new JniArgumentValue ((completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) completion).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("openInplaceEditor", "(II)Z", "")]
		public unsafe bool OpenInplaceEditor (int rowIndex, int columnIndex)
		{
			const string __id = "openInplaceEditor.(II)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (rowIndex);
			__args [1] = new JniArgumentValue (columnIndex);
			return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, __args);
		}

		[Register ("populateTotalSummary", "()V", "")]
		public unsafe void PopulateTotalSummary ()
		{
			const string __id = "populateTotalSummary.()V";
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		[Register ("scrollToRow", "(I)V", "")]
		public unsafe void ScrollToRow (int rowIndex)
		{
			const string __id = "scrollToRow.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rowIndex);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("setCascadeUpdateEnabled", "(Z)V", "")]
		public unsafe void SetCascadeUpdateEnabled (bool enabled)
		{
			const string __id = "setCascadeUpdateEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("setGridControlModel", "(Lcom/devexpress/dxgrid/models/GridControlModel;Lcom/devexpress/dxgrid/providers/GridAction;)V", "")]
		public unsafe void SetGridControlModel (global::DevExpress.XamarinAndroid.Grid.GridControlModel model, global::DevExpress.XamarinAndroid.Grid.IGridAction gridAction)
		{
			const string __id = "setGridControlModel.(Lcom/devexpress/dxgrid/models/GridControlModel;Lcom/devexpress/dxgrid/providers/GridAction;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Both arguments must derive from Java.Lang.Object, or the cast throws. A null
			// argument goes to Java as null.
			__args [0] = new JniArgumentValue ((model == null) ? IntPtr.Zero : ((global::Java.Lang.Object) model).Handle);
			__args [1] = new JniArgumentValue ((gridAction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridAction).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("setLoadMoreEnabled", "(Z)V", "")]
		public unsafe void SetLoadMoreEnabled (bool enabled)
		{
			const string __id = "setLoadMoreEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("setPullToRefreshEnabled", "(Z)V", "")]
		public unsafe void SetPullToRefreshEnabled (bool enabled)
		{
			const string __id = "setPullToRefreshEnabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("setRefreshing", "(Z)V", "")]
		public unsafe void SetRefreshing (bool refreshing)
		{
			const string __id = "setRefreshing.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (refreshing);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("setSwipeButtons", "([Lcom/devexpress/dxgrid/models/SwipeButtonModel;)V", "")]
		public unsafe void SetSwipeButtons (global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel[] swipeButtons)
		{
			const string __id = "setSwipeButtons.([Lcom/devexpress/dxgrid/models/SwipeButtonModel;)V";
			// The Java array holds references to the elements' Java objects, not copies of the
			// managed array.
			IntPtr native_swipeButtons = JNIEnv.NewArray (swipeButtons);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_swipeButtons);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// When swipeButtons is null nothing is copied back or deleted, so this guard must
				// stay ahead of both calls.
				if (swipeButtons != null) {
					// Elements that Java changed in the array are copied back into swipeButtons.
					// The local reference is freed in finally, so it is released even when the
					// call throws.
					JNIEnv.CopyArray (native_swipeButtons, swipeButtons);
					JNIEnv.DeleteLocalRef (native_swipeButtons);
				}
			}
		}

		[Register ("setUpdateShouldRequestCustomCellStyle", "(Z)V", "")]
		public unsafe void SetUpdateShouldRequestCustomCellStyle (bool shouldRequest)
		{
			const string __id = "setUpdateShouldRequestCustomCellStyle.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (shouldRequest);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("updateColumnsLayout", "(Lcom/devexpress/dxgrid/models/GridControlModel;)V", "")]
		public unsafe void UpdateColumnsLayout (global::DevExpress.XamarinAndroid.Grid.GridControlModel model)
		{
			const string __id = "updateColumnsLayout.(Lcom/devexpress/dxgrid/models/GridControlModel;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null model goes to Java as null. Any other model must derive from
			// Java.Lang.Object.
			__args [0] = new JniArgumentValue ((model == null) ? IntPtr.Zero : ((global::Java.Lang.Object) model).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("updateRow", "(I)V", "")]
		public unsafe void UpdateRow (int rowIndex)
		{
			const string __id = "updateRow.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rowIndex);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		[Register ("updateRows", "()V", "")]
		public unsafe void UpdateRows ()
		{
			const string __id = "updateRows.()V";
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		[Register ("updateTotalSummary", "()V", "")]
		public unsafe void UpdateTotalSummary ()
		{
			const string __id = "updateTotalSummary.()V";
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}
	}
}
