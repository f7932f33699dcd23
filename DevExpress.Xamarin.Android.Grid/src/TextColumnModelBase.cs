/*
 * Binds an abstract Java text column model that derives from the grid column model. Its four
 * constructors take a field name and caption and then add, in turn, a column width, a sort order,
 * and a fixed style with a line break mode. Line break mode is the one property it adds, and it is
 * readable and writable from both sides: managed get and set call the Java methods, and Java
 * reaches managed overrides through lazily created delegates. Because the class is abstract, Java
 * objects of this type are wrapped through the internal invoker subclass, which gets the view
 * provider by calling the Java implementation.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace DevExpress.XamarinAndroid.Grid {
	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper class is emitted for this type, because the
	/// registered Java class already exists.
	/// </summary>
	[Register("com/devexpress/dxgrid/models/TextColumnModelBase", DoNotGenerateAcw = true)]
	public abstract class TextColumnModelBase : GridColumnModel {
		/// <summary>
		/// The four constructors and the line-break accessors look up their JNI methods by name and
		/// signature in this shared peer table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/devexpress/dxgrid/models/TextColumnModelBase", typeof(TextColumnModelBase));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime and subclasses such as the invoker use this to wrap an existing Java object.
		/// </summary>
		protected TextColumnModelBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		[Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		protected unsafe TextColumnModelBase(string fieldName, string caption) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A non-zero handle means Java already built the object, so this constructor must not
			// create another.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java local references, and the finally block deletes both even
			// if construction throws.
			IntPtr native_fieldName = JNIEnv.NewString(fieldName);
			IntPtr native_caption = JNIEnv.NewString(caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[2];
				__args[0] = new JniArgumentValue(native_fieldName);
				__args[1] = new JniArgumentValue(native_caption);
				// Because the class is abstract, GetType always yields a subclass type here, so
				// StartCreateInstance works from that subclass.
				var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", GetType(), __args);
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef(native_fieldName);
				JNIEnv.DeleteLocalRef(native_caption);
			}
		}

		[Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", "")]
		protected unsafe TextColumnModelBase(string fieldName, string caption, GridLength gridColumnWidth) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString(fieldName);
			IntPtr native_caption = JNIEnv.NewString(caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue(native_fieldName);
				__args[1] = new JniArgumentValue(native_caption);
				// A null width is passed as Java null.
				__args[2] = new JniArgumentValue(gridColumnWidth == null ? IntPtr.Zero : gridColumnWidth.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", GetType(), __args);
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef(native_fieldName);
				JNIEnv.DeleteLocalRef(native_caption);
			}
		}

		[Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", "")]
		protected unsafe TextColumnModelBase(string fieldName, string caption, GridLength gridColumnWidth, ColumnSortOrder sortOrder) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString(fieldName);
			IntPtr native_caption = JNIEnv.NewString(caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[4];
				__args[0] = new JniArgumentValue(native_fieldName);
				__args[1] = new JniArgumentValue(native_caption);
				__args[2] = new JniArgumentValue(gridColumnWidth == null ? IntPtr.Zero : gridColumnWidth.Handle);
				// The sort order is cast through Java.Lang.Object to reach its handle, and null is
				// sent as Java null.
				__args[3] = new JniArgumentValue(sortOrder == null ? IntPtr.Zero : ((Java.Lang.Object)sortOrder).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", GetType(), __args);
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef(native_fieldName);
				JNIEnv.DeleteLocalRef(native_caption);
			}
		}

		/// <summary>
		/// In this widest overload, only the two strings are local references created here, so only
		/// those are released. The object arguments pass the handles their wrappers already hold.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "")]
		protected unsafe TextColumnModelBase(string fieldName, string caption, GridLength gridColumnWidth, ColumnSortOrder sortOrder, FixedStyle fixedStyle, LineBreakMode lineBreakMode) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = JNIEnv.NewString(fieldName);

			IntPtr native_caption = JNIEnv.NewString(caption);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[6];
				__args[0] = new JniArgumentValue(native_fieldName);
				__args[1] = new JniArgumentValue(native_caption);
				__args[2] = new JniArgumentValue(gridColumnWidth == null ? IntPtr.Zero : gridColumnWidth.Handle);
				__args[3] = new JniArgumentValue(sortOrder == null ? IntPtr.Zero : ((Java.Lang.Object)sortOrder).Handle);
				__args[4] = new JniArgumentValue(fixedStyle == null ? IntPtr.Zero : ((Java.Lang.Object)fixedStyle).Handle);
				__args[5] = new JniArgumentValue(lineBreakMode == null ? IntPtr.Zero : ((Java.Lang.Object)lineBreakMode).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", GetType(), __args);
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef(native_fieldName);
				JNIEnv.DeleteLocalRef(native_caption);
			}
		}

		/// <summary>
		/// These fields cache the callback delegates that Java uses to reach a managed override of
		/// the LineBreakMode getter and setter.
		/// </summary>
		static Delegate cb_getLineBreakMode;

		static Delegate cb_setLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_;

#pragma warning disable 1591

		public virtual unsafe LineBreakMode LineBreakMode {
			[Register("getLineBreakMode", "()Lcom/devexpress/dxgrid/models/LineBreakMode;", "GetGetLineBreakModeHandler")]
			get {
				// TransferLocalRef lets the returned wrapper take over the local reference that
				// the Java getter produced.
				return Java.Lang.Object.GetObject<LineBreakMode>(_members.InstanceMethods.InvokeVirtualObjectMethod("getLineBreakMode.()Lcom/devexpress/dxgrid/models/LineBreakMode;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setLineBreakMode", "(Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "GetSetLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_Handler")] set {
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				// The setter passes the value's handle, or IntPtr.Zero for null, as the single JNI
				// argument.
				__args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("setLineBreakMode.(Lcom/devexpress/dxgrid/models/LineBreakMode;)V", this, __args);
			}
		}

		/// <summary>
		/// The delegate is built on first request and reused afterwards.
		/// </summary>
		private static Delegate GetGetLineBreakModeHandler() {
			if (cb_getLineBreakMode == null)
				cb_getLineBreakMode = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetLineBreakMode);
			return cb_getLineBreakMode;
		}

		static IntPtr n_GetLineBreakMode(IntPtr jnienv, IntPtr native__this) {
			TextColumnModelBase __this = Java.Lang.Object.GetObject<TextColumnModelBase>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives a new local reference to the managed property's current value.
			return JNIEnv.ToLocalJniHandle(__this.LineBreakMode);
		}

		private static Delegate GetSetLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_Handler() {
			if (cb_setLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_ == null)
				cb_setLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_);
			return cb_setLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_;
		}

		static void n_SetLineBreakMode_Lcom_devexpress_dxgrid_models_LineBreakMode_(IntPtr jnienv, IntPtr native__this, IntPtr native_lineBreakMode) {
			TextColumnModelBase __this = Java.Lang.Object.GetObject<TextColumnModelBase>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is wrapped with DoNotTransfer because its JNI reference belongs to the
			// Java caller, and the managed setter then runs, including any override.
			LineBreakMode lineBreakMode = Java.Lang.Object.GetObject<LineBreakMode>(native_lineBreakMode, JniHandleOwnership.DoNotTransfer);
			__this.LineBreakMode = lineBreakMode;
		}
	}

	/// <summary>
	/// The invoker is registered under the same Java class, so the runtime has a concrete type with
	/// which to wrap Java instances of the abstract class.
	/// </summary>
	[Register("com/devexpress/dxgrid/models/TextColumnModelBase", DoNotGenerateAcw = true)]
	internal class TextColumnModelBaseInvoker : TextColumnModelBase {
		/// <summary>
		/// Its own peer table is keyed to the invoker type, so ThresholdType matches the instance
		/// exactly and calls made through it dispatch virtually.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/devexpress/dxgrid/models/TextColumnModelBase", typeof(TextColumnModelBaseInvoker));

		/// <summary>
		/// This is the only constructor, so an invoker can only wrap an existing Java object and
		/// never creates one.
		/// </summary>
		public TextColumnModelBaseInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

#pragma warning restore 1591

		public override unsafe IViewProvider ViewProvider {
			[Register("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
			get {
				// InvokeAbstractObjectMethod dispatches virtually to whichever Java class
				// implements getViewProvider. The result is wrapped as IViewProvider, which takes
				// over the local reference.
				return Java.Lang.Object.GetObject<IViewProvider>(_members.InstanceMethods.InvokeAbstractObjectMethod("getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
