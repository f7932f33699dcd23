/*
 * Wraps the Java SwitchColumnModel, a GridColumnModel subclass, so managed code can build a column
 * from a field name and a caption and, in longer overloads, a width, a sort order and a fixed
 * style. Each constructor turns its arguments into JNI values, creates the Java object for the
 * runtime type, binds it to this peer and then frees the two string references it made. The
 * ViewProvider override asks Java for the column's view provider through this class's own JNI
 * member table, and a cached callback lets Java calls to getViewProvider reach a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwitchColumnModel']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/SwitchColumnModel", DoNotGenerateAcw=true)]
	public class SwitchColumnModel : global::DevExpress.XamarinAndroid.Grid.GridColumnModel {

		/// <summary>
		/// Lookup table for this Java class, separate from the GridColumnModel table, so signatures
		/// used here are resolved against SwitchColumnModel.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/SwitchColumnModel", typeof (SwitchColumnModel));

		/// <summary>
		/// Hides the base class's class_ref, so code in this type gets the SwitchColumnModel class
		/// handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Makes calls made through the base classes resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports this wrapper's Java class and managed type to the
		/// base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object instead of creating one.
		/// </summary>
		protected SwitchColumnModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwitchColumnModel']/constructor[@name='SwitchColumnModel' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe SwitchColumnModel (string fieldName, string caption) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this peer already has a Java object, so no second one is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			// The two strings are the only arguments this constructor creates references for; each
			// is released in the finally block.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				// Two slots, fieldName then caption, matching the Java constructor's order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// GetType() lets a managed subclass be created for its own Java class with this
				// signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				// Binds the new object and takes over its local reference before
				// FinishCreateInstance completes construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs on success and on failure alike, releasing both string references.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwitchColumnModel']/constructor[@name='SwitchColumnModel' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.devexpress.dxgrid.models.GridLength']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", "")]
		public unsafe SwitchColumnModel (string filedName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same steps as the two-argument overload, with a width added.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_filedName = JNIEnv.NewString (filedName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_filedName);
				__args [1] = new JniArgumentValue (native_caption);
				// gridColumnWidth is passed as its own handle without a cast; null sends Java
				// null.
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : gridColumnWidth.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filedName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwitchColumnModel']/constructor[@name='SwitchColumnModel' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.devexpress.dxgrid.models.GridLength'] and parameter[4][@type='com.devexpress.dxgrid.models.ColumnSortOrder']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", "")]
		public unsafe SwitchColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same steps again, adding the sort order as a fourth argument.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : gridColumnWidth.Handle);
				// The cast requires a non-null sortOrder to derive from Java.Lang.Object;
				// otherwise it throws InvalidCastException.
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwitchColumnModel']/constructor[@name='SwitchColumnModel' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.devexpress.dxgrid.models.GridLength'] and parameter[4][@type='com.devexpress.dxgrid.models.ColumnSortOrder'] and parameter[5][@type='com.devexpress.dxgrid.models.FixedStyle']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;)V", "")]
		public unsafe SwitchColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle fixedStyle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The longest overload: field name, caption, width, sort order and fixed style, in
			// that order.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : gridColumnWidth.Handle);
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				// Same cast rule as sortOrder; null sends Java null.
				__args [4] = new JniArgumentValue ((fixedStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fixedStyle).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;)V", this, __args);
			} finally {
				// Only the two strings are released; the object arguments stay owned by their
				// wrappers.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		/// <summary>
		/// This class's own delegate for getViewProvider, so a subclass override is bound to
		/// n_GetViewProvider here rather than to a base handler.
		/// </summary>
		static Delegate cb_getViewProvider;
#pragma warning disable 0169
		static Delegate GetGetViewProviderHandler ()
		{
			if (cb_getViewProvider == null)
				cb_getViewProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewProvider);
			return cb_getViewProvider;
		}

		/// <summary>
		/// Java callback: borrows native__this, reads the managed ViewProvider, which may be
		/// overridden, and returns a new local reference, or zero for null.
		/// </summary>
		static IntPtr n_GetViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.SwitchColumnModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.SwitchColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ViewProvider);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='SwitchColumnModel']/method[@name='getViewProvider' and count(parameter)=0]"
		public override unsafe global::DevExpress.XamarinAndroid.Grid.IViewProvider ViewProvider {
			[Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
			get {
				// The signature returns the general ViewProvider type to match the overridden base
				// getter, so callers receive IViewProvider.
				const string __id = "getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;";
				// Resolved through this class's table, and called virtually unless the instance is
				// a managed subclass, which gets a non-virtual call on SwitchColumnModel.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
