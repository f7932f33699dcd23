/*
 * Lets C# code create a Java grid column object and read its view providers, and lets Java call
 * back into C# overrides of those getters. Each public constructor turns its arguments into JNI
 * handles, has the Java side allocate and construct the object, and binds the resulting reference
 * to this managed peer. Each getter calls its Java method through the shared _members table. For
 * each getter, a static n_ method and a cached delegate let Java reach the managed getter,
 * including an override in a C# subclass.
 */
using System;
using Android.Runtime;

namespace DevExpress.XamarinAndroid.Grid {
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/TemplateColumnModel", DoNotGenerateAcw=true)]
	public class TemplateColumnModel : global::DevExpress.XamarinAndroid.Grid.GridColumnModel {
		/// <summary>
		/// _members ties this managed type to its Java class name and caches member lookups. Every
		/// constructor and getter below resolves its Java member through it, so the class name here
		/// must match the Java class exactly or every lookup fails.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/TemplateColumnModel", typeof (TemplateColumnModel));

		/// <summary>
		/// Java class handle for this type. Because it is declared new, code in this assembly that
		/// names TemplateColumnModel.class_ref gets this class rather than the parent's.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// level of the hierarchy stands for. The runtime uses them to tell a call on this exact
		/// type from one on a C# subclass when it chooses between virtual and non-virtual Java
		/// dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor when it wraps a Java object that already exists;
		/// transfer says whether this peer takes over the given reference.
		/// </summary>
		protected TemplateColumnModel (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Seven-argument constructor. The signature string in this attribute and in both create
		/// calls below must list the parameters in the same order as the __args slots, or the Java
		/// constructor lookup fails or receives values in the wrong places.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", "")]
		public unsafe TemplateColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder columnSortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle fixedStyle, global::DevExpress.XamarinAndroid.Grid.IViewProvider viewProvider, global::DevExpress.XamarinAndroid.Grid.IEditViewProvider editViewProvider) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero when the peer was bound during base construction, for
			// example when Java itself created the object and is activating this managed instance.
			// Returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// NewString makes JNI local references for the two strings. The finally block releases
			// them whether or not construction throws, and by that point the Java constructor has
			// finished with them.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				// One argument slot per Java parameter, held on the stack so no array has to be
				// pinned. A null managed argument is passed as IntPtr.Zero, which Java receives as
				// null.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [7];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_fieldName);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_caption);
				__args [2] = new global::Java.Interop.JniArgumentValue (gridColumnWidth == null ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue (columnSortOrder == null ? IntPtr.Zero : ((global::Java.Lang.Object) columnSortOrder).Handle);
				__args [4] = new global::Java.Interop.JniArgumentValue (fixedStyle == null ? IntPtr.Zero : ((global::Java.Lang.Object) fixedStyle).Handle);
				__args [5] = new global::Java.Interop.JniArgumentValue ((viewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProvider).Handle);
				__args [6] = new global::Java.Interop.JniArgumentValue ((editViewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) editViewProvider).Handle);
				// StartCreateInstance gets a reference to a new Java object; passing GetType()
				// gives a C# subclass its own Java class. SetHandle binds that reference to this
				// peer and takes over the local reference. FinishCreateInstance then runs the Java
				// constructor where still needed, so a callback from that constructor already
				// finds this managed object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", this, __args);
			} finally {
				// Both string references are freed here on success and on failure alike; skipping
				// this would leak local references in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		/// <summary>
		/// Same steps as the seven-argument constructor, but with five arguments: sort order and
		/// fixed style are not passed to Java.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", "")]
		public unsafe TemplateColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.IViewProvider viewProvider, global::DevExpress.XamarinAndroid.Grid.IEditViewProvider editViewProvider) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_fieldName);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_caption);
				__args [2] = new global::Java.Interop.JniArgumentValue (gridColumnWidth == null ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue ((viewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProvider).Handle);
				__args [4] = new global::Java.Interop.JniArgumentValue ((editViewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) editViewProvider).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		/// <summary>
		/// Four-argument form: only the field name, the caption and the two providers cross to
		/// Java, in slots 0 to 3.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", "")]
		public unsafe TemplateColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.IViewProvider viewProvider, global::DevExpress.XamarinAndroid.Grid.IEditViewProvider editViewProvider) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_fieldName);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_caption);
				__args [2] = new global::Java.Interop.JniArgumentValue ((viewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) viewProvider).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue ((editViewProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) editViewProvider).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/providers/ViewProvider;Lcom/devexpress/dxgrid/providers/EditViewProvider;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		/// <summary>
		/// Delegates for Java-to-managed calls. Each is created on first request and kept in a
		/// static field so it is not garbage-collected while Java may still call through it.
		/// </summary>
		static Delegate cb_getEditViewProvider;
		static Delegate cb_isHasDisplayTemplate;
		static Delegate cb_getViewProvider;

		/// <summary>
		/// The Register attribute on EditViewProvider's getter names this method. The runtime calls
		/// it when it registers the Java native method, and every later call returns the same
		/// cached delegate.
		/// </summary>
		static Delegate GetGetEditViewProviderHandler ()
		{
			if (cb_getEditViewProvider == null) {
				cb_getEditViewProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEditViewProvider);
			}
			return cb_getEditViewProvider;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed peer for native__this without taking
		/// ownership of that reference, then reads EditViewProvider, which may be overridden. The
		/// result goes back to Java as a new local reference, or zero when the provider is null.
		/// </summary>
		static IntPtr n_GetEditViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			DevExpress.XamarinAndroid.Grid.TemplateColumnModel __this = global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.TemplateColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.EditViewProvider);
		}

		/// <summary>
		/// Calls Java getEditViewProvider through _members. GetObject with TransferLocalRef takes
		/// over the returned local reference and yields the existing managed peer or a new wrapper;
		/// a null from Java gives null.
		/// </summary>
		public unsafe virtual global::DevExpress.XamarinAndroid.Grid.IEditViewProvider EditViewProvider {
			[global::Android.Runtime.Register ("getEditViewProvider", "()Lcom/devexpress/dxgrid/providers/EditViewProvider;", "GetGetEditViewProviderHandler")]
			get {
				const string __id = "getEditViewProvider.()Lcom/devexpress/dxgrid/providers/EditViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.IEditViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same caching as the other handler getters, here for the boolean entry point.
		/// </summary>
		static Delegate GetIsHasDisplayTemplateHandler ()
		{
			if (cb_isHasDisplayTemplate == null) {
				cb_isHasDisplayTemplate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsHasDisplayTemplate);
			}
			return cb_isHasDisplayTemplate;
		}

		/// <summary>
		/// A boolean needs no reference conversion, so the managed value is returned to Java
		/// directly.
		/// </summary>
		static bool n_IsHasDisplayTemplate (IntPtr jnienv, IntPtr native__this)
		{
			DevExpress.XamarinAndroid.Grid.TemplateColumnModel __this = global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.TemplateColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsHasDisplayTemplate;
		}

		/// <summary>
		/// Calls Java isHasDisplayTemplate. The JNI boolean result comes back as a bool, so there
		/// is no local reference to release.
		/// </summary>
		public unsafe virtual bool IsHasDisplayTemplate {
			[global::Android.Runtime.Register ("isHasDisplayTemplate", "()Z", "GetIsHasDisplayTemplateHandler")]
			get {
				const string __id = "isHasDisplayTemplate.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Handler named by the ViewProvider getter's Register attribute; it is created once and
		/// reused.
		/// </summary>
		static Delegate GetGetViewProviderHandler ()
		{
			if (cb_getViewProvider == null) {
				cb_getViewProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewProvider);
			}
			return cb_getViewProvider;
		}

		/// <summary>
		/// Resolves the peer without owning native__this and returns ViewProvider, which may be
		/// overridden, as a fresh local reference for Java.
		/// </summary>
		static IntPtr n_GetViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			DevExpress.XamarinAndroid.Grid.TemplateColumnModel __this = global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.TemplateColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ViewProvider);
		}

		/// <summary>
		/// Overrides the base column's ViewProvider. It uses the same call-then-wrap steps as
		/// EditViewProvider, but calls getViewProvider on the Java object.
		/// </summary>
		public unsafe override global::DevExpress.XamarinAndroid.Grid.IViewProvider ViewProvider {
			[global::Android.Runtime.Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
			get {
				const string __id = "getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.IViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
