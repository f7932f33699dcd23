/*
 * Wraps a Java cell view provider so C# can ask it for views and so Java can reach C# overrides.
 * RequestView asks Java for a cell view for a context and row index. UpdateView asks Java to
 * refresh an existing view from a data provider for a field name and row. Both methods go through
 * the shared _members table, and each has a static n_ entry point with a lazily cached delegate,
 * so a Java call reaches a C# subclass that overrides the method.
 */
using System;
using Android.Runtime;
using Android.Views;

namespace DevExpress.XamarinAndroid.Grid {
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/TextCellViewProvider", DoNotGenerateAcw=true)]
	public class TextCellViewProvider : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IViewProvider {
		/// <summary>
		/// Binds this type to its Java class; the constructor and both methods look up their Java
		/// members through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/TextCellViewProvider", typeof (TextCellViewProvider));

		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java instance that already exists.
		/// </summary>
		protected TextCellViewProvider (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TextCellViewProvider () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Non-zero when the peer was already bound during base construction, such as when Java
			// created the object first; returning avoids a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// The Java constructor takes no arguments, so null is passed for the argument list.
			// The handle is bound between the start and finish calls so the Java constructor can
			// already reach this peer.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for Java calls to requestView, kept in a static field so it stays alive
		/// while Java can call it.
		/// </summary>
		static Delegate cb_requestView_Landroid_content_Context_I;

		/// <summary>
		/// The Register attribute on RequestView names this method; the runtime calls it during
		/// native method registration.
		/// </summary>
		static Delegate GetRequestView_Landroid_content_Context_IHandler ()
		{
			if (cb_requestView_Landroid_content_Context_I == null) {
				cb_requestView_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_RequestView_Landroid_content_Context_I);
			}
			return cb_requestView_Landroid_content_Context_I;
		}

		/// <summary>
		/// Resolves this peer and the context without taking ownership of Java's references. It
		/// then calls RequestView, which may be overridden, and hands the view back as a new local
		/// reference, or zero when the view is null.
		/// </summary>
		static IntPtr n_RequestView_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_context, int rowIndex)
		{
			DevExpress.XamarinAndroid.Grid.TextCellViewProvider __this = global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.TextCellViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.RequestView (context, rowIndex));
			return __ret;
		}

		[global::Android.Runtime.Register ("requestView", "(Landroid/content/Context;I)Landroid/view/View;", "GetRequestView_Landroid_content_Context_IHandler")]
		public unsafe virtual global::Android.Views.View RequestView (global::Android.Content.Context context, int rowIndex)
		{
			const string __id = "requestView.(Landroid/content/Context;I)Landroid/view/View;";
			// Argument order must match (Context, int) in __id. The context goes in as its handle,
			// or zero for null, and the row index as a plain int.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new global::Java.Interop.JniArgumentValue (rowIndex);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Takes over the local reference Java returned; a null view from Java gives null here.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Java calls to updateView; the same lifetime rule applies as for the
		/// requestView delegate.
		/// </summary>
		static Delegate cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I;

		static Delegate GetUpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_IHandler ()
		{
			if (cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I == null) {
				cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLI_V) n_UpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I);
			}
			return cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I;
		}

		/// <summary>
		/// Converts each Java argument to its managed form without owning the references, then
		/// calls UpdateView, which may be overridden. The call returns nothing to Java.
		/// </summary>
		static void n_UpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_view, IntPtr native_dataProvider, IntPtr native_fieldName, int rowIndex)
		{
			DevExpress.XamarinAndroid.Grid.TextCellViewProvider __this = global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.TextCellViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (native_dataProvider, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string into a managed string and leaves the reference
			// owned by Java.
			string fieldName = Android.Runtime.JNIEnv.GetString (native_fieldName, JniHandleOwnership.DoNotTransfer);
			__this.UpdateView (view, dataProvider, fieldName, rowIndex);
		}

		[global::Android.Runtime.Register ("updateView", "(Landroid/view/View;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/lang/String;I)V", "GetUpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_IHandler")]
		public unsafe virtual void UpdateView (global::Android.Views.View view, global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider, string fieldName, int rowIndex)
		{
			const string __id = "updateView.(Landroid/view/View;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/lang/String;I)V";
			// Local reference for the field name, freed in the finally block even if the Java call
			// throws.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((dataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataProvider).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_fieldName);
				__args [3] = new global::Java.Interop.JniArgumentValue (rowIndex);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released only after the Java call returns, because Java reads the string during
				// the call.
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}
	}
}
