/*
 * Describes one field of an edit form as a Java object: the grid column model it edits, its
 * caption, and whether it is read-only. All three are set at construction and read back through
 * virtual properties that call the Java getters. When Java calls those getters on a managed
 * subclass, the n_ methods resolve the managed instance and turn its override's result back into a
 * JNI value.
 */
using System;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Devexpress.Dxgrid.Editform {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormViewInfo']"
    [Register("com/devexpress/dxgrid/editform/GridEditFormViewInfo", DoNotGenerateAcw=true)]
    public class GridEditFormViewInfo : Java.Lang.Object {
        /// <summary>
        /// Binds this type to its Java class, and the constructor and all three getters look up
        /// their JNI methods through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/editform/GridEditFormViewInfo", typeof (GridEditFormViewInfo));

        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this decides whether getter calls on a managed subclass
        /// dispatch virtually or non-virtually in Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this to wrap a Java object that already exists.
        /// </summary>
        protected GridEditFormViewInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register (".ctor", "(Lcom/devexpress/dxgrid/models/GridColumnModel;Ljava/lang/String;Z)V", "")]
        public unsafe GridEditFormViewInfo (global::DevExpress.XamarinAndroid.Grid.GridColumnModel columnModel, string fieldCaption, bool isReadonly)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/devexpress/dxgrid/models/GridColumnModel;Ljava/lang/String;Z)V";
            // A handle set before this point means the Java side already built the object, so no
            // second instance is made.
            if (Handle != IntPtr.Zero) {
                return;
            }
            // The caption becomes a Java string local reference, and the finally block releases it
            // whether the constructor returns or throws.
            IntPtr native_fieldCaption = JNIEnv.NewString (fieldCaption);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                // A null column model is sent as Java null, and isReadonly travels as a JNI
                // boolean.
                __args [0] = new JniArgumentValue ((columnModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) columnModel).Handle);
                __args [1] = new JniArgumentValue (native_fieldCaption);
                __args [2] = new JniArgumentValue (isReadonly);
                // SetHandle takes over the new local reference between the start and finish calls,
                // so the wrapper holds a lasting reference before the Java constructor completes.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_fieldCaption);
            }
        }

        static Delegate cb_getFieldCaption;
#pragma warning restore 1591

        // Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormViewInfo']/method[@name='getFieldCaption' and count(parameter)=0]"
        public virtual unsafe string FieldCaption {
            [Register ("getFieldCaption", "()Ljava/lang/String;", "GetGetFieldCaptionHandler")]
            get {
                const string __id = "getFieldCaption.()Ljava/lang/String;";
                try {
                    // The returned local reference goes to GetString with TransferLocalRef, so the
                    // caller gets a managed string and the reference is released.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getGridColumnModel;
#pragma warning restore 1591

        // Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormViewInfo']/method[@name='getGridColumnModel' and count(parameter)=0]"
        public virtual unsafe global::DevExpress.XamarinAndroid.Grid.GridColumnModel GridColumnModel {
            [Register ("getGridColumnModel", "()Lcom/devexpress/dxgrid/models/GridColumnModel;", "GetGetGridColumnModelHandler")]
            get {
                const string __id = "getGridColumnModel.()Lcom/devexpress/dxgrid/models/GridColumnModel;";
                try {
                    // GetObject with TransferLocalRef returns the managed wrapper for that Java
                    // object, creating one if needed, and takes over the local reference.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridColumnModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_isReadonly;
#pragma warning restore 1591

        // Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormViewInfo']/method[@name='isReadonly' and count(parameter)=0]"
        public virtual unsafe bool IsReadonly {
            [Register ("isReadonly", "()Z", "GetIsReadonlyHandler")]
            get {
                const string __id = "isReadonly.()Z";
                try {
                    // A boolean result is a plain value, so there is no reference to release.
                    var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                    return __rm;
                } finally {
                }
            }
        }

        private static Delegate GetGetFieldCaptionHandler ()
        {
            // The delegate is created on first use and then reused for every Java call of
            // getFieldCaption.
            if (cb_getFieldCaption == null)
                cb_getFieldCaption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFieldCaption);
            return cb_getFieldCaption;
        }

        static IntPtr n_GetFieldCaption (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The override's managed string is turned into a new Java string local reference,
            // which becomes the JNI return value.
            return JNIEnv.NewString (__this.FieldCaption);
        }

        private static Delegate GetGetGridColumnModelHandler ()
        {
            if (cb_getGridColumnModel == null)
                cb_getGridColumnModel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetGridColumnModel);
            return cb_getGridColumnModel;
        }

        static IntPtr n_GetGridColumnModel (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java receives a fresh local reference to the model returned by the managed property.
            return JNIEnv.ToLocalJniHandle (__this.GridColumnModel);
        }

        private static Delegate GetIsReadonlyHandler ()
        {
            if (cb_isReadonly == null)
                cb_isReadonly = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsReadonly);
            return cb_isReadonly;
        }

        static bool n_IsReadonly (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // A boolean needs no conversion and is returned to Java as is.
            return __this.IsReadonly;
        }

    }
}
