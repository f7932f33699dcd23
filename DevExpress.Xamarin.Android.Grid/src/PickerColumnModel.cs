/*
 * Wraps a Java grid column model so that managed code can construct it and read its picker data
 * provider and view provider through JNI. Every constructor and property getter goes through the
 * shared _members table, which matches JNI method signatures on the registered Java class to calls
 * on this instance's handle. Each constructor creates the Java object first and then binds its
 * handle to this wrapper. The static n_ methods work the other way: they let Java code call the
 * managed getters, and the Get...Handler methods named in the Register attributes build their
 * delegates on first use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/PickerColumnModel", DoNotGenerateAcw=true)]
	public class PickerColumnModel : global::DevExpress.XamarinAndroid.Grid.TextColumnModelBase {
		/// <summary>
		/// Per-class JNI lookup table keyed by the Java class name and this managed type, shared by
		/// every instance. The constructors and getters below resolve their signature strings
		/// through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/PickerColumnModel", typeof (PickerColumnModel));

		/// <summary>
		/// Handle of this type's own Java class; the new modifier hides the base class's class_ref
		/// so that code here resolves against PickerColumnModel and not TextColumnModelBase.
		/// </summary>
		internal new  static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base wrapper this type's Java class and
		/// managed type in place of those of the base class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime to wrap a Java object that already exists. The handle and its
		/// ownership rule pass straight to the base class, and no Java constructor runs.
		/// </summary>
		protected PickerColumnModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Passing IntPtr.Zero to the base leaves the wrapper with no Java peer, so the body can
		/// create the Java object itself.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe PickerColumnModel (string? fieldName, string? caption) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a peer was attached before this body ran, so creating a
			// second Java object is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The Java string copies are local references owned by this method, which is why the
			// finally block deletes them once the call is done.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// Passing GetType() and not the declaring type lets a managed subclass be created
				// through its own registered type.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The new local reference is handed to the wrapper with TransferLocalRef, so the
				// wrapper owns it from here on. FinishCreateInstance must follow, with the same
				// signature and arguments, to complete construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs even if creation throws, so the two string references never leak. Object
				// arguments are not released here because their handles belong to their own
				// wrappers.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", "")]
		public unsafe PickerColumnModel (string? fieldName, string? caption, global::DevExpress.XamarinAndroid.Grid.GridLength? gridColumnWidth) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// A null width is sent as a Java null (IntPtr.Zero). Otherwise the handle of the
				// existing wrapper is passed as is, and no new reference is made.
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", "")]
		public unsafe PickerColumnModel (string? fieldName, string? caption, global::DevExpress.XamarinAndroid.Grid.GridLength? gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder? sortOrder) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
		/// <summary>
		/// Full form: the seven arguments follow the order of the JNI signature (field name,
		/// caption, width, sort order, fixed style, picker data provider, line-break mode). Indexes
		/// 0 to 6 of the argument array must keep that order.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/providers/PickerDataProvider;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "")]
		public unsafe PickerColumnModel (string? fieldName, string? caption, global::DevExpress.XamarinAndroid.Grid.GridLength? gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder? sortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle? fixedStyle, global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider? pickerDataProvider, global::DevExpress.XamarinAndroid.Grid.LineBreakMode? lineBreakMode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/providers/PickerDataProvider;Lcom/devexpress/dxgrid/models/LineBreakMode;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				__args [4] = new JniArgumentValue ((fixedStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fixedStyle).Handle);
				// The provider interface is cast to Java.Lang.Object to get its handle, so the
				// object passed in must be Java-backed.
				__args [5] = new JniArgumentValue ((pickerDataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pickerDataProvider).Handle);
				__args [6] = new JniArgumentValue ((lineBreakMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lineBreakMode).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		/// <summary>
		/// Cached callback delegate. The handler below builds it on the first request and reuses it
		/// afterwards.
		/// </summary>
		static Delegate? cb_getPickerDataProvider;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute. The runtime asks for it when linking Java's
		/// getPickerDataProvider to managed code, so a managed override can answer Java callers.
		/// </summary>
		static Delegate GetGetPickerDataProviderHandler ()
		{
			if (cb_getPickerDataProvider == null)
				cb_getPickerDataProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPickerDataProvider);
			return cb_getPickerDataProvider;
		}

		static IntPtr n_GetPickerDataProvider (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java receiver without taking ownership of that
			// borrowed reference.
			global::DevExpress.XamarinAndroid.Grid.PickerColumnModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.PickerColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a fresh local reference for Java to consume; a null provider comes back as a
			// null reference.
			return JNIEnv.ToLocalJniHandle (__this.PickerDataProvider);
		}
#pragma warning restore 0169

		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider? PickerDataProvider {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='PickerColumnModel']/method[@name='getPickerDataProvider' and count(parameter)=0]"
			[Register ("getPickerDataProvider", "()Lcom/devexpress/dxgrid/providers/PickerDataProvider;", "GetGetPickerDataProviderHandler")]
			get {
				const string __id = "getPickerDataProvider.()Lcom/devexpress/dxgrid/providers/PickerDataProvider;";
				// The id is the method name, a dot, and the JNI signature. The call is virtual, so
				// an override in a Java subclass is honoured.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is transferred to GetObject, which reuses or
				// creates a wrapper for it. A Java null yields null.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IPickerDataProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getViewProvider;
#pragma warning disable 0169
		static Delegate GetGetViewProviderHandler ()
		{
			if (cb_getViewProvider == null)
				cb_getViewProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewProvider);
			return cb_getViewProvider;
		}

		static IntPtr n_GetViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.PickerColumnModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.PickerColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ViewProvider);
		}

#pragma warning restore 0169

		/// <summary>
		/// Overrides the base class property, so base code that reads ViewProvider reaches this
		/// Java getter. It follows the same path as PickerDataProvider.
		/// </summary>
		public override unsafe global::DevExpress.XamarinAndroid.Grid.IViewProvider? ViewProvider {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='PickerColumnModel']/method[@name='getViewProvider' and count(parameter)=0]"
			[Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
			get {
				const string __id = "getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
