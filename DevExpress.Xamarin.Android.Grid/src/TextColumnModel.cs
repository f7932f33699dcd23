/*
 * Lets C# create a Java text column from a field name and caption, optionally with a width, sort
 * order, fixed style and line break mode. It also exposes the column's view provider. Each
 * constructor turns its strings into JNI local references and its other arguments into object
 * handles, creates and binds the Java object, then frees the strings. ViewProvider overrides the
 * base member, and through a cached delegate and n_GetViewProvider it also lets Java reach a C#
 * subclass's override.
 */
using System;
using Android.Runtime;

namespace DevExpress.XamarinAndroid.Grid {
    [global::Android.Runtime.Register("com/devexpress/dxgrid/models/TextColumnModel", DoNotGenerateAcw = true)]
    public class TextColumnModel : global::DevExpress.XamarinAndroid.Grid.TextColumnModelBase {
        /// <summary>
        /// _members ties this type to its Java class; every constructor and ViewProvider look up
        /// their Java members through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/devexpress/dxgrid/models/TextColumnModel", typeof(TextColumnModel));

        /// <summary>
        /// Java class handle for this exact type; it hides the inherited member of the same name.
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
        /// Marks this class and its Java class as the threshold the runtime compares against, so it
        /// can treat a C# subclass differently from this type when it dispatches virtual Java
        /// calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java text column that already exists;
        /// transfer says whether this peer owns the reference.
        /// </summary>
        protected TextColumnModel(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Smallest constructor: only the field name and caption are passed to Java.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe TextColumnModel(string fieldName, string caption) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer) {
            // Skips creation when the peer was already bound during base construction, so a Java
            // object created first is not duplicated.
            if (Handle != IntPtr.Zero)
                return;

            // Local references for both strings. They are freed in the finally block so a throwing
            // Java constructor does not leak them.
            IntPtr native_fieldName = JNIEnv.NewString(fieldName);
            IntPtr native_caption = JNIEnv.NewString(caption);
            try {
                // Two slots, matching the two String parameters in the signature string.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_fieldName);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_caption);
                // StartCreateInstance obtains the Java object for GetType(), so a subclass gets
                // its own Java class. SetHandle binds the peer and takes over the local reference
                // before FinishCreateInstance runs the constructor.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef(native_fieldName);
                JNIEnv.DeleteLocalRef(native_caption);
            }
        }

        /// <summary>
        /// Adds the column width as a third argument; the rest follows the two-argument constructor
        /// step for step.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", "")]
        public unsafe TextColumnModel(string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_fieldName = JNIEnv.NewString(fieldName);
            IntPtr native_caption = JNIEnv.NewString(caption);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[3];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_fieldName);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_caption);
                // A null width becomes IntPtr.Zero, which Java receives as null.
                __args[2] = new global::Java.Interop.JniArgumentValue(gridColumnWidth == null ? IntPtr.Zero : ((global::Java.Lang.Object)gridColumnWidth).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef(native_fieldName);
                JNIEnv.DeleteLocalRef(native_caption);
            }
        }

        /// <summary>
        /// Adds sort order as a fourth argument. Its slot index, 3, must stay aligned with the
        /// fourth type in the signature string.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", "")]
        public unsafe TextColumnModel(string filedName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_filedName = JNIEnv.NewString(filedName);
            IntPtr native_caption = JNIEnv.NewString(caption);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[4];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_filedName);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_caption);
                __args[2] = new global::Java.Interop.JniArgumentValue(gridColumnWidth == null ? IntPtr.Zero : ((global::Java.Lang.Object)gridColumnWidth).Handle);
                // A null sort order is passed to Java as null, like the width.
                __args[3] = new global::Java.Interop.JniArgumentValue(sortOrder == null ? IntPtr.Zero : ((global::Java.Lang.Object)sortOrder).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef(native_filedName);
                JNIEnv.DeleteLocalRef(native_caption);
            }
        }

        /// <summary>
        /// Six-argument form. Slots 0 to 5 follow the signature order: name, caption, width, sort
        /// order, fixed style, line break mode.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "")]
        public unsafe TextColumnModel(string filedName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle fixedStyle, global::DevExpress.XamarinAndroid.Grid.LineBreakMode lineBreakMode) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_filedName = JNIEnv.NewString(filedName);
            IntPtr native_caption = JNIEnv.NewString(caption);
            try {
                // Six slots, one per parameter in the signature string.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[6];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_filedName);
                __args[1] = new global::Java.Interop.JniArgumentValue(native_caption);
                __args[2] = new global::Java.Interop.JniArgumentValue(gridColumnWidth == null ? IntPtr.Zero : ((global::Java.Lang.Object)gridColumnWidth).Handle);
                __args[3] = new global::Java.Interop.JniArgumentValue(sortOrder == null ? IntPtr.Zero : ((global::Java.Lang.Object)sortOrder).Handle);
                __args[4] = new global::Java.Interop.JniArgumentValue(fixedStyle == null ? IntPtr.Zero : ((global::Java.Lang.Object)fixedStyle).Handle);
                __args[5] = new global::Java.Interop.JniArgumentValue(lineBreakMode == null ? IntPtr.Zero : ((global::Java.Lang.Object)lineBreakMode).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", this, __args);
            } finally {
                // Both string references are released here whether the constructor succeeded or
                // threw.
                JNIEnv.DeleteLocalRef(native_filedName);
                JNIEnv.DeleteLocalRef(native_caption);
            }
        }

        /// <summary>
        /// Delegate for Java calls to getViewProvider, kept in a static field so the function Java
        /// holds stays valid.
        /// </summary>
        static Delegate cb_getViewProvider;

        /// <summary>
        /// The Register attribute on the getter names this method. The runtime calls it when it
        /// registers the Java native method, and every call after the first returns the same
        /// delegate.
        /// </summary>
        static Delegate GetGetViewProviderHandler() {
            if (cb_getViewProvider == null) {
                cb_getViewProvider = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetViewProvider);
            }
            return cb_getViewProvider;
        }

        /// <summary>
        /// Entry point from Java. It resolves the managed peer without owning native__this and
        /// returns ViewProvider, which may be overridden, as a new local reference, or zero for
        /// null.
        /// </summary>
        static IntPtr n_GetViewProvider(IntPtr jnienv, IntPtr native__this) {
            DevExpress.XamarinAndroid.Grid.TextColumnModel __this = global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.TextColumnModel>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.ViewProvider);
        }

        /// <summary>
        /// Overrides the base ViewProvider by calling Java getViewProvider on this object through
        /// _members.
        /// </summary>
        public unsafe override global::DevExpress.XamarinAndroid.Grid.IViewProvider ViewProvider {
            [global::Android.Runtime.Register("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
            get {
                const string __id = "getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                // Takes over the returned local reference and yields the existing managed peer or
                // a new wrapper; null stays null.
                return global::Java.Lang.Object.GetObject<DevExpress.XamarinAndroid.Grid.IViewProvider>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
