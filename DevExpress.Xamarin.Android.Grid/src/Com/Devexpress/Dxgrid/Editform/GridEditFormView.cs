/*
 * Wraps a Java scroll view that holds an edit form for one grid row. Managed code creates it from
 * a data provider, a list of per-field view infos, a row index, an appearance and item padding,
 * and then calls commit and updateValidation on it. Every call resolves its Java constructor or
 * method through the shared static peer-member table, keyed by JNI signature. Java can also call
 * managed overrides of Commit and UpdateValidation through delegates that the handler methods
 * named in the Register attributes build lazily.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Com.Devexpress.Dxgrid.Editform {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormView']"
    [Register("com/devexpress/dxgrid/editform/GridEditFormView", DoNotGenerateAcw=true)]
    public class GridEditFormView : Android.Widget.ScrollView {
        /// <summary>
        /// Binds this managed type to its Java class once per process, and every constructor and
        /// method lookup below shares it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/editform/GridEditFormView", typeof (GridEditFormView));

        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this tells the base binding whether an instance is exactly
        /// this peer type or a managed subclass, which decides between virtual and non-virtual Java
        /// dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java object, and transfer says whether the
        /// wrapper takes over the given reference.
        /// </summary>
        protected GridEditFormView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormView']/constructor[@name='GridEditFormView' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.devexpress.dxgrid.providers.DataProvider'] and parameter[3][@type='java.util.List&lt;com.devexpress.dxgrid.editform.GridEditFormViewInfo&gt;'] and parameter[4][@type='int'] and parameter[5][@type='com.devexpress.dxgrid.models.AppearanceBase'] and parameter[6][@type='android.graphics.Rect']]"
        [Register (".ctor", "(Landroid/content/Context;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/util/List;ILcom/devexpress/dxgrid/models/AppearanceBase;Landroid/graphics/Rect;)V", "")]
        public unsafe GridEditFormView (Android.Content.Context context, global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider, global::System.Collections.Generic.IList<global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo> editFormViewInfos, int rowIndex, global::DevExpress.XamarinAndroid.Grid.AppearanceBase appearance, global::Android.Graphics.Rect itemPadding)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Landroid/content/Context;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/util/List;ILcom/devexpress/dxgrid/models/AppearanceBase;Landroid/graphics/Rect;)V";
            // A non-zero handle means the Java object already exists, for example when Java itself
            // built a managed subclass, so creating another one would duplicate it.
            if (Handle != IntPtr.Zero) {
                return;
            }
            // The managed list becomes a Java list local reference, and the finally block deletes
            // it even if construction throws.
            IntPtr native_editFormViewInfos = global::Android.Runtime.JavaList<global::Com.Devexpress.Dxgrid.Editform.GridEditFormViewInfo>.ToLocalJniHandle (editFormViewInfos);
            try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [6];
            // Null managed arguments go as IntPtr.Zero, which Java receives as null, while
            // rowIndex travels as a plain int.
            __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
            __args [1] = new JniArgumentValue ((dataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataProvider).Handle);
            __args [2] = new JniArgumentValue (native_editFormViewInfos);
            __args [3] = new JniArgumentValue (rowIndex);
            __args [4] = new JniArgumentValue ((appearance == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appearance).Handle);
            __args [5] = new JniArgumentValue ((itemPadding == null) ? IntPtr.Zero : ((global::Java.Lang.Object) itemPadding).Handle);
            // Passing the runtime type lets a managed subclass be created as its own registered
            // Java class. FinishCreateInstance runs only after SetHandle has taken over the new
            // local reference.
            var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
            SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_editFormViewInfos);
            }
        }

        /// <summary>
        /// Caches the callback delegate for Java-to-managed calls of commit, and GetCommitHandler
        /// builds it only once.
        /// </summary>
        static Delegate cb_commit;
#pragma warning restore 1591

        // Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormView']/method[@name='commit' and count(parameter)=0]"
        [Register ("commit", "()V", "GetCommitHandler")]
        public virtual unsafe void Commit ()
        {
            const string __id = "commit.()V";
            // For a managed subclass the Java method is called non-virtually, so an override that
            // calls base reaches Java instead of looping back into itself.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        static Delegate cb_updateValidation;
#pragma warning restore 1591

        // Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.editform']/class[@name='GridEditFormView']/method[@name='updateValidation' and count(parameter)=0]"
        [Register ("updateValidation", "()V", "GetUpdateValidationHandler")]
        public virtual unsafe void UpdateValidation ()
        {
            const string __id = "updateValidation.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        private static Delegate GetCommitHandler ()
        {
            // The static field keeps the single delegate reachable for as long as the native
            // method registration uses it.
            if (cb_commit == null)
                cb_commit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Commit);
            return cb_commit;
        }

        static void n_Commit (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because Java still owns native__this. Calling the virtual
            // Commit on the resolved peer reaches any managed override.
            global::Com.Devexpress.Dxgrid.Editform.GridEditFormView __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Dxgrid.Editform.GridEditFormView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Commit ();
        }

        private static Delegate GetUpdateValidationHandler ()
        {
            if (cb_updateValidation == null)
                cb_updateValidation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdateValidation);
            return cb_updateValidation;
        }

        static void n_UpdateValidation (IntPtr jnienv, IntPtr native__this)
        {
            // This follows the same path as n_Commit but ends in UpdateValidation.
            global::Com.Devexpress.Dxgrid.Editform.GridEditFormView __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Dxgrid.Editform.GridEditFormView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.UpdateValidation ();
        }

    }
}
