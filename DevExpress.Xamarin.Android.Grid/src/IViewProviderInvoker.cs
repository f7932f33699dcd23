/*
 * Lets managed code call a Java object that implements the ViewProvider interface, and lets Java
 * call a managed implementation of it. Managed calls to RequestView and UpdateView become JNI
 * calls on the wrapped handle. Each method ID is found on first use from the object's own class
 * and then cached. Going the other way, the static n_ callbacks unwrap raw JNI handles, call the
 * managed interface method and convert the result back. The constructor must succeed first,
 * because it checks the handle's type and builds the class reference that every lookup and Dispose
 * depend on.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid
{
    [global::Android.Runtime.Register("com/devexpress/dxgrid/providers/ViewProvider", DoNotGenerateAcw=true)]
    internal class IViewProviderInvoker : Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IViewProvider
    {
        /// <summary>
        /// Peer metadata for the Java interface type; java_class_ref reads the interface class from
        /// it, and that handle is used only by Validate.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxgrid/providers/ViewProvider", typeof (global::DevExpress.XamarinAndroid.Grid.IViewProviderInvoker));

        static global::System.IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Unlike java_class_ref, this returns the concrete runtime class of the wrapped object,
        /// taken from class_ref.
        /// </summary>
        protected override global::System.IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's concrete class, owned by this instance: created
        /// in the constructor, released in Dispose, and used to look up both method IDs.
        /// </summary>
        global::System.IntPtr class_ref;

        /// <summary>
        /// Returns the managed peer for the handle, typed as the interface; transfer states whether
        /// ownership of the JNI reference passes to the result.
        /// </summary>
        public static new global::DevExpress.XamarinAndroid.Grid.IViewProvider GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IViewProvider> (handle, transfer);
        }

        /// <summary>
        /// Runs inside the constructor's base call, so a handle of the wrong Java type throws
        /// InvalidCastException, naming its real class, before any wrapper is built around it.
        /// </summary>
        static global::System.IntPtr Validate (global::System.IntPtr handle)
        {
            if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.dxgrid.providers.ViewProvider"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The check and the reset to zero make a second Dispose skip DeleteGlobalRef instead
            // of freeing the same reference twice.
            if (this.class_ref != global::System.IntPtr.Zero)
                global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = global::System.IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IViewProviderInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference, which is valid only for the current JNI
            // frame, so it is promoted to a global one and the local copy is freed straight away.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        /// <summary>
        /// Static, so one marshaling delegate is shared by every instance and created only once.
        /// </summary>
        static Delegate cb_requestView_Landroid_content_Context_I;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate that routes Java's requestView call into n_RequestView on first
        /// request and returns the cached one after that.
        /// </summary>
        static Delegate GetRequestView_Landroid_content_Context_IHandler ()
        {
            if (cb_requestView_Landroid_content_Context_I == null)
                cb_requestView_Landroid_content_Context_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_RequestView_Landroid_content_Context_I);
            return cb_requestView_Landroid_content_Context_I;
        }

        /// <summary>
        /// Java calls this with raw handles; both are wrapped with DoNotTransfer because Java still
        /// owns them, and the managed View result is turned into a new local reference that Java
        /// receives as its return value.
        /// </summary>
        static global::System.IntPtr n_RequestView_Landroid_content_Context_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::DevExpress.XamarinAndroid.Grid.IViewProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.RequestView (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance cache of the JNI method ID; zero means it has not been looked up on
        /// class_ref yet.
        /// </summary>
        IntPtr id_requestView_Landroid_content_Context_I;
        public unsafe global::Android.Views.View RequestView (global::Android.Content.Context p0, int p1)
        {
            if (id_requestView_Landroid_content_Context_I == IntPtr.Zero)
                id_requestView_Landroid_content_Context_I = JNIEnv.GetMethodID (class_ref, "requestView", "(Landroid/content/Context;I)Landroid/view/View;");
            // A null context is passed as IntPtr.Zero, which Java sees as null.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1);
            // The call returns a local reference; TransferLocalRef hands it to the wrapper, which
            // becomes responsible for releasing it.
            global::Android.Views.View __ret = global::Java.Lang.Object.GetObject<global::Android.Views.View>(JNIEnv.CallObjectMethod (Handle, id_requestView_Landroid_content_Context_I, __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        static Delegate cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I;
#pragma warning disable 0169
        static Delegate GetUpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_IHandler ()
        {
            if (cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I == null)
                cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLI_V) n_UpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I);
            return cb_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I;
        }

        /// <summary>
        /// Same pattern as n_RequestView: all four arguments are converted to managed values
        /// without taking ownership, including the Java string copied into a managed string, and
        /// nothing is returned to Java.
        /// </summary>
        static void n_UpdateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3)
        {
            global::DevExpress.XamarinAndroid.Grid.IViewProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::DevExpress.XamarinAndroid.Grid.IDataProvider p1 = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IDataProvider> (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.UpdateView (p0, p1, p2, p3);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached per instance like the requestView ID and filled in on the first UpdateView call.
        /// </summary>
        IntPtr id_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I;
        public unsafe void UpdateView (global::Android.Views.View p0, global::DevExpress.XamarinAndroid.Grid.IDataProvider p1, string p2, int p3)
        {
            if (id_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I == IntPtr.Zero)
                id_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "updateView", "(Landroid/view/View;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/lang/String;I)V");
            // The managed string is copied into a new Java string held as a local reference, which
            // is freed once the call returns.
            IntPtr native_p2 = JNIEnv.NewString (p2);
            JValue* __args = stackalloc JValue [4];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Null view or data provider arguments are passed as IntPtr.Zero, which is Java null.
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            __args [2] = new JValue (native_p2);
            __args [3] = new JValue (p3);
            JNIEnv.CallVoidMethod (Handle, id_updateView_Landroid_view_View_Lcom_devexpress_dxgrid_providers_DataProvider_Ljava_lang_String_I, __args);
            JNIEnv.DeleteLocalRef (native_p2);
        }

    }
}
