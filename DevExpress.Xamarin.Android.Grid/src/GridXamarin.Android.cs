/*
 * Exposes three Java grid model classes to managed code as peer wrappers: a cell appearance with
 * image and switch padding rectangles, its base with separator width and line thickness setters,
 * and a date column model built from a field name, a caption and optional layout objects. Each
 * wrapper keeps a static JniPeerMembers for its own Java class and forwards its public calls
 * through it, naming the Java method by name and JNI descriptor. Calls run in both directions:
 * managed getters, setters and methods invoke the Java side, while the static n_ callbacks, handed
 * out by the handler methods named in each Register attribute, route Java calls on a peer back
 * into the managed virtual members so that a managed subclass override runs. Every public
 * constructor starts the Java instance, binds its handle, then finishes creation, in that order,
 * and skips all of it when a handle is already set.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearance']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/CellAppearance", DoNotGenerateAcw=true)]
	public partial class CellAppearance : global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase {
		/// <summary>
		/// Shared by every instance of this class: it holds the Java class reference and caches
		/// method lookups for the JNI descriptors used below, so each Java method is resolved
		/// against this exact Java class rather than a base class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/CellAppearance", typeof (CellAppearance));
	
		/// <summary>
		/// Hides the base class's class_ref with this class's own Java class handle, so code asking
		/// this type gets the CellAppearance class and not CellAppearanceBase.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
	
		/// <summary>
		/// Together with ThresholdType, this tells the invoke helpers which Java class and managed
		/// type this wrapper stands for, which lets them treat an instance of a managed subclass
		/// differently from a plain instance of this type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	
		/// <summary>
		/// Overriding this makes inherited Java.Lang.Object plumbing use this class's member cache
		/// instead of the base class's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	
		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or must leave it to the caller.
		/// </summary>
		protected CellAppearance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearance']/constructor[@name='CellAppearance' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CellAppearance ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI descriptor for a constructor with no parameters and void return.
			const string __id = "()V";
	
			// A non-zero handle here means the Java object already exists and this managed peer is
			// only being attached to it, so creating a second Java instance must be skipped.
			if (Handle != IntPtr.Zero)
				return;
	
			// Passes the runtime type, so a managed subclass gets its own Java counterpart created
			// instead of a plain CellAppearance.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle must be bound before FinishCreateInstance, which runs the Java
			// constructor on this object; the wrapper takes ownership of the local reference
			// returned by the start call.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	
		/// <summary>
		/// Filled lazily by the handler below and then reused, so one delegate serves every call
		/// from Java to this getter.
		/// </summary>
		static Delegate cb_getImagePadding;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute; the runtime calls it when a managed subclass
		/// is registered with Java, so Java calls to getImagePadding reach n_GetImagePadding.
		/// </summary>
		static Delegate GetGetImagePaddingHandler ()
		{
			if (cb_getImagePadding == null)
				cb_getImagePadding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetImagePadding);
			return cb_getImagePadding;
		}
	
		/// <summary>
		/// Entry point for Java: looks up the managed peer for native__this without taking
		/// ownership of that reference, then reads the managed ImagePadding so that any subclass
		/// override is used.
		/// </summary>
		static IntPtr n_GetImagePadding (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.CellAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a local reference it can own, so the managed Rect is turned into a new
			// local JNI handle rather than returning its own handle.
			return JNIEnv.ToLocalJniHandle (__this.ImagePadding);
		}
#pragma warning restore 0169
	
		static Delegate cb_setImagePadding_Landroid_graphics_Rect_;
#pragma warning disable 0169
		static Delegate GetSetImagePadding_Landroid_graphics_Rect_Handler ()
		{
			if (cb_setImagePadding_Landroid_graphics_Rect_ == null)
				cb_setImagePadding_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImagePadding_Landroid_graphics_Rect_);
			return cb_setImagePadding_Landroid_graphics_Rect_;
		}
	
		/// <summary>
		/// Receives setImagePadding calls from Java, wraps the incoming Rect reference without
		/// owning it, and assigns it through the managed setter so an override runs.
		/// </summary>
		static void n_SetImagePadding_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imagePadding)
		{
			global::DevExpress.XamarinAndroid.Grid.CellAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect value = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_imagePadding, JniHandleOwnership.DoNotTransfer);
			__this.ImagePadding = value;
		}
#pragma warning restore 0169
	
		/// <summary>
		/// Reads and writes the padding Rect held on the Java object; nothing is stored in this
		/// managed wrapper, so each read asks Java again.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Rect ImagePadding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearance']/method[@name='getImagePadding' and count(parameter)=0]"
			[Register ("getImagePadding", "()Landroid/graphics/Rect;", "GetGetImagePaddingHandler")]
			get {
				const string __id = "getImagePadding.()Landroid/graphics/Rect;";
				// Dispatches getImagePadding on the Java object; the descriptor
				// ()Landroid/graphics/Rect; means no arguments and a Rect result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned local reference is handed to the wrapper with TransferLocalRef, so
				// the wrapper owns and later releases it.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearance']/method[@name='setImagePadding' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
			[Register ("setImagePadding", "(Landroid/graphics/Rect;)V", "GetSetImagePadding_Landroid_graphics_Rect_Handler")]
			set {
				const string __id = "setImagePadding.(Landroid/graphics/Rect;)V";
				// One argument slot on the stack is enough for the single Rect parameter; it lives
				// only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null managed value is passed to Java as a zero handle, which JNI reads as a
				// null reference.
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
	
		/// <summary>
		/// Same lazy delegate cache as for the image padding, here for Java calls to
		/// getSwitchPadding.
		/// </summary>
		static Delegate cb_getSwitchPadding;
#pragma warning disable 0169
		static Delegate GetGetSwitchPaddingHandler ()
		{
			if (cb_getSwitchPadding == null)
				cb_getSwitchPadding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSwitchPadding);
			return cb_getSwitchPadding;
		}
	
		/// <summary>
		/// Mirrors n_GetImagePadding: resolves the peer, reads the managed SwitchPadding and
		/// returns a fresh local handle Java can own.
		/// </summary>
		static IntPtr n_GetSwitchPadding (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.XamarinAndroid.Grid.CellAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SwitchPadding);
		}
#pragma warning restore 0169
	
		static Delegate cb_setSwitchPadding_Landroid_graphics_Rect_;
#pragma warning disable 0169
		static Delegate GetSetSwitchPadding_Landroid_graphics_Rect_Handler ()
		{
			if (cb_setSwitchPadding_Landroid_graphics_Rect_ == null)
				cb_setSwitchPadding_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSwitchPadding_Landroid_graphics_Rect_);
			return cb_setSwitchPadding_Landroid_graphics_Rect_;
		}
	
		/// <summary>
		/// Mirrors the image padding setter callback: wraps the incoming Rect reference without
		/// owning it and assigns it through the managed SwitchPadding setter.
		/// </summary>
		static void n_SetSwitchPadding_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_switchPadding)
		{
			global::DevExpress.XamarinAndroid.Grid.CellAppearance __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearance> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Rect value = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_switchPadding, JniHandleOwnership.DoNotTransfer);
			__this.SwitchPadding = value;
		}
#pragma warning restore 0169
	
		/// <summary>
		/// Works like ImagePadding but reads and writes the Java object's switch padding Rect.
		/// </summary>
		public virtual unsafe global::Android.Graphics.Rect SwitchPadding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearance']/method[@name='getSwitchPadding' and count(parameter)=0]"
			[Register ("getSwitchPadding", "()Landroid/graphics/Rect;", "GetGetSwitchPaddingHandler")]
			get {
				const string __id = "getSwitchPadding.()Landroid/graphics/Rect;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// As with ImagePadding, the wrapper takes ownership of the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearance']/method[@name='setSwitchPadding' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
			[Register ("setSwitchPadding", "(Landroid/graphics/Rect;)V", "GetSetSwitchPadding_Landroid_graphics_Rect_Handler")]
			set {
				const string __id = "setSwitchPadding.(Landroid/graphics/Rect;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Rect reaches Java as a null reference through the zero handle.
				__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
	
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearanceBase']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/CellAppearanceBase", DoNotGenerateAcw=true)]
	public class CellAppearanceBase : global::DevExpress.XamarinAndroid.Grid.AppearanceBase {
		/// <summary>
		/// This class's own member cache, separate from the subclass's, so calls made through this
		/// type resolve against the CellAppearanceBase Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/CellAppearanceBase", typeof (CellAppearanceBase));
	
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
	
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	
		/// <summary>
		/// Used when wrapping an existing Java object; the subclass's matching constructor chains
		/// through here.
		/// </summary>
		protected CellAppearanceBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearanceBase']/constructor[@name='CellAppearanceBase' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CellAppearanceBase ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
	
			// Skips Java creation when a handle already exists, which also happens when a subclass
			// constructor is running, since a subclass constructor does its own creation.
			if (Handle != IntPtr.Zero)
				return;
	
			// As in the subclass, the runtime type decides which Java class is instantiated.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	
		/// <summary>
		/// Lazily built delegate routing Java calls to setFixedColumnSeparatorWidth into the
		/// managed virtual method.
		/// </summary>
		static Delegate cb_setFixedColumnSeparatorWidth_I;
#pragma warning disable 0169
		static Delegate GetSetFixedColumnSeparatorWidth_IHandler ()
		{
			if (cb_setFixedColumnSeparatorWidth_I == null)
				cb_setFixedColumnSeparatorWidth_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFixedColumnSeparatorWidth_I);
			return cb_setFixedColumnSeparatorWidth_I;
		}
	
		/// <summary>
		/// Java passes the int directly, so only the peer lookup is needed before calling the
		/// managed method, which lets a subclass override take effect.
		/// </summary>
		static void n_SetFixedColumnSeparatorWidth_I (IntPtr jnienv, IntPtr native__this, int fixedColumnSeparatorWidth)
		{
			global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetFixedColumnSeparatorWidth (fixedColumnSeparatorWidth);
		}
#pragma warning restore 0169
	
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearanceBase']/method[@name='setFixedColumnSeparatorWidth' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setFixedColumnSeparatorWidth", "(I)V", "GetSetFixedColumnSeparatorWidth_IHandler")]
		public virtual unsafe void SetFixedColumnSeparatorWidth (int fixedColumnSeparatorWidth)
		{
			// The descriptor (I)V means one int parameter and no return value.
			const string __id = "setFixedColumnSeparatorWidth.(I)V";
	
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The width goes to Java unchanged; no range check is made on the managed side, so
			// negative or zero values reach Java as given.
			__args [0] = new JniArgumentValue (fixedColumnSeparatorWidth);
			// Write-only from managed code: no matching getter is wrapped here, so the value is
			// kept only on the Java object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	
		/// <summary>
		/// Lazily built delegate for Java calls to setVerticalLineThickness.
		/// </summary>
		static Delegate cb_setVerticalLineThickness_I;
#pragma warning disable 0169
		static Delegate GetSetVerticalLineThickness_IHandler ()
		{
			if (cb_setVerticalLineThickness_I == null)
				cb_setVerticalLineThickness_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetVerticalLineThickness_I);
			return cb_setVerticalLineThickness_I;
		}
	
		/// <summary>
		/// Resolves the peer without taking ownership and forwards the int to the managed virtual
		/// setter.
		/// </summary>
		static void n_SetVerticalLineThickness_I (IntPtr jnienv, IntPtr native__this, int verticalLineThickness)
		{
			global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVerticalLineThickness (verticalLineThickness);
		}
#pragma warning restore 0169
	
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='CellAppearanceBase']/method[@name='setVerticalLineThickness' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setVerticalLineThickness", "(I)V", "GetSetVerticalLineThickness_IHandler")]
		public virtual unsafe void SetVerticalLineThickness (int verticalLineThickness)
		{
			// Same one-int, void-returning shape as the separator width setter.
			const string __id = "setVerticalLineThickness.(I)V";
	
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed through unchanged, with no bounds check on the managed side.
			__args [0] = new JniArgumentValue (verticalLineThickness);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='DateColumnModel']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/DateColumnModel", DoNotGenerateAcw=true)]
	public class DateColumnModel : global::DevExpress.XamarinAndroid.Grid.TextColumnModel {
		/// <summary>
		/// Member cache for the Java DateColumnModel class; its constructors pass their descriptors
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/DateColumnModel", typeof (DateColumnModel));
	
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
	
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	
		/// <summary>
		/// Wraps an existing Java column model, for example one returned from a Java call.
		/// </summary>
		protected DateColumnModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='DateColumnModel']/constructor[@name='DateColumnModel' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe DateColumnModel (string fieldName, string caption)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Descriptor for a constructor taking two Java strings, field name and caption.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;)V";
	
			// A bound handle means the Java object already exists, so no second Java object and no
			// temporary strings are created.
			if (Handle != IntPtr.Zero)
				return;
	
			// Each managed string is copied into a new Java string held by a local reference;
			// these must be freed once the constructor call returns.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
	
			// The try block ensures the two string references are deleted even if Java creation
			// throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// Creation runs in three ordered steps: allocate for the runtime type, bind the
				// handle, then run the Java constructor with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Safe to drop the local references here because the Java constructor has already
				// received the strings, and any copy it keeps uses its own reference.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='DateColumnModel']/constructor[@name='DateColumnModel' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='GridLength']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", "")]
		public unsafe DateColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Adds a GridLength column width to the field name and caption.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V";
	
			if (Handle != IntPtr.Zero)
				return;
	
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
	
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// Wrapper objects are passed by their existing handles, so only the strings need
				// freeing afterwards; a null width goes to Java as a null reference.
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='DateColumnModel']/constructor[@name='DateColumnModel' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='GridLength'] and parameter[4][@type='ColumnSortOrder']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", "")]
		public unsafe DateColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Adds a ColumnSortOrder after the width.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V";
	
			if (Handle != IntPtr.Zero)
				return;
	
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
	
			try {
				// Four slots, in the same order as the Java constructor's parameters; the order
				// must match the descriptor exactly.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				// As with the width, a null sort order becomes a Java null.
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the two strings were created in this constructor, so only they are
				// released.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='DateColumnModel']/constructor[@name='DateColumnModel' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='GridLength'] and parameter[4][@type='ColumnSortOrder'] and parameter[5][@type='FixedStyle'] and parameter[6][@type='LineBreakMode']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "")]
		public unsafe DateColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle fixedStyle, global::DevExpress.XamarinAndroid.Grid.LineBreakMode lineBreakMode)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Full form: field name, caption, width, sort order, fixed style and line break mode,
			// in that order.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V";
	
			if (Handle != IntPtr.Zero)
				return;
	
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
	
			try {
				// Six argument slots, one per parameter in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				// Fixed style and line break mode are passed by handle like the other objects,
				// with null mapped to a Java null.
				__args [4] = new JniArgumentValue ((fixedStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fixedStyle).Handle);
				__args [5] = new JniArgumentValue ((lineBreakMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lineBreakMode).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the already bound object with all six arguments.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Releases the two string references whether or not creation succeeded.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}
	
	}
}
