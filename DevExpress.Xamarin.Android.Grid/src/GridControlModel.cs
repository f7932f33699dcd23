/*
 * Exposes a Java grid model object to managed code and lets managed subclasses answer that
 * object's calls from Java. Each managed property or method forwards to the Java method named in
 * its __id key through the shared _members table, converting strings, arrays and object references
 * across JNI. In the reverse direction, each Get…Handler lazily wraps a static n_ method in a
 * cached delegate; the n_ method finds the managed peer for the Java handle and calls the virtual
 * member, so a subclass override answers Java callers. A constructor must create the Java object
 * before any other instance member is used, since they all act on its handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/GridControlModel", DoNotGenerateAcw=true)]
	public class GridControlModel : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IDataProvider {
		/// <summary>
		/// Single lookup table that every member below goes through. It ties the Java class name to
		/// this managed type and resolves each "name.signature" key to a JNI method ID, caching the
		/// result. A key whose signature does not match the Java class therefore fails when that
		/// member is first called, not when the type loads.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/GridControlModel", typeof (GridControlModel));

		/// <summary>
		/// Raw JNI handle of the Java class itself, for code in this assembly that needs the class
		/// reference rather than an instance. It reads the peer type cached in _members, so no
		/// separate class lookup is made here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared static table keeps a subclass that does not override this property
		/// routed through the mapping for this exact Java class. The invoke helpers compare the
		/// object's runtime type against the managed type stored in that table to choose between
		/// virtual and non-virtual calls.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the same Java class and managed type that
		/// _members holds, so runtime code that reads these overrides sees the same class and type
		/// the Java.Interop invoke paths use.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime to wrap a Java instance that already exists, such as the handle
		/// met in an n_ callback; transfer says whether the new wrapper takes over that JNI
		/// reference or only borrows it.
		/// </summary>
		protected GridControlModel (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each field caches the delegate built by its Get…Handler, one per Java method whose calls
		/// can be routed to a managed override. Keeping the delegate in a static field keeps it
		/// reachable while the native side holds its function pointer; a collected delegate would
		/// leave Java calling into freed code. Each field stays null until its handler is first
		/// asked for.
		/// </summary>
		static Delegate cb_getAllowEndFullSwipe;
		static Delegate cb_setAllowEndFullSwipe_Z;
		static Delegate cb_getAllowStartFullSwipe;
		static Delegate cb_setAllowStartFullSwipe_Z;
		static Delegate cb_getBorderColor;
		static Delegate cb_setBorderColor_I;
		static Delegate cb_getBorderThickness;
		static Delegate cb_setBorderThickness_Landroid_graphics_Rect_;
		static Delegate cb_getColumnHeaderViewProvider;
		static Delegate cb_setColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_;
		static Delegate cb_getDragPreviewTemplateProvider;
		static Delegate cb_setDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_;
		static Delegate cb_getFixedGroupRowHeight;
		static Delegate cb_getFixedRowHeight;
		static Delegate cb_getGridFooterHeight;
		static Delegate cb_setGridFooterHeight_I;
		static Delegate cb_getGridHeaderHeight;
		static Delegate cb_setGridHeaderHeight_I;
		static Delegate cb_getGroupRowAppearance;
		static Delegate cb_getGroupRowHeight;
		static Delegate cb_setGroupRowHeight_I;
		static Delegate cb_getGroupRowSummaryViewProvider;
		static Delegate cb_setGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_;
		static Delegate cb_getGroupRowValueViewProvider;
		static Delegate cb_setGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_;
		static Delegate cb_getGroupRowViewProvider;
		static Delegate cb_setGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_;
		static Delegate cb_getHeaderAppearance;
		static Delegate cb_getHorizontalScrollBarVisibility;
		static Delegate cb_setHorizontalScrollBarVisibility_Z;
		static Delegate cb_getIndicatorColor;
		static Delegate cb_setIndicatorColor_I;
		static Delegate cb_getIsCascadeTreeCreationEnabled;
		static Delegate cb_setIsCascadeTreeCreationEnabled_Z;
		static Delegate cb_getIsCascadeUpdateEnabled;
		static Delegate cb_setIsCascadeUpdateEnabled_Z;
		static Delegate cb_getIsGridFooterVisible;
		static Delegate cb_setIsGridFooterVisible_Z;
		static Delegate cb_getIsGridHeaderVisible;
		static Delegate cb_setIsGridHeaderVisible_Z;
		static Delegate cb_getIsLoadMoreEnabled;
		static Delegate cb_setIsLoadMoreEnabled_Z;
		static Delegate cb_getIsPullToRefreshEnabled;
		static Delegate cb_setIsPullToRefreshEnabled_Z;
		static Delegate cb_getRowCount;
		static Delegate cb_getRowDragPreviewShadowColor;
		static Delegate cb_setRowDragPreviewShadowColor_I;
		static Delegate cb_getRowHeight;
		static Delegate cb_setRowHeight_I;
		static Delegate cb_getTotalSummaryAppearance;
		static Delegate cb_getTotalSummaryViewProvider;
		static Delegate cb_setTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_;
		static Delegate cb_getVerticalScrollBarVisibility;
		static Delegate cb_setVerticalScrollBarVisibility_Z;
		/// <summary>
		/// Fields from here on serve ordinary methods rather than property accessors. Their names
		/// include the JNI parameter types, which is what keeps the two getDisplayText overloads on
		/// separate delegates and separate registrations.
		/// </summary>
		static Delegate cb_getCellErrorText_Ljava_lang_String_I;
		static Delegate cb_getColumnDefinitions;
		static Delegate cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I;
		static Delegate cb_getDisplayText_Ljava_lang_String_I;
		static Delegate cb_getGridColumns;
		static Delegate cb_getGroupInfo_I;
		static Delegate cb_getRowDefinitions;
		static Delegate cb_getSwipeButtons;
		static Delegate cb_getTotalSummary_I;
		static Delegate cb_getValue_Ljava_lang_String_I;
		static Delegate cb_isGroupRow_I;
		static Delegate cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_;
		static Delegate cb_setColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_;
		static Delegate cb_setRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getAllowEndFullSwipe' and count(parameter)=0]"
		public virtual unsafe bool AllowEndFullSwipe {
			// The Register attribute ties this getter to the Java method getAllowEndFullSwipe with
			// signature "()Z" (no arguments, boolean result) and names
			// GetGetAllowEndFullSwipeHandler as the method the runtime calls when a managed
			// subclass must expose this getter to Java.
			[Register ("getAllowEndFullSwipe", "()Z", "GetGetAllowEndFullSwipeHandler")]
			get {
				// The key is the Java name and signature joined by a dot; _members resolves it to
				// a method ID on first use and reuses that ID on every later read.
				const string __id = "getAllowEndFullSwipe.()Z";
				// A null argument pointer means the Java method takes no parameters. When this
				// object is a managed subclass with its own Java class, the helper calls the Java
				// method non-virtually on this class, so a subclass override that calls base
				// reaches the Java implementation instead of re-entering itself through Java's
				// virtual dispatch and recursing.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// The setter's registration names a separate handler, so Java can route getter and
			// setter calls to a subclass independently, and a subclass may override only one of
			// them.
			[Register ("setAllowEndFullSwipe", "(Z)V", "GetSetAllowEndFullSwipe_ZHandler")]
			set {
				const string __id = "setAllowEndFullSwipe.(Z)V";
				// The argument buffer lives on the stack, so the call allocates nothing on the
				// heap; the pointer only has to outlive the synchronous Java call below, which it
				// does because both end inside this accessor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool becomes a JNI boolean; AllowEndFullSwipe = true arrives at Java as
				// setAllowEndFullSwipe(true), and nothing is kept on the managed side, so the next
				// read asks Java again.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The runtime looks this method up by the name in the getter's Register attribute when it
		/// registers native methods for a managed subclass's Java class. The first call wraps
		/// n_GetAllowEndFullSwipe in a delegate whose type matches the Java signature and stores it
		/// in cb_getAllowEndFullSwipe; every later call returns that stored delegate, so one
		/// function pointer serves all instances.
		/// </summary>
		static Delegate GetGetAllowEndFullSwipeHandler ()
		{
			if (cb_getAllowEndFullSwipe == null)
				cb_getAllowEndFullSwipe = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetAllowEndFullSwipe));
			return cb_getAllowEndFullSwipe;
		}

		/// <summary>
		/// Entry point reached from Java: jnienv is the calling thread's JNI environment and
		/// native__this the Java object. GetObject finds the managed peer for that handle, or wraps
		/// it if none exists, with DoNotTransfer because the reference belongs to the Java caller's
		/// frame and must not be released here. Reading the virtual property lets a subclass
		/// override supply the result.
		/// </summary>
		static bool n_GetAllowEndFullSwipe (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowEndFullSwipe;
		}

		/// <summary>
		/// Same lazy caching as the getter handler, but the delegate takes one extra boolean
		/// argument and returns nothing, matching the "(Z)V" signature in the setter's Register
		/// attribute.
		/// </summary>
		static Delegate GetSetAllowEndFullSwipe_ZHandler ()
		{
			if (cb_setAllowEndFullSwipe_Z == null)
				cb_setAllowEndFullSwipe_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetAllowEndFullSwipe_Z));
			return cb_setAllowEndFullSwipe_Z;
		}

		/// <summary>
		/// The assignment goes through the virtual property, so the subclass's setter override
		/// receives the value Java passed in allowEndFullSwipe; the peer lookup above borrows
		/// native__this exactly as the getter callback does.
		/// </summary>
		static void n_SetAllowEndFullSwipe_Z (IntPtr jnienv, IntPtr native__this, bool allowEndFullSwipe)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AllowEndFullSwipe = allowEndFullSwipe;
		}

		/// <summary>
		/// Lazy cache for the AllowStartFullSwipe getter delegate: built once on first request and
		/// returned from cb_getAllowStartFullSwipe afterwards, so repeated registrations hand the
		/// native side the same delegate.
		/// </summary>
		static Delegate GetGetAllowStartFullSwipeHandler ()
		{
			if (cb_getAllowStartFullSwipe == null)
				cb_getAllowStartFullSwipe = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetAllowStartFullSwipe));
			return cb_getAllowStartFullSwipe;
		}

		/// <summary>
		/// Resolves native__this to its managed peer without taking its reference and returns
		/// whatever the virtual AllowStartFullSwipe getter yields, converted back to a JNI boolean
		/// for the Java caller.
		/// </summary>
		static bool n_GetAllowStartFullSwipe (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowStartFullSwipe;
		}

		static Delegate GetSetAllowStartFullSwipe_ZHandler ()
		{
			if (cb_setAllowStartFullSwipe_Z == null)
				cb_setAllowStartFullSwipe_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetAllowStartFullSwipe_Z));
			return cb_setAllowStartFullSwipe_Z;
		}

		/// <summary>
		/// Counterpart for Java calls to setAllowStartFullSwipe: the incoming boolean already
		/// arrives as a managed bool, so it is assigned straight to the virtual property with no
		/// conversion.
		/// </summary>
		static void n_SetAllowStartFullSwipe_Z (IntPtr jnienv, IntPtr native__this, bool allowStartFullSwipe)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AllowStartFullSwipe = allowStartFullSwipe;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getAllowStartFullSwipe' and count(parameter)=0]"
		public virtual unsafe bool AllowStartFullSwipe {
			[Register ("getAllowStartFullSwipe", "()Z", "GetGetAllowStartFullSwipeHandler")]
			get {
				// Same call shape as AllowEndFullSwipe: a zero-argument boolean Java method looked
				// up by this key in _members and dispatched virtually or non-virtually by the
				// runtime type of this object.
				const string __id = "getAllowStartFullSwipe.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setAllowStartFullSwipe", "(Z)V", "GetSetAllowStartFullSwipe_ZHandler")]
			set {
				const string __id = "setAllowStartFullSwipe.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Setting AllowStartFullSwipe = false sends false in the only argument slot of
				// setAllowStartFullSwipe(Z)V; no field on the managed side records it, so reading
				// the property back asks Java again.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the BorderColor getter; unlike the boolean handlers above, its
		/// delegate returns a JNI int, matching the "()I" signature.
		/// </summary>
		static Delegate GetGetBorderColorHandler ()
		{
			if (cb_getBorderColor == null)
				cb_getBorderColor = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetBorderColor));
			return cb_getBorderColor;
		}

		/// <summary>
		/// Returns the virtual BorderColor as a plain int; int values cross JNI unchanged, so no
		/// conversion or reference handling is needed on the way back.
		/// </summary>
		static int n_GetBorderColor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BorderColor;
		}

		static Delegate GetSetBorderColor_IHandler ()
		{
			if (cb_setBorderColor_I == null)
				cb_setBorderColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetBorderColor_I));
			return cb_setBorderColor_I;
		}

		/// <summary>
		/// borderColor arrives as a Java int and is assigned as-is to the virtual property, so a
		/// subclass override sees exactly the bits Java sent.
		/// </summary>
		static void n_SetBorderColor_I (IntPtr jnienv, IntPtr native__this, int borderColor)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BorderColor = borderColor;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getBorderColor' and count(parameter)=0]"
		public virtual unsafe int BorderColor {
			[Register ("getBorderColor", "()I", "GetGetBorderColorHandler")]
			get {
				const string __id = "getBorderColor.()I";
				// The "()I" signature selects the Int32 invoke helper; the Java return value is
				// passed back to the caller without conversion.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setBorderColor", "(I)V", "GetSetBorderColor_IHandler")]
			set {
				const string __id = "setBorderColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// BorderColor = -1 reaches Java as the int -1 in the single argument slot; no
				// packing or range check happens on this side.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The BorderThickness handlers move object references, so their delegates carry and return
		/// raw JNI handles instead of primitive values.
		/// </summary>
		static Delegate GetGetBorderThicknessHandler ()
		{
			if (cb_getBorderThickness == null)
				cb_getBorderThickness = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBorderThickness));
			return cb_getBorderThickness;
		}

		static IntPtr n_GetBorderThickness (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the Rect's Java object; Java
			// owns that reference once this method returns, so nothing here deletes it.
			return JNIEnv.ToLocalJniHandle (__this.BorderThickness);
		}

		static Delegate GetSetBorderThickness_Landroid_graphics_Rect_Handler ()
		{
			if (cb_setBorderThickness_Landroid_graphics_Rect_ == null)
				cb_setBorderThickness_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetBorderThickness_Landroid_graphics_Rect_));
			return cb_setBorderThickness_Landroid_graphics_Rect_;
		}

		static void n_SetBorderThickness_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_borderThickness)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Rect handle is wrapped without taking ownership, for the same reason as
			// native__this; the override receives a managed Rect over that same Java object.
			var borderThickness = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_borderThickness, JniHandleOwnership.DoNotTransfer);
			__this.BorderThickness = borderThickness;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getBorderThickness' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Rect BorderThickness {
			[Register ("getBorderThickness", "()Landroid/graphics/Rect;", "GetGetBorderThicknessHandler")]
			get {
				const string __id = "getBorderThickness.()Landroid/graphics/Rect;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference from the Java call to the new
				// wrapper, which releases it, so repeated reads do not fill the thread's local
				// reference table. The result wraps the Java object that Java returned; it is not
				// a managed copy of the rectangle's fields.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setBorderThickness", "(Landroid/graphics/Rect;)V", "GetSetBorderThickness_Landroid_graphics_Rect_Handler")]
			set {
				const string __id = "setBorderThickness.(Landroid/graphics/Rect;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Rect is sent as a zero handle, which Java sees as null; otherwise the
				// Rect's own handle is passed, so Java receives the very same Java object the
				// caller holds rather than a copy.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Handlers for ColumnHeaderViewProvider deal in references to objects of a Java interface
		/// type rather than a concrete class, so both delegates carry raw handles.
		/// </summary>
		static Delegate GetGetColumnHeaderViewProviderHandler ()
		{
			if (cb_getColumnHeaderViewProvider == null)
				cb_getColumnHeaderViewProvider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetColumnHeaderViewProvider));
			return cb_getColumnHeaderViewProvider;
		}

		static IntPtr n_GetColumnHeaderViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The provider returned by the override is handed to Java as a fresh local reference
			// that Java then owns, leaving the managed wrapper's own reference untouched.
			return JNIEnv.ToLocalJniHandle (__this.ColumnHeaderViewProvider);
		}

		static Delegate GetSetColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_Handler ()
		{
			if (cb_setColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_ == null)
				cb_setColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_));
			return cb_setColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_;
		}

		static void n_SetColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_columnHeaderViewProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Asking GetObject for the interface type yields an object usable as
			// IColumnHeaderViewProvider: the managed implementation if the Java object belongs to
			// one, otherwise a wrapper that forwards calls back to Java.
			var columnHeaderViewProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IColumnHeaderViewProvider> (native_columnHeaderViewProvider, JniHandleOwnership.DoNotTransfer);
			__this.ColumnHeaderViewProvider = columnHeaderViewProvider;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getColumnHeaderViewProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.IColumnHeaderViewProvider ColumnHeaderViewProvider {
			[Register ("getColumnHeaderViewProvider", "()Lcom/devexpress/dxgrid/providers/ColumnHeaderViewProvider;", "GetGetColumnHeaderViewProviderHandler")]
			get {
				const string __id = "getColumnHeaderViewProvider.()Lcom/devexpress/dxgrid/providers/ColumnHeaderViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The getter converts Java's result the same way, wrapping it as the interface and
				// taking over the local reference the call returned.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IColumnHeaderViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setColumnHeaderViewProvider", "(Lcom/devexpress/dxgrid/providers/ColumnHeaderViewProvider;)V", "GetSetColumnHeaderViewProvider_Lcom_devexpress_dxgrid_providers_ColumnHeaderViewProvider_Handler")]
			set {
				const string __id = "setColumnHeaderViewProvider.(Lcom/devexpress/dxgrid/providers/ColumnHeaderViewProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A non-null provider is cast to Java.Lang.Object to reach its handle, so it must
				// derive from Java.Lang.Object; an implementation that does not would throw
				// InvalidCastException here before Java is called.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Handlers for DragPreviewTemplateProvider follow the same object-reference pattern as the
		/// column header provider, with their own cached delegates and registrations.
		/// </summary>
		static Delegate GetGetDragPreviewTemplateProviderHandler ()
		{
			if (cb_getDragPreviewTemplateProvider == null)
				cb_getDragPreviewTemplateProvider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDragPreviewTemplateProvider));
			return cb_getDragPreviewTemplateProvider;
		}

		static IntPtr n_GetDragPreviewTemplateProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java gets a new local reference to whatever object the virtual
			// DragPreviewTemplateProvider returns; that reference is Java's to release.
			return JNIEnv.ToLocalJniHandle (__this.DragPreviewTemplateProvider);
		}

		static Delegate GetSetDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_Handler ()
		{
			if (cb_setDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_ == null)
				cb_setDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_));
			return cb_setDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_;
		}

		static void n_SetDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dragPreviewTemplateProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java argument is wrapped as IDragPreviewTemplateProvider without taking its
			// reference, then assigned through the virtual property so the subclass override
			// receives it.
			var dragPreviewTemplateProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDragPreviewTemplateProvider> (native_dragPreviewTemplateProvider, JniHandleOwnership.DoNotTransfer);
			__this.DragPreviewTemplateProvider = dragPreviewTemplateProvider;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getDragPreviewTemplateProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.IDragPreviewTemplateProvider DragPreviewTemplateProvider {
			[Register ("getDragPreviewTemplateProvider", "()Lcom/devexpress/dxgrid/providers/DragPreviewTemplateProvider;", "GetGetDragPreviewTemplateProviderHandler")]
			get {
				const string __id = "getDragPreviewTemplateProvider.()Lcom/devexpress/dxgrid/providers/DragPreviewTemplateProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDragPreviewTemplateProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setDragPreviewTemplateProvider", "(Lcom/devexpress/dxgrid/providers/DragPreviewTemplateProvider;)V", "GetSetDragPreviewTemplateProvider_Lcom_devexpress_dxgrid_providers_DragPreviewTemplateProvider_Handler")]
			set {
				const string __id = "setDragPreviewTemplateProvider.(Lcom/devexpress/dxgrid/providers/DragPreviewTemplateProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a zero handle, which Java receives as null; any other value must
				// derive from Java.Lang.Object for the cast to succeed.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// FixedGroupRowHeight has a getter handler only: no setter is bound, so Java can ask a
		/// subclass for the value but cannot assign it through this type.
		/// </summary>
		static Delegate GetGetFixedGroupRowHeightHandler ()
		{
			if (cb_getFixedGroupRowHeight == null)
				cb_getFixedGroupRowHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetFixedGroupRowHeight));
			return cb_getFixedGroupRowHeight;
		}

		static bool n_GetFixedGroupRowHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's answer is returned to Java as a JNI boolean.
			return __this.FixedGroupRowHeight;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getFixedGroupRowHeight' and count(parameter)=0]"
		public virtual unsafe bool FixedGroupRowHeight {
			[Register ("getFixedGroupRowHeight", "()Z", "GetGetFixedGroupRowHeightHandler")]
			get {
				// Read-only forwarding: the managed property has only a getter, so managed code
				// can read this value but not change it through this class.
				const string __id = "getFixedGroupRowHeight.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// FixedRowHeight likewise has only a getter handler, so just one delegate field backs it.
		/// </summary>
		static Delegate GetGetFixedRowHeightHandler ()
		{
			if (cb_getFixedRowHeight == null)
				cb_getFixedRowHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetFixedRowHeight));
			return cb_getFixedRowHeight;
		}

		static bool n_GetFixedRowHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FixedRowHeight;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getFixedRowHeight' and count(parameter)=0]"
		public virtual unsafe bool FixedRowHeight {
			[Register ("getFixedRowHeight", "()Z", "GetGetFixedRowHeightHandler")]
			get {
				// Each read calls Java again; the result is not cached here, so it reflects the
				// Java object's state at the moment of the call.
				const string __id = "getFixedRowHeight.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// GridFooterHeight uses the int getter and setter shapes, with a delegate for each
		/// direction cached separately so either can be requested first.
		/// </summary>
		static Delegate GetGetGridFooterHeightHandler ()
		{
			if (cb_getGridFooterHeight == null)
				cb_getGridFooterHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetGridFooterHeight));
			return cb_getGridFooterHeight;
		}

		static int n_GetGridFooterHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's int to Java untouched.
			return __this.GridFooterHeight;
		}

		static Delegate GetSetGridFooterHeight_IHandler ()
		{
			if (cb_setGridFooterHeight_I == null)
				cb_setGridFooterHeight_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetGridFooterHeight_I));
			return cb_setGridFooterHeight_I;
		}

		static void n_SetGridFooterHeight_I (IntPtr jnienv, IntPtr native__this, int gridFooterHeight)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's gridFooterHeight argument is assigned through the virtual property without
			// any range check.
			__this.GridFooterHeight = gridFooterHeight;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGridFooterHeight' and count(parameter)=0]"
		public virtual unsafe int GridFooterHeight {
			[Register ("getGridFooterHeight", "()I", "GetGetGridFooterHeightHandler")]
			get {
				const string __id = "getGridFooterHeight.()I";
				// Forwards to getGridFooterHeight(); the int Java returns is the property's value
				// with no scaling or conversion applied here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setGridFooterHeight", "(I)V", "GetSetGridFooterHeight_IHandler")]
			set {
				const string __id = "setGridFooterHeight.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Setting GridFooterHeight = 48 places 48 in the single argument slot and calls
				// setGridFooterHeight(I)V; a negative number would be passed just as readily,
				// since no validation happens on this side.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// GridHeaderHeight repeats the footer's pattern with its own pair of cached delegates, so
		/// overriding one property in a subclass does not affect the other.
		/// </summary>
		static Delegate GetGetGridHeaderHeightHandler ()
		{
			if (cb_getGridHeaderHeight == null)
				cb_getGridHeaderHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetGridHeaderHeight));
			return cb_getGridHeaderHeight;
		}

		static int n_GetGridHeaderHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the possibly overridden GridHeaderHeight and hands the int back to Java.
			return __this.GridHeaderHeight;
		}

		static Delegate GetSetGridHeaderHeight_IHandler ()
		{
			if (cb_setGridHeaderHeight_I == null)
				cb_setGridHeaderHeight_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetGridHeaderHeight_I));
			return cb_setGridHeaderHeight_I;
		}

		static void n_SetGridHeaderHeight_I (IntPtr jnienv, IntPtr native__this, int gridHeaderHeight)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns the int Java passed to the virtual property so a subclass setter sees it.
			__this.GridHeaderHeight = gridHeaderHeight;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGridHeaderHeight' and count(parameter)=0]"
		public virtual unsafe int GridHeaderHeight {
			[Register ("getGridHeaderHeight", "()I", "GetGetGridHeaderHeightHandler")]
			get {
				const string __id = "getGridHeaderHeight.()I";
				// Zero-argument int call to getGridHeaderHeight on this Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setGridHeaderHeight", "(I)V", "GetSetGridHeaderHeight_IHandler")]
			set {
				const string __id = "setGridHeaderHeight.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// GridHeaderHeight = 0 is forwarded exactly as 0; what Java does with that value
				// is decided by the Java method, not here.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// GroupRowAppearance is read-only here, so only a getter delegate is cached for it.
		/// </summary>
		static Delegate GetGetGroupRowAppearanceHandler ()
		{
			if (cb_getGroupRowAppearance == null)
				cb_getGroupRowAppearance = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGroupRowAppearance));
			return cb_getGroupRowAppearance;
		}

		static IntPtr n_GetGroupRowAppearance (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's AppearanceBase is returned to Java as a new local reference that Java
			// owns after the return.
			return JNIEnv.ToLocalJniHandle (__this.GroupRowAppearance);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGroupRowAppearance' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.AppearanceBase GroupRowAppearance {
			[Register ("getGroupRowAppearance", "()Lcom/devexpress/dxgrid/models/AppearanceBase;", "GetGetGroupRowAppearanceHandler")]
			get {
				const string __id = "getGroupRowAppearance.()Lcom/devexpress/dxgrid/models/AppearanceBase;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject wraps the returned handle as AppearanceBase and takes over the local
				// reference, so the caller gets a managed object over Java's appearance object
				// rather than a detached copy.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.AppearanceBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// GroupRowHeight is an int property with both directions bound, each backed by its own
		/// cached delegate.
		/// </summary>
		static Delegate GetGetGroupRowHeightHandler ()
		{
			if (cb_getGroupRowHeight == null)
				cb_getGroupRowHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetGroupRowHeight));
			return cb_getGroupRowHeight;
		}

		static int n_GetGroupRowHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Answers Java with the virtual GroupRowHeight, which a subclass may override.
			return __this.GroupRowHeight;
		}

		static Delegate GetSetGroupRowHeight_IHandler ()
		{
			if (cb_setGroupRowHeight_I == null)
				cb_setGroupRowHeight_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetGroupRowHeight_I));
			return cb_setGroupRowHeight_I;
		}

		static void n_SetGroupRowHeight_I (IntPtr jnienv, IntPtr native__this, int groupRowHeight)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// groupRowHeight from Java is passed to the virtual setter unchanged.
			__this.GroupRowHeight = groupRowHeight;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGroupRowHeight' and count(parameter)=0]"
		public virtual unsafe int GroupRowHeight {
			[Register ("getGroupRowHeight", "()I", "GetGetGroupRowHeightHandler")]
			get {
				const string __id = "getGroupRowHeight.()I";
				// Forwards to Java's getGroupRowHeight() through the cached method ID.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setGroupRowHeight", "(I)V", "GetSetGroupRowHeight_IHandler")]
			set {
				const string __id = "setGroupRowHeight.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// GroupRowHeight = 40 becomes setGroupRowHeight(40) on the Java object, with no
				// range check on this side.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// GroupRowSummaryViewProvider uses the same Java provider type as
		/// GroupRowValueViewProvider but a different Java method pair, so each property has its own
		/// delegates and its own Java accessors.
		/// </summary>
		static Delegate GetGetGroupRowSummaryViewProviderHandler ()
		{
			if (cb_getGroupRowSummaryViewProvider == null)
				cb_getGroupRowSummaryViewProvider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGroupRowSummaryViewProvider));
			return cb_getGroupRowSummaryViewProvider;
		}

		static IntPtr n_GetGroupRowSummaryViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's provider goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.GroupRowSummaryViewProvider);
		}

		static Delegate GetSetGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_Handler ()
		{
			if (cb_setGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_ == null)
				cb_setGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_));
			return cb_setGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_;
		}

		static void n_SetGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupRowSummaryViewProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The handle is wrapped as IGroupRowValueViewProvider, the same interface
			// GroupRowValueViewProvider uses, without taking ownership of Java's reference.
			var groupRowSummaryViewProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider> (native_groupRowSummaryViewProvider, JniHandleOwnership.DoNotTransfer);
			__this.GroupRowSummaryViewProvider = groupRowSummaryViewProvider;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGroupRowSummaryViewProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider GroupRowSummaryViewProvider {
			[Register ("getGroupRowSummaryViewProvider", "()Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;", "GetGetGroupRowSummaryViewProviderHandler")]
			get {
				const string __id = "getGroupRowSummaryViewProvider.()Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Java's result is wrapped as IGroupRowValueViewProvider; the setter below calls
				// setGroupRowSummaryViewProvider, not the value-provider setter, even though the
				// types match, so the two properties must not be swapped.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setGroupRowSummaryViewProvider", "(Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;)V", "GetSetGroupRowSummaryViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_Handler")]
			set {
				const string __id = "setGroupRowSummaryViewProvider.(Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As with the other provider setters, null goes across as a zero handle and any
				// other value needs to derive from Java.Lang.Object.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// GroupRowValueViewProvider handlers; their field names share the parameter type suffix
		/// with the summary provider's setter, so only the method part of the name tells the two
		/// apart.
		/// </summary>
		static Delegate GetGetGroupRowValueViewProviderHandler ()
		{
			if (cb_getGroupRowValueViewProvider == null)
				cb_getGroupRowValueViewProvider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGroupRowValueViewProvider));
			return cb_getGroupRowValueViewProvider;
		}

		static IntPtr n_GetGroupRowValueViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java a fresh local reference to the override's value provider.
			return JNIEnv.ToLocalJniHandle (__this.GroupRowValueViewProvider);
		}

		static Delegate GetSetGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_Handler ()
		{
			if (cb_setGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_ == null)
				cb_setGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_));
			return cb_setGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_;
		}

		static void n_SetGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupRowValueViewProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var groupRowValueViewProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider> (native_groupRowValueViewProvider, JniHandleOwnership.DoNotTransfer);
			// Assigns through the virtual property so a subclass receives the provider Java
			// passed.
			__this.GroupRowValueViewProvider = groupRowValueViewProvider;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGroupRowValueViewProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider GroupRowValueViewProvider {
			[Register ("getGroupRowValueViewProvider", "()Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;", "GetGetGroupRowValueViewProviderHandler")]
			get {
				const string __id = "getGroupRowValueViewProvider.()Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned handle as the interface and takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowValueViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setGroupRowValueViewProvider", "(Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;)V", "GetSetGroupRowValueViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowValueViewProvider_Handler")]
			set {
				const string __id = "setGroupRowValueViewProvider.(Lcom/devexpress/dxgrid/providers/GroupRowValueViewProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A provider that is not a Java.Lang.Object would fail the cast here; null is sent
				// to Java as null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// GroupRowViewProvider has its own Java interface type, separate from the value and
		/// summary providers above, and its own pair of delegates.
		/// </summary>
		static Delegate GetGetGroupRowViewProviderHandler ()
		{
			if (cb_getGroupRowViewProvider == null)
				cb_getGroupRowViewProvider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGroupRowViewProvider));
			return cb_getGroupRowViewProvider;
		}

		static IntPtr n_GetGroupRowViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's group row provider to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.GroupRowViewProvider);
		}

		static Delegate GetSetGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_Handler ()
		{
			if (cb_setGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_ == null)
				cb_setGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_));
			return cb_setGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_;
		}

		static void n_SetGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_groupRowViewProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps Java's argument as IGroupRowViewProvider without taking over the reference
			// Java still owns.
			var groupRowViewProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowViewProvider> (native_groupRowViewProvider, JniHandleOwnership.DoNotTransfer);
			__this.GroupRowViewProvider = groupRowViewProvider;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGroupRowViewProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.IGroupRowViewProvider GroupRowViewProvider {
			[Register ("getGroupRowViewProvider", "()Lcom/devexpress/dxgrid/providers/GroupRowViewProvider;", "GetGetGroupRowViewProviderHandler")]
			get {
				const string __id = "getGroupRowViewProvider.()Lcom/devexpress/dxgrid/providers/GroupRowViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned handle is wrapped as IGroupRowViewProvider, reusing a managed
				// implementation when the Java object belongs to one.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IGroupRowViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setGroupRowViewProvider", "(Lcom/devexpress/dxgrid/providers/GroupRowViewProvider;)V", "GetSetGroupRowViewProvider_Lcom_devexpress_dxgrid_providers_GroupRowViewProvider_Handler")]
			set {
				const string __id = "setGroupRowViewProvider.(Lcom/devexpress/dxgrid/providers/GroupRowViewProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Java receives the provider's own handle, or a zero handle for a null value.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// HeaderAppearance is read-only and typed CellAppearanceBase, so it gets a single getter
		/// delegate.
		/// </summary>
		static Delegate GetGetHeaderAppearanceHandler ()
		{
			if (cb_getHeaderAppearance == null)
				cb_getHeaderAppearance = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetHeaderAppearance));
			return cb_getHeaderAppearance;
		}

		static IntPtr n_GetHeaderAppearance (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java gets a new local reference to the override's CellAppearanceBase.
			return JNIEnv.ToLocalJniHandle (__this.HeaderAppearance);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getHeaderAppearance' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase HeaderAppearance {
			[Register ("getHeaderAppearance", "()Lcom/devexpress/dxgrid/models/CellAppearanceBase;", "GetGetHeaderAppearanceHandler")]
			get {
				const string __id = "getHeaderAppearance.()Lcom/devexpress/dxgrid/models/CellAppearanceBase;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The header appearance read here comes from Java on every call; the six-argument
				// constructor passes an appearance to Java, but whether this getter returns that
				// same object depends on the Java class.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// HorizontalScrollBarVisibility is a boolean, not an enum, so both handlers use the
		/// boolean delegate shapes.
		/// </summary>
		static Delegate GetGetHorizontalScrollBarVisibilityHandler ()
		{
			if (cb_getHorizontalScrollBarVisibility == null)
				cb_getHorizontalScrollBarVisibility = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetHorizontalScrollBarVisibility));
			return cb_getHorizontalScrollBarVisibility;
		}

		static bool n_GetHorizontalScrollBarVisibility (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the possibly overridden flag to Java as a JNI boolean.
			return __this.HorizontalScrollBarVisibility;
		}

		static Delegate GetSetHorizontalScrollBarVisibility_ZHandler ()
		{
			if (cb_setHorizontalScrollBarVisibility_Z == null)
				cb_setHorizontalScrollBarVisibility_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetHorizontalScrollBarVisibility_Z));
			return cb_setHorizontalScrollBarVisibility_Z;
		}

		static void n_SetHorizontalScrollBarVisibility_Z (IntPtr jnienv, IntPtr native__this, bool horizontalScrollBarVisibility)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns the flag Java passed through the virtual setter.
			__this.HorizontalScrollBarVisibility = horizontalScrollBarVisibility;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getHorizontalScrollBarVisibility' and count(parameter)=0]"
		public virtual unsafe bool HorizontalScrollBarVisibility {
			[Register ("getHorizontalScrollBarVisibility", "()Z", "GetGetHorizontalScrollBarVisibilityHandler")]
			get {
				const string __id = "getHorizontalScrollBarVisibility.()Z";
				// Calls getHorizontalScrollBarVisibility() and returns Java's boolean unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setHorizontalScrollBarVisibility", "(Z)V", "GetSetHorizontalScrollBarVisibility_ZHandler")]
			set {
				const string __id = "setHorizontalScrollBarVisibility.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// true or false is sent as the lone argument to setHorizontalScrollBarVisibility.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IndicatorColor follows the int pattern of BorderColor, with its own getter and setter
		/// delegates.
		/// </summary>
		static Delegate GetGetIndicatorColorHandler ()
		{
			if (cb_getIndicatorColor == null)
				cb_getIndicatorColor = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetIndicatorColor));
			return cb_getIndicatorColor;
		}

		static int n_GetIndicatorColor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's int is returned to Java unchanged.
			return __this.IndicatorColor;
		}

		static Delegate GetSetIndicatorColor_IHandler ()
		{
			if (cb_setIndicatorColor_I == null)
				cb_setIndicatorColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetIndicatorColor_I));
			return cb_setIndicatorColor_I;
		}

		static void n_SetIndicatorColor_I (IntPtr jnienv, IntPtr native__this, int indicatorColor)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// indicatorColor from Java goes straight to the virtual setter.
			__this.IndicatorColor = indicatorColor;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIndicatorColor' and count(parameter)=0]"
		public virtual unsafe int IndicatorColor {
			[Register ("getIndicatorColor", "()I", "GetGetIndicatorColorHandler")]
			get {
				const string __id = "getIndicatorColor.()I";
				// Forwards to getIndicatorColor() and returns the int as received.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setIndicatorColor", "(I)V", "GetSetIndicatorColor_IHandler")]
			set {
				const string __id = "setIndicatorColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IndicatorColor = 0 is forwarded as 0; the int is not interpreted on this side.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IsCascadeTreeCreationEnabled is a boolean pair whose Java names keep the Is prefix after
		/// get and set, as the Register attributes below show.
		/// </summary>
		static Delegate GetGetIsCascadeTreeCreationEnabledHandler ()
		{
			if (cb_getIsCascadeTreeCreationEnabled == null)
				cb_getIsCascadeTreeCreationEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetIsCascadeTreeCreationEnabled));
			return cb_getIsCascadeTreeCreationEnabled;
		}

		static bool n_GetIsCascadeTreeCreationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's flag to Java.
			return __this.IsCascadeTreeCreationEnabled;
		}

		static Delegate GetSetIsCascadeTreeCreationEnabled_ZHandler ()
		{
			if (cb_setIsCascadeTreeCreationEnabled_Z == null)
				cb_setIsCascadeTreeCreationEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIsCascadeTreeCreationEnabled_Z));
			return cb_setIsCascadeTreeCreationEnabled_Z;
		}

		static void n_SetIsCascadeTreeCreationEnabled_Z (IntPtr jnienv, IntPtr native__this, bool cascadeUpdateEnabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The boolean Java passed goes to the virtual IsCascadeTreeCreationEnabled setter.
			__this.IsCascadeTreeCreationEnabled = cascadeUpdateEnabled;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIsCascadeTreeCreationEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsCascadeTreeCreationEnabled {
			[Register ("getIsCascadeTreeCreationEnabled", "()Z", "GetGetIsCascadeTreeCreationEnabledHandler")]
			get {
				const string __id = "getIsCascadeTreeCreationEnabled.()Z";
				// Calls the Java getter by the exact key below; a Java method of another name
				// would only show up as a failed lookup on first use.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setIsCascadeTreeCreationEnabled", "(Z)V", "GetSetIsCascadeTreeCreationEnabled_ZHandler")]
			set {
				const string __id = "setIsCascadeTreeCreationEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Setting the flag sends it as the single boolean argument; nothing on the managed
				// side records it.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IsCascadeUpdateEnabled has its own pair of cached delegates, separate from the
		/// tree-creation flag.
		/// </summary>
		static Delegate GetGetIsCascadeUpdateEnabledHandler ()
		{
			if (cb_getIsCascadeUpdateEnabled == null)
				cb_getIsCascadeUpdateEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetIsCascadeUpdateEnabled));
			return cb_getIsCascadeUpdateEnabled;
		}

		static bool n_GetIsCascadeUpdateEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual IsCascadeUpdateEnabled so a subclass can answer.
			return __this.IsCascadeUpdateEnabled;
		}

		static Delegate GetSetIsCascadeUpdateEnabled_ZHandler ()
		{
			if (cb_setIsCascadeUpdateEnabled_Z == null)
				cb_setIsCascadeUpdateEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIsCascadeUpdateEnabled_Z));
			return cb_setIsCascadeUpdateEnabled_Z;
		}

		static void n_SetIsCascadeUpdateEnabled_Z (IntPtr jnienv, IntPtr native__this, bool cascadeUpdateEnabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes Java's boolean to the virtual IsCascadeUpdateEnabled setter.
			__this.IsCascadeUpdateEnabled = cascadeUpdateEnabled;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIsCascadeUpdateEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsCascadeUpdateEnabled {
			[Register ("getIsCascadeUpdateEnabled", "()Z", "GetGetIsCascadeUpdateEnabledHandler")]
			get {
				const string __id = "getIsCascadeUpdateEnabled.()Z";
				// Zero-argument boolean call to getIsCascadeUpdateEnabled on the Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setIsCascadeUpdateEnabled", "(Z)V", "GetSetIsCascadeUpdateEnabled_ZHandler")]
			set {
				const string __id = "setIsCascadeUpdateEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IsCascadeUpdateEnabled = true becomes setIsCascadeUpdateEnabled(true).
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IsGridFooterVisible: boolean getter and setter handlers, each cached on first request
		/// like the others.
		/// </summary>
		static Delegate GetGetIsGridFooterVisibleHandler ()
		{
			if (cb_getIsGridFooterVisible == null)
				cb_getIsGridFooterVisible = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetIsGridFooterVisible));
			return cb_getIsGridFooterVisible;
		}

		static bool n_GetIsGridFooterVisible (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's visibility flag goes back to Java as a JNI boolean.
			return __this.IsGridFooterVisible;
		}

		static Delegate GetSetIsGridFooterVisible_ZHandler ()
		{
			if (cb_setIsGridFooterVisible_Z == null)
				cb_setIsGridFooterVisible_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIsGridFooterVisible_Z));
			return cb_setIsGridFooterVisible_Z;
		}

		static void n_SetIsGridFooterVisible_Z (IntPtr jnienv, IntPtr native__this, bool isGridFooterVisible)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns Java's isGridFooterVisible through the virtual setter.
			__this.IsGridFooterVisible = isGridFooterVisible;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIsGridFooterVisible' and count(parameter)=0]"
		public virtual unsafe bool IsGridFooterVisible {
			[Register ("getIsGridFooterVisible", "()Z", "GetGetIsGridFooterVisibleHandler")]
			get {
				const string __id = "getIsGridFooterVisible.()Z";
				// Reads the flag from Java; GridFooterHeight is a separate value and is not
				// consulted here.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setIsGridFooterVisible", "(Z)V", "GetSetIsGridFooterVisible_ZHandler")]
			set {
				const string __id = "setIsGridFooterVisible.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sends the flag to setIsGridFooterVisible; this accessor does not touch
				// GridFooterHeight.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IsGridHeaderVisible mirrors the footer flag with its own delegates.
		/// </summary>
		static Delegate GetGetIsGridHeaderVisibleHandler ()
		{
			if (cb_getIsGridHeaderVisible == null)
				cb_getIsGridHeaderVisible = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetIsGridHeaderVisible));
			return cb_getIsGridHeaderVisible;
		}

		static bool n_GetIsGridHeaderVisible (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the possibly overridden header flag.
			return __this.IsGridHeaderVisible;
		}

		static Delegate GetSetIsGridHeaderVisible_ZHandler ()
		{
			if (cb_setIsGridHeaderVisible_Z == null)
				cb_setIsGridHeaderVisible_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIsGridHeaderVisible_Z));
			return cb_setIsGridHeaderVisible_Z;
		}

		static void n_SetIsGridHeaderVisible_Z (IntPtr jnienv, IntPtr native__this, bool isGridHeaderVisible)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes Java's isGridHeaderVisible to the virtual setter.
			__this.IsGridHeaderVisible = isGridHeaderVisible;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIsGridHeaderVisible' and count(parameter)=0]"
		public virtual unsafe bool IsGridHeaderVisible {
			[Register ("getIsGridHeaderVisible", "()Z", "GetGetIsGridHeaderVisibleHandler")]
			get {
				const string __id = "getIsGridHeaderVisible.()Z";
				// Boolean call to getIsGridHeaderVisible() with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setIsGridHeaderVisible", "(Z)V", "GetSetIsGridHeaderVisible_ZHandler")]
			set {
				const string __id = "setIsGridHeaderVisible.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IsGridHeaderVisible = false sends false as the single argument.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IsLoadMoreEnabled: boolean handlers, each delegate built on first request and cached.
		/// </summary>
		static Delegate GetGetIsLoadMoreEnabledHandler ()
		{
			if (cb_getIsLoadMoreEnabled == null)
				cb_getIsLoadMoreEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetIsLoadMoreEnabled));
			return cb_getIsLoadMoreEnabled;
		}

		static bool n_GetIsLoadMoreEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual flag is read so a subclass override decides what Java sees.
			return __this.IsLoadMoreEnabled;
		}

		static Delegate GetSetIsLoadMoreEnabled_ZHandler ()
		{
			if (cb_setIsLoadMoreEnabled_Z == null)
				cb_setIsLoadMoreEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIsLoadMoreEnabled_Z));
			return cb_setIsLoadMoreEnabled_Z;
		}

		static void n_SetIsLoadMoreEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isLoadMoreEnabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java's argument to the virtual IsLoadMoreEnabled setter.
			__this.IsLoadMoreEnabled = isLoadMoreEnabled;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIsLoadMoreEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsLoadMoreEnabled {
			[Register ("getIsLoadMoreEnabled", "()Z", "GetGetIsLoadMoreEnabledHandler")]
			get {
				const string __id = "getIsLoadMoreEnabled.()Z";
				// Forwards to getIsLoadMoreEnabled() on this Java object.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setIsLoadMoreEnabled", "(Z)V", "GetSetIsLoadMoreEnabled_ZHandler")]
			set {
				const string __id = "setIsLoadMoreEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag is passed through unchanged to setIsLoadMoreEnabled.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// IsPullToRefreshEnabled follows the same boolean handler pattern with its own fields.
		/// </summary>
		static Delegate GetGetIsPullToRefreshEnabledHandler ()
		{
			if (cb_getIsPullToRefreshEnabled == null)
				cb_getIsPullToRefreshEnabled = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetIsPullToRefreshEnabled));
			return cb_getIsPullToRefreshEnabled;
		}

		static bool n_GetIsPullToRefreshEnabled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's pull-to-refresh flag to Java.
			return __this.IsPullToRefreshEnabled;
		}

		static Delegate GetSetIsPullToRefreshEnabled_ZHandler ()
		{
			if (cb_setIsPullToRefreshEnabled_Z == null)
				cb_setIsPullToRefreshEnabled_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetIsPullToRefreshEnabled_Z));
			return cb_setIsPullToRefreshEnabled_Z;
		}

		static void n_SetIsPullToRefreshEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isPullToRefreshEnabled)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns Java's argument through the virtual setter.
			__this.IsPullToRefreshEnabled = isPullToRefreshEnabled;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getIsPullToRefreshEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsPullToRefreshEnabled {
			[Register ("getIsPullToRefreshEnabled", "()Z", "GetGetIsPullToRefreshEnabledHandler")]
			get {
				const string __id = "getIsPullToRefreshEnabled.()Z";
				// Zero-argument boolean call to getIsPullToRefreshEnabled.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setIsPullToRefreshEnabled", "(Z)V", "GetSetIsPullToRefreshEnabled_ZHandler")]
			set {
				const string __id = "setIsPullToRefreshEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IsPullToRefreshEnabled = true reaches Java as setIsPullToRefreshEnabled(true).
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// RowCount is read-only, so it has one cached delegate for its getter.
		/// </summary>
		static Delegate GetGetRowCountHandler ()
		{
			if (cb_getRowCount == null)
				cb_getRowCount = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRowCount));
			return cb_getRowCount;
		}

		static int n_GetRowCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A subclass that overrides RowCount decides the count Java sees through this
			// callback; the int passes back unchanged.
			return __this.RowCount;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getRowCount' and count(parameter)=0]"
		public virtual unsafe int RowCount {
			[Register ("getRowCount", "()I", "GetGetRowCountHandler")]
			get {
				const string __id = "getRowCount.()I";
				// Each read asks Java afresh; no managed copy of the count is kept between reads.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// RowDragPreviewShadowColor uses the int getter and setter shapes.
		/// </summary>
		static Delegate GetGetRowDragPreviewShadowColorHandler ()
		{
			if (cb_getRowDragPreviewShadowColor == null)
				cb_getRowDragPreviewShadowColor = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRowDragPreviewShadowColor));
			return cb_getRowDragPreviewShadowColor;
		}

		static int n_GetRowDragPreviewShadowColor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's int to Java as is.
			return __this.RowDragPreviewShadowColor;
		}

		static Delegate GetSetRowDragPreviewShadowColor_IHandler ()
		{
			if (cb_setRowDragPreviewShadowColor_I == null)
				cb_setRowDragPreviewShadowColor_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetRowDragPreviewShadowColor_I));
			return cb_setRowDragPreviewShadowColor_I;
		}

		static void n_SetRowDragPreviewShadowColor_I (IntPtr jnienv, IntPtr native__this, int rowDragPreviewShadowColor)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int Java passed goes to the virtual setter unchanged.
			__this.RowDragPreviewShadowColor = rowDragPreviewShadowColor;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getRowDragPreviewShadowColor' and count(parameter)=0]"
		public virtual unsafe int RowDragPreviewShadowColor {
			[Register ("getRowDragPreviewShadowColor", "()I", "GetGetRowDragPreviewShadowColorHandler")]
			get {
				const string __id = "getRowDragPreviewShadowColor.()I";
				// Forwards to getRowDragPreviewShadowColor() and returns the int.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setRowDragPreviewShadowColor", "(I)V", "GetSetRowDragPreviewShadowColor_IHandler")]
			set {
				const string __id = "setRowDragPreviewShadowColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The color int is sent unchanged as the single argument.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// RowHeight handlers: int in both directions, cached on first request.
		/// </summary>
		static Delegate GetGetRowHeightHandler ()
		{
			if (cb_getRowHeight == null)
				cb_getRowHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRowHeight));
			return cb_getRowHeight;
		}

		static int n_GetRowHeight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the possibly overridden RowHeight to Java.
			return __this.RowHeight;
		}

		static Delegate GetSetRowHeight_IHandler ()
		{
			if (cb_setRowHeight_I == null)
				cb_setRowHeight_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_SetRowHeight_I));
			return cb_setRowHeight_I;
		}

		static void n_SetRowHeight_I (IntPtr jnienv, IntPtr native__this, int rowHeight)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes Java's rowHeight to the virtual setter.
			__this.RowHeight = rowHeight;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getRowHeight' and count(parameter)=0]"
		public virtual unsafe int RowHeight {
			[Register ("getRowHeight", "()I", "GetGetRowHeightHandler")]
			get {
				const string __id = "getRowHeight.()I";
				// Reads RowHeight from Java; FixedRowHeight is a separate read-only flag and is
				// not consulted here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setRowHeight", "(I)V", "GetSetRowHeight_IHandler")]
			set {
				const string __id = "setRowHeight.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// RowHeight = 60 sends 60 to setRowHeight(I)V, with no range check.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// TotalSummaryAppearance is read-only and typed CellAppearanceBase, like HeaderAppearance.
		/// </summary>
		static Delegate GetGetTotalSummaryAppearanceHandler ()
		{
			if (cb_getTotalSummaryAppearance == null)
				cb_getTotalSummaryAppearance = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetTotalSummaryAppearance));
			return cb_getTotalSummaryAppearance;
		}

		static IntPtr n_GetTotalSummaryAppearance (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's appearance to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.TotalSummaryAppearance);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getTotalSummaryAppearance' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase TotalSummaryAppearance {
			[Register ("getTotalSummaryAppearance", "()Lcom/devexpress/dxgrid/models/CellAppearanceBase;", "GetGetTotalSummaryAppearanceHandler")]
			get {
				const string __id = "getTotalSummaryAppearance.()Lcom/devexpress/dxgrid/models/CellAppearanceBase;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps Java's result as CellAppearanceBase and takes over the returned local
				// reference.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// TotalSummaryViewProvider handlers carry references to the ITotalSummaryViewProvider Java
		/// interface.
		/// </summary>
		static Delegate GetGetTotalSummaryViewProviderHandler ()
		{
			if (cb_getTotalSummaryViewProvider == null)
				cb_getTotalSummaryViewProvider = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetTotalSummaryViewProvider));
			return cb_getTotalSummaryViewProvider;
		}

		static IntPtr n_GetTotalSummaryViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the override's provider.
			return JNIEnv.ToLocalJniHandle (__this.TotalSummaryViewProvider);
		}

		static Delegate GetSetTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_Handler ()
		{
			if (cb_setTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_ == null)
				cb_setTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_));
			return cb_setTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_;
		}

		static void n_SetTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_totalSummaryViewProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var totalSummaryViewProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider> (native_totalSummaryViewProvider, JniHandleOwnership.DoNotTransfer);
			// Wraps Java's argument as the interface without owning the reference, then assigns it
			// through the virtual property.
			__this.TotalSummaryViewProvider = totalSummaryViewProvider;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getTotalSummaryViewProvider' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider TotalSummaryViewProvider {
			[Register ("getTotalSummaryViewProvider", "()Lcom/devexpress/dxgrid/providers/TotalSummaryViewProvider;", "GetGetTotalSummaryViewProviderHandler")]
			get {
				const string __id = "getTotalSummaryViewProvider.()Lcom/devexpress/dxgrid/providers/TotalSummaryViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The result is wrapped as ITotalSummaryViewProvider, reusing a managed
				// implementation when the Java object belongs to one.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ITotalSummaryViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTotalSummaryViewProvider", "(Lcom/devexpress/dxgrid/providers/TotalSummaryViewProvider;)V", "GetSetTotalSummaryViewProvider_Lcom_devexpress_dxgrid_providers_TotalSummaryViewProvider_Handler")]
			set {
				const string __id = "setTotalSummaryViewProvider.(Lcom/devexpress/dxgrid/providers/TotalSummaryViewProvider;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a zero handle; a non-null provider must derive from
				// Java.Lang.Object for the cast.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// VerticalScrollBarVisibility is the boolean counterpart of HorizontalScrollBarVisibility,
		/// with separate delegates.
		/// </summary>
		static Delegate GetGetVerticalScrollBarVisibilityHandler ()
		{
			if (cb_getVerticalScrollBarVisibility == null)
				cb_getVerticalScrollBarVisibility = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetVerticalScrollBarVisibility));
			return cb_getVerticalScrollBarVisibility;
		}

		static bool n_GetVerticalScrollBarVisibility (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the possibly overridden vertical flag.
			return __this.VerticalScrollBarVisibility;
		}

		static Delegate GetSetVerticalScrollBarVisibility_ZHandler ()
		{
			if (cb_setVerticalScrollBarVisibility_Z == null)
				cb_setVerticalScrollBarVisibility_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetVerticalScrollBarVisibility_Z));
			return cb_setVerticalScrollBarVisibility_Z;
		}

		static void n_SetVerticalScrollBarVisibility_Z (IntPtr jnienv, IntPtr native__this, bool verticalScrollBarVisibility)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigns Java's argument through the virtual setter.
			__this.VerticalScrollBarVisibility = verticalScrollBarVisibility;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getVerticalScrollBarVisibility' and count(parameter)=0]"
		public virtual unsafe bool VerticalScrollBarVisibility {
			[Register ("getVerticalScrollBarVisibility", "()Z", "GetGetVerticalScrollBarVisibilityHandler")]
			get {
				const string __id = "getVerticalScrollBarVisibility.()Z";
				// Calls getVerticalScrollBarVisibility() with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			[Register ("setVerticalScrollBarVisibility", "(Z)V", "GetSetVerticalScrollBarVisibility_ZHandler")]
			set {
				const string __id = "setVerticalScrollBarVisibility.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag becomes the single argument of setVerticalScrollBarVisibility.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Handlers for ordinary methods start here. Their delegates take the JNI parameters in
		/// Java order after the environment and object pointers; this one takes a string handle and
		/// an int and returns a string handle.
		/// </summary>
		static Delegate GetGetCellErrorText_Ljava_lang_String_IHandler ()
		{
			if (cb_getCellErrorText_Ljava_lang_String_I == null)
				cb_getCellErrorText_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetCellErrorText_Ljava_lang_String_I));
			return cb_getCellErrorText_Ljava_lang_String_I;
		}

		static IntPtr n_GetCellErrorText_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_fieldName, int rowIndex)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string's characters into a managed string; DoNotTransfer
			// because the argument reference stays with the Java caller.
			var fieldName = JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new Java string, and its local reference is what Java
			// receives as the return value.
			IntPtr __ret = JNIEnv.NewString (__this.GetCellErrorText (fieldName, rowIndex));
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getCellErrorText' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getCellErrorText", "(Ljava/lang/String;I)Ljava/lang/String;", "GetGetCellErrorText_Ljava_lang_String_IHandler")]
		public virtual unsafe string GetCellErrorText (string fieldName, int rowIndex)
		{
			// fieldName becomes a Java string before the try, so the finally block only runs once
			// there is a reference to delete.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				const string __id = "getCellErrorText.(Ljava/lang/String;I)Ljava/lang/String;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				// With fieldName "Price" and rowIndex 2, the call is getCellErrorText("Price", 2);
				// the row index is passed through with no bounds check here.
				__args [1] = new JniArgumentValue (rowIndex);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Java string is copied into a managed string, and its local
				// reference released, in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the argument's local reference in finally frees it even when the Java
				// method throws; otherwise repeated calls within one native frame, such as a loop
				// inside a callback from Java, would keep filling the thread's limited local
				// reference table.
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}

		/// <summary>
		/// GetColumnDefinitions handler: Java gets an array back, so the delegate returns an array
		/// handle.
		/// </summary>
		static Delegate GetGetColumnDefinitionsHandler ()
		{
			if (cb_getColumnDefinitions == null)
				cb_getColumnDefinitions = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetColumnDefinitions));
			return cb_getColumnDefinitions;
		}

		static IntPtr n_GetColumnDefinitions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray builds a new Java array from the managed array the override returns, so
			// later changes to that managed array do not reach the array Java received.
			return JNIEnv.NewArray (__this.GetColumnDefinitions ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getColumnDefinitions' and count(parameter)=0]"
		[Register ("getColumnDefinitions", "()[Lcom/devexpress/dxgrid/models/GridLength;", "GetGetColumnDefinitionsHandler")]
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.GridLength[] GetColumnDefinitions ()
		{
			const string __id = "getColumnDefinitions.()[Lcom/devexpress/dxgrid/models/GridLength;";
			// No arguments are passed; Java returns a GridLength array handle.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies every element of the Java array into a new managed GridLength[] and
			// frees the array reference; the cast is needed because it returns Array. A
			// three-element Java array gives a three-element managed array whose elements wrap the
			// Java elements.
			return (global::DevExpress.XamarinAndroid.Grid.GridLength[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::DevExpress.XamarinAndroid.Grid.GridLength));
		}

		/// <summary>
		/// Handler for the three-argument getDisplayText; its delegate takes an object handle, a
		/// string handle and an int.
		/// </summary>
		static Delegate GetGetDisplayText_Ljava_lang_Object_Ljava_lang_String_IHandler ()
		{
			if (cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I == null)
				cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLI_L (n_GetDisplayText_Ljava_lang_Object_Ljava_lang_String_I));
			return cb_getDisplayText_Ljava_lang_Object_Ljava_lang_String_I;
		}

		static IntPtr n_GetDisplayText_Ljava_lang_Object_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_value, IntPtr native_fieldName, int rowIndex)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// value is wrapped as a plain Java.Lang.Object without owning its reference; the
			// override receives it untyped.
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			var fieldName = JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			// The override's display text goes back to Java as a new Java string.
			IntPtr __ret = JNIEnv.NewString (__this.GetDisplayText (value, fieldName, rowIndex));
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getDisplayText' and count(parameter)=3 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("getDisplayText", "(Ljava/lang/Object;Ljava/lang/String;I)Ljava/lang/String;", "GetGetDisplayText_Ljava_lang_Object_Ljava_lang_String_IHandler")]
		public virtual unsafe string GetDisplayText (global::Java.Lang.Object value, string fieldName, int rowIndex)
		{
			// Only fieldName needs a temporary Java string; value already has a handle and
			// rowIndex is a primitive.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				const string __id = "getDisplayText.(Ljava/lang/Object;Ljava/lang/String;I)Ljava/lang/String;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null value is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				__args [1] = new JniArgumentValue (native_fieldName);
				__args [2] = new JniArgumentValue (rowIndex);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Converts Java's returned string to managed and releases its reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary field-name string whether or not the Java call succeeded.
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}

		/// <summary>
		/// The two-argument getDisplayText has its own JNI signature, so Java resolves it apart
		/// from the three-argument form, and a subclass can override either overload on its own.
		/// </summary>
		static Delegate GetGetDisplayText_Ljava_lang_String_IHandler ()
		{
			if (cb_getDisplayText_Ljava_lang_String_I == null)
				cb_getDisplayText_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetDisplayText_Ljava_lang_String_I));
			return cb_getDisplayText_Ljava_lang_String_I;
		}

		static IntPtr n_GetDisplayText_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_fieldName, int row)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the field name Java passed into a managed string before calling the virtual
			// overload.
			var fieldName = JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			// The result becomes a fresh Java string handed back to the caller.
			IntPtr __ret = JNIEnv.NewString (__this.GetDisplayText (fieldName, row));
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getDisplayText' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getDisplayText", "(Ljava/lang/String;I)Ljava/lang/String;", "GetGetDisplayText_Ljava_lang_String_IHandler")]
		public virtual unsafe string GetDisplayText (string fieldName, int row)
		{
			// Same temporary-string pattern as GetCellErrorText: create the Java field name, call,
			// then delete it in finally.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				const string __id = "getDisplayText.(Ljava/lang/String;I)Ljava/lang/String;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				// With fieldName "Name" and row 0, Java receives getDisplayText("Name", 0).
				__args [1] = new JniArgumentValue (row);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Converts and releases the returned string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}

		/// <summary>
		/// GetGridColumns handler returns an array handle of GridColumnModel elements.
		/// </summary>
		static Delegate GetGetGridColumnsHandler ()
		{
			if (cb_getGridColumns == null)
				cb_getGridColumns = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGridColumns));
			return cb_getGridColumns;
		}

		static IntPtr n_GetGridColumns (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's columns are copied into a new Java array that Java receives.
			return JNIEnv.NewArray (__this.GetGridColumns ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGridColumns' and count(parameter)=0]"
		[Register ("getGridColumns", "()[Lcom/devexpress/dxgrid/models/GridColumnModel;", "GetGetGridColumnsHandler")]
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.GridColumnModel[] GetGridColumns ()
		{
			const string __id = "getGridColumns.()[Lcom/devexpress/dxgrid/models/GridColumnModel;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Copies Java's GridColumnModel array into a new managed array and releases the array
			// reference; replacing elements of the managed array afterwards does not change Java's
			// array.
			return (global::DevExpress.XamarinAndroid.Grid.GridColumnModel[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::DevExpress.XamarinAndroid.Grid.GridColumnModel));
		}

		/// <summary>
		/// GetGroupInfo handler takes an int row index and returns an object handle.
		/// </summary>
		static Delegate GetGetGroupInfo_IHandler ()
		{
			if (cb_getGroupInfo_I == null)
				cb_getGroupInfo_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetGroupInfo_I));
			return cb_getGroupInfo_I;
		}

		static IntPtr n_GetGroupInfo_I (IntPtr jnienv, IntPtr native__this, int rowIndex)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java gets a new local reference to the GroupInfo the override returns for rowIndex.
			return JNIEnv.ToLocalJniHandle (__this.GetGroupInfo (rowIndex));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getGroupInfo' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getGroupInfo", "(I)Lcom/devexpress/dxgrid/models/GroupInfo;", "GetGetGroupInfo_IHandler")]
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.GroupInfo GetGroupInfo (int rowIndex)
		{
			const string __id = "getGroupInfo.(I)Lcom/devexpress/dxgrid/models/GroupInfo;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// GetGroupInfo(3) sends 3 as the only argument; the index is not checked against
			// RowCount on this side.
			__args [0] = new JniArgumentValue (rowIndex);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned GroupInfo handle, taking over its local reference.
			return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GroupInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// GetRowDefinitions handler, the row counterpart of GetColumnDefinitions with the same
		/// GridLength array type.
		/// </summary>
		static Delegate GetGetRowDefinitionsHandler ()
		{
			if (cb_getRowDefinitions == null)
				cb_getRowDefinitions = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetRowDefinitions));
			return cb_getRowDefinitions;
		}

		static IntPtr n_GetRowDefinitions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the override's GridLength array into a new Java array for the caller.
			return JNIEnv.NewArray (__this.GetRowDefinitions ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getRowDefinitions' and count(parameter)=0]"
		[Register ("getRowDefinitions", "()[Lcom/devexpress/dxgrid/models/GridLength;", "GetGetRowDefinitionsHandler")]
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.GridLength[] GetRowDefinitions ()
		{
			const string __id = "getRowDefinitions.()[Lcom/devexpress/dxgrid/models/GridLength;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts Java's GridLength array to a new managed array and frees the array
			// reference.
			return (global::DevExpress.XamarinAndroid.Grid.GridLength[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::DevExpress.XamarinAndroid.Grid.GridLength));
		}

		/// <summary>
		/// GetSwipeButtons handler returns an array handle of SwipeButtonModel elements.
		/// </summary>
		static Delegate GetGetSwipeButtonsHandler ()
		{
			if (cb_getSwipeButtons == null)
				cb_getSwipeButtons = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetSwipeButtons));
			return cb_getSwipeButtons;
		}

		static IntPtr n_GetSwipeButtons (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's swipe buttons are copied into a new Java array.
			return JNIEnv.NewArray (__this.GetSwipeButtons ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getSwipeButtons' and count(parameter)=0]"
		[Register ("getSwipeButtons", "()[Lcom/devexpress/dxgrid/models/SwipeButtonModel;", "GetGetSwipeButtonsHandler")]
		public virtual unsafe global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel[] GetSwipeButtons ()
		{
			const string __id = "getSwipeButtons.()[Lcom/devexpress/dxgrid/models/SwipeButtonModel;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts Java's returned SwipeButtonModel array to a managed array and releases the
			// array reference; two of the constructors also accept an array of this type.
			return (global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel));
		}

		/// <summary>
		/// GetTotalSummary handler takes an int column index and returns a string handle.
		/// </summary>
		static Delegate GetGetTotalSummary_IHandler ()
		{
			if (cb_getTotalSummary_I == null)
				cb_getTotalSummary_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetTotalSummary_I));
			return cb_getTotalSummary_I;
		}

		static IntPtr n_GetTotalSummary_I (IntPtr jnienv, IntPtr native__this, int columnIndex)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's summary text is returned to Java as a new Java string.
			return JNIEnv.NewString (__this.GetTotalSummary (columnIndex));
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getTotalSummary' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getTotalSummary", "(I)Ljava/lang/String;", "GetGetTotalSummary_IHandler")]
		public virtual unsafe string GetTotalSummary (int columnIndex)
		{
			// Only an int crosses into Java, so there is no temporary reference to free and no
			// try/finally is needed.
			const string __id = "getTotalSummary.(I)Ljava/lang/String;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// GetTotalSummary(1) sends 1 as the column index; no range check happens here.
			__args [0] = new JniArgumentValue (columnIndex);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Copies the returned Java string into a managed string and releases its reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// GetValue handler takes a field name and a row and returns an untyped object handle.
		/// </summary>
		static Delegate GetGetValue_Ljava_lang_String_IHandler ()
		{
			if (cb_getValue_Ljava_lang_String_I == null)
				cb_getValue_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetValue_Ljava_lang_String_I));
			return cb_getValue_Ljava_lang_String_I;
		}

		static IntPtr n_GetValue_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_fieldName, int row)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var fieldName = JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to whatever object the override
			// returns; the Java caller owns it after the return.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetValue (fieldName, row));
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='getValue' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getValue", "(Ljava/lang/String;I)Ljava/lang/Object;", "GetGetValue_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Java.Lang.Object GetValue (string fieldName, int row)
		{
			// Temporary Java string for fieldName, deleted in the finally block below.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				const string __id = "getValue.(Ljava/lang/String;I)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (row);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is wrapped as a plain Java.Lang.Object; callers must test or convert
				// it themselves to get a typed value.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the field-name reference even if getValue throws.
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}

		/// <summary>
		/// IsGroupRow handler takes an int and returns a JNI boolean, so no reference handling is
		/// involved.
		/// </summary>
		static Delegate GetIsGroupRow_IHandler ()
		{
			if (cb_isGroupRow_I == null)
				cb_isGroupRow_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_Z (n_IsGroupRow_I));
			return cb_isGroupRow_I;
		}

		static bool n_IsGroupRow_I (IntPtr jnienv, IntPtr native__this, int rowIndex)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's answer for rowIndex to Java.
			return __this.IsGroupRow (rowIndex);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='isGroupRow' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isGroupRow", "(I)Z", "GetIsGroupRow_IHandler")]
		public virtual unsafe bool IsGroupRow (int rowIndex)
		{
			// The Java method keeps the is prefix, so the key is isGroupRow rather than
			// getIsGroupRow.
			const string __id = "isGroupRow.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rowIndex);
			// Boolean invoke with one int argument; IsGroupRow(5) asks Java about row 5.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// SetCellValue handler: three inputs (string, int, object) and a string result, unlike the
		/// other setters in this class, which return nothing.
		/// </summary>
		static Delegate GetSetCellValue_Ljava_lang_String_ILjava_lang_Object_Handler ()
		{
			if (cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_ == null)
				cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIL_L (n_SetCellValue_Ljava_lang_String_ILjava_lang_Object_));
			return cb_setCellValue_Ljava_lang_String_ILjava_lang_Object_;
		}

		static IntPtr n_SetCellValue_Ljava_lang_String_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fieldName, int rowIndex, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var fieldName = JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			// The new value is wrapped as an untyped Java.Lang.Object, borrowed from Java rather
			// than owned.
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			// The string the override returns is sent back to Java as a new Java string.
			IntPtr __ret = JNIEnv.NewString (__this.SetCellValue (fieldName, rowIndex, value));
			return __ret;
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='setCellValue' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.Object']]"
		[Register ("setCellValue", "(Ljava/lang/String;ILjava/lang/Object;)Ljava/lang/String;", "GetSetCellValue_Ljava_lang_String_ILjava_lang_Object_Handler")]
		public virtual unsafe string SetCellValue (string fieldName, int rowIndex, global::Java.Lang.Object value)
		{
			// fieldName gets a temporary Java string; value already has a handle, so only this
			// reference needs freeing.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				const string __id = "setCellValue.(Ljava/lang/String;ILjava/lang/Object;)Ljava/lang/String;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (rowIndex);
				// A null value is sent as a zero handle; what a null cell value means is decided
				// by the Java method.
				__args [2] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// SetCellValue("Qty", 4, value) calls setCellValue("Qty", 4, value) on the Java
				// object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Java's returned string is converted to managed and its reference released; the
				// meaning of that string is set by the Java method.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}

		/// <summary>
		/// SetColumnDefinitions handler takes one array handle and returns nothing.
		/// </summary>
		static Delegate GetSetColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_Handler ()
		{
			if (cb_setColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_ == null)
				cb_setColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_));
			return cb_setColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_;
		}

		static void n_SetColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_ (IntPtr jnienv, IntPtr native__this, IntPtr native_columnDefinitions)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's array is copied into a new managed GridLength[] without taking over Java's
			// reference to it.
			var columnDefinitions = (global::DevExpress.XamarinAndroid.Grid.GridLength[]) JNIEnv.GetArray (native_columnDefinitions, JniHandleOwnership.DoNotTransfer, typeof (global::DevExpress.XamarinAndroid.Grid.GridLength));
			__this.SetColumnDefinitions (columnDefinitions);
			// After the override runs, the managed elements are copied back into Java's array, so
			// in-place element changes made by the override reach the Java caller; the copy is
			// skipped when the converted array is null.
			if (columnDefinitions != null)
				JNIEnv.CopyArray (columnDefinitions, native_columnDefinitions);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='setColumnDefinitions' and count(parameter)=1 and parameter[1][@type='com.devexpress.dxgrid.models.GridLength[]']]"
		[Register ("setColumnDefinitions", "([Lcom/devexpress/dxgrid/models/GridLength;)V", "GetSetColumnDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_Handler")]
		public virtual unsafe void SetColumnDefinitions (global::DevExpress.XamarinAndroid.Grid.GridLength[] columnDefinitions)
		{
			// NewArray copies the managed elements into a new Java array before the call; a
			// two-element array becomes a two-element Java array.
			IntPtr native_columnDefinitions = JNIEnv.NewArray (columnDefinitions);
			try {
				const string __id = "setColumnDefinitions.([Lcom/devexpress/dxgrid/models/GridLength;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_columnDefinitions);
				// Java receives the new array, not the managed one, so it cannot see later managed
				// edits.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and delete both sit inside the null check, so a null argument skips
				// both; for a two-element array, two elements are copied back, letting any
				// replacements Java made in place show up in the caller's array.
				if (columnDefinitions != null) {
					JNIEnv.CopyArray (native_columnDefinitions, columnDefinitions);
					JNIEnv.DeleteLocalRef (native_columnDefinitions);
				}
			}
		}

		/// <summary>
		/// SetRowDefinitions handler mirrors SetColumnDefinitions for the row array.
		/// </summary>
		static Delegate GetSetRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_Handler ()
		{
			if (cb_setRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_ == null)
				cb_setRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_));
			return cb_setRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_;
		}

		static void n_SetRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rowDefinitions)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridControlModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts Java's array to managed without taking over its reference.
			var rowDefinitions = (global::DevExpress.XamarinAndroid.Grid.GridLength[]) JNIEnv.GetArray (native_rowDefinitions, JniHandleOwnership.DoNotTransfer, typeof (global::DevExpress.XamarinAndroid.Grid.GridLength));
			__this.SetRowDefinitions (rowDefinitions);
			// Copies the override's in-place element changes back into Java's array when the
			// converted array is not null.
			if (rowDefinitions != null)
				JNIEnv.CopyArray (rowDefinitions, native_rowDefinitions);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/method[@name='setRowDefinitions' and count(parameter)=1 and parameter[1][@type='com.devexpress.dxgrid.models.GridLength[]']]"
		[Register ("setRowDefinitions", "([Lcom/devexpress/dxgrid/models/GridLength;)V", "GetSetRowDefinitions_arrayLcom_devexpress_dxgrid_models_GridLength_Handler")]
		public virtual unsafe void SetRowDefinitions (global::DevExpress.XamarinAndroid.Grid.GridLength[] rowDefinitions)
		{
			// Creates the Java array from rowDefinitions; its local reference is freed in the
			// finally block.
			IntPtr native_rowDefinitions = JNIEnv.NewArray (rowDefinitions);
			try {
				const string __id = "setRowDefinitions.([Lcom/devexpress/dxgrid/models/GridLength;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_rowDefinitions);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back brings element changes Java made into rowDefinitions, then the
				// temporary Java array reference is deleted; a null rowDefinitions skips both
				// steps.
				if (rowDefinitions != null) {
					JNIEnv.CopyArray (native_rowDefinitions, rowDefinitions);
					JNIEnv.DeleteLocalRef (native_rowDefinitions);
				}
			}
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/constructor[@name='GridControlModel' and count(parameter)=2 and parameter[1][@type='com.devexpress.dxgrid.providers.DataProvider'] and parameter[2][@type='com.devexpress.dxgrid.models.GridColumnModel[]']]"
		[Register (".ctor", "(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;)V", "")]
		public unsafe GridControlModel (global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider, global::DevExpress.XamarinAndroid.Grid.GridColumnModel[] columns) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor ran with a zero handle. A non-zero Handle here means the Java
			// object already exists and this managed peer is being attached to it, so creating a
			// second Java instance is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// columns is copied into a new Java array before the Java constructor runs.
			IntPtr native_columns = JNIEnv.NewArray (columns);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// dataProvider must derive from Java.Lang.Object for this cast when not null; null
				// is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((dataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataProvider).Handle);
				__args [1] = new JniArgumentValue (native_columns);
				// GetType() lets this path serve subclasses: for this exact type the bound Java
				// class is instantiated, and for a managed subclass the Java class registered for
				// that subclass is used, so its overrides receive Java's calls.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;)V", GetType (), __args);
				// The new object's handle is attached to this peer before FinishCreateInstance, so
				// for a subclass, any n_ callback made while the Java constructor runs finds this
				// object rather than creating another wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes construction with the same signature and arguments; for a subclass this
				// is where the Java constructor body runs.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;)V", this, __args);
			} finally {
				// Copies any element changes the Java constructor made back into columns, then
				// frees the temporary array; both are skipped when columns is null.
				if (columns != null) {
					JNIEnv.CopyArray (native_columns, columns);
					JNIEnv.DeleteLocalRef (native_columns);
				}
			}
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/constructor[@name='GridControlModel' and count(parameter)=3 and parameter[1][@type='com.devexpress.dxgrid.providers.DataProvider'] and parameter[2][@type='com.devexpress.dxgrid.models.GridColumnModel[]'] and parameter[3][@type='com.devexpress.dxgrid.models.SwipeButtonModel[]']]"
		[Register (".ctor", "(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;[Lcom/devexpress/dxgrid/models/SwipeButtonModel;)V", "")]
		public unsafe GridControlModel (global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider, global::DevExpress.XamarinAndroid.Grid.GridColumnModel[] columns, global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel[] swipeButtons) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the two-argument constructor: an already set Handle means the Java
			// side created the object first.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_columns = JNIEnv.NewArray (columns);
			// swipeButtons gets its own temporary Java array, alongside the one for columns; both
			// are released in finally.
			IntPtr native_swipeButtons = JNIEnv.NewArray (swipeButtons);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((dataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataProvider).Handle);
				__args [1] = new JniArgumentValue (native_columns);
				__args [2] = new JniArgumentValue (native_swipeButtons);
				// The three-part signature selects the Java constructor that also takes swipe
				// buttons.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;[Lcom/devexpress/dxgrid/models/SwipeButtonModel;)V", GetType (), __args);
				// Attaching the handle here, between start and finish, follows the same order as
				// the two-argument constructor and for the same reason.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;[Lcom/devexpress/dxgrid/models/SwipeButtonModel;)V", this, __args);
			} finally {
				if (columns != null) {
					JNIEnv.CopyArray (native_columns, columns);
					JNIEnv.DeleteLocalRef (native_columns);
				}
				// Each array is copied back and released under its own null check, so passing null
				// for swipeButtons alone still cleans up columns.
				if (swipeButtons != null) {
					JNIEnv.CopyArray (native_swipeButtons, swipeButtons);
					JNIEnv.DeleteLocalRef (native_swipeButtons);
				}
			}
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='GridControlModel']/constructor[@name='GridControlModel' and count(parameter)=6 and parameter[1][@type='com.devexpress.dxgrid.providers.DataProvider'] and parameter[2][@type='com.devexpress.dxgrid.models.GridColumnModel[]'] and parameter[3][@type='com.devexpress.dxgrid.models.SwipeButtonModel[]'] and parameter[4][@type='com.devexpress.dxgrid.models.CellAppearanceBase'] and parameter[5][@type='com.devexpress.dxgrid.models.CellAppearanceBase'] and parameter[6][@type='com.devexpress.dxgrid.models.AppearanceBase']]"
		[Register (".ctor", "(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;[Lcom/devexpress/dxgrid/models/SwipeButtonModel;Lcom/devexpress/dxgrid/models/CellAppearanceBase;Lcom/devexpress/dxgrid/models/CellAppearanceBase;Lcom/devexpress/dxgrid/models/AppearanceBase;)V", "")]
		public unsafe GridControlModel (global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider, global::DevExpress.XamarinAndroid.Grid.GridColumnModel[] columns, global::DevExpress.XamarinAndroid.Grid.SwipeButtonModel[] swipeButtons, global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase headerAppearance, global::DevExpress.XamarinAndroid.Grid.CellAppearanceBase totalSummaryAppearance, global::DevExpress.XamarinAndroid.Grid.AppearanceBase groupRowAppearance) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Guard against creating a second Java object when this peer is being attached to an
			// existing one.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_columns = JNIEnv.NewArray (columns);
			// Only the two arrays need temporary Java copies; the three appearance arguments
			// already have handles.
			IntPtr native_swipeButtons = JNIEnv.NewArray (swipeButtons);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((dataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataProvider).Handle);
				__args [1] = new JniArgumentValue (native_columns);
				__args [2] = new JniArgumentValue (native_swipeButtons);
				// Each appearance is passed as its handle or as a zero handle for null; all three
				// must derive from Java.Lang.Object when non-null.
				__args [3] = new JniArgumentValue ((headerAppearance == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headerAppearance).Handle);
				__args [4] = new JniArgumentValue ((totalSummaryAppearance == null) ? IntPtr.Zero : ((global::Java.Lang.Object) totalSummaryAppearance).Handle);
				__args [5] = new JniArgumentValue ((groupRowAppearance == null) ? IntPtr.Zero : ((global::Java.Lang.Object) groupRowAppearance).Handle);
				// The six-part signature chooses the Java constructor that also takes the header,
				// total summary and group row appearances, in that order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;[Lcom/devexpress/dxgrid/models/SwipeButtonModel;Lcom/devexpress/dxgrid/models/CellAppearanceBase;Lcom/devexpress/dxgrid/models/CellAppearanceBase;Lcom/devexpress/dxgrid/models/AppearanceBase;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance gets the same six arguments; the stack buffer is still
				// valid here because it lives until the constructor returns.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/dxgrid/providers/DataProvider;[Lcom/devexpress/dxgrid/models/GridColumnModel;[Lcom/devexpress/dxgrid/models/SwipeButtonModel;Lcom/devexpress/dxgrid/models/CellAppearanceBase;Lcom/devexpress/dxgrid/models/CellAppearanceBase;Lcom/devexpress/dxgrid/models/AppearanceBase;)V", this, __args);
			} finally {
				if (columns != null) {
					JNIEnv.CopyArray (native_columns, columns);
					JNIEnv.DeleteLocalRef (native_columns);
				}
				// swipeButtons is copied back and freed under its own null check, independent of
				// columns.
				if (swipeButtons != null) {
					JNIEnv.CopyArray (native_swipeButtons, swipeButtons);
					JNIEnv.DeleteLocalRef (native_swipeButtons);
				}
			}
		}
	}
}
