using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.GridColumnModel: the base of the column models: a column's place in the
	// layout, its alignment and appearance, and the provider of its cell views.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/GridColumnModel", DoNotGenerateAcw=true)]
	public abstract class GridColumnModel : global::Java.Lang.Object {
		/// <summary>
		/// Binds to the Java class by its JNI name; every id below resolves against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/GridColumnModel", typeof (GridColumnModel));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// The class is abstract, and this is its only constructor, so instances come from
		/// subclasses that pass the Java reference and its ownership through.
		/// </summary>
		protected GridColumnModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public unsafe global::DevExpress.XamarinAndroid.Grid.CellAppearance CellAppearance {
			[Register ("getCellAppearance", "()Lcom/devexpress/dxgrid/models/CellAppearance;", "")]
			get {
				const string __id = "getCellAppearance.()Lcom/devexpress/dxgrid/models/CellAppearance;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The appearance wrapper is built on the reference Java returns, and a null result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.CellAppearance> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCellAppearance", "(Lcom/devexpress/dxgrid/models/CellAppearance;)V", "")]
			set {
				const string __id = "setCellAppearance.(Lcom/devexpress/dxgrid/models/CellAppearance;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value is sent as a Java null reference.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// ColumnIndex, ColumnSpan, RowIndex and RowSpan are plain ints. No bounds or span check is
		/// made here, so any int reaches Java.
		/// </summary>
		public unsafe int ColumnIndex {
			[Register ("getColumnIndex", "()I", "")]
			get {
				const string __id = "getColumnIndex.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setColumnIndex", "(I)V", "")]
			set {
				const string __id = "setColumnIndex.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int ColumnSpan {
			[Register ("getColumnSpan", "()I", "")]
			get {
				const string __id = "getColumnSpan.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setColumnSpan", "(I)V", "")]
			set {
				const string __id = "setColumnSpan.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::DevExpress.XamarinAndroid.Grid.LineBreakMode HeaderCaptionLineBreakMode {
			[Register ("getHeaderCaptionLineBreakMode", "()Lcom/devexpress/dxgrid/models/LineBreakMode;", "")]
			get {
				const string __id = "getHeaderCaptionLineBreakMode.()Lcom/devexpress/dxgrid/models/LineBreakMode;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setHeaderCaptionLineBreakMode", "(Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "")]
			set {
				const string __id = "setHeaderCaptionLineBreakMode.(Lcom/devexpress/dxgrid/models/LineBreakMode;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The enum constant is sent by its Java handle, and null becomes a Java null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::DevExpress.XamarinAndroid.Grid.ContentAlignment HorizontalContentAlignment {
			[Register ("getHorizontalContentAlignment", "()Lcom/devexpress/dxgrid/models/ContentAlignment;", "")]
			get {
				const string __id = "getHorizontalContentAlignment.()Lcom/devexpress/dxgrid/models/ContentAlignment;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setHorizontalContentAlignment", "(Lcom/devexpress/dxgrid/models/ContentAlignment;)V", "")]
			set {
				const string __id = "setHorizontalContentAlignment.(Lcom/devexpress/dxgrid/models/ContentAlignment;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int RowIndex {
			[Register ("getRowIndex", "()I", "")]
			get {
				const string __id = "getRowIndex.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setRowIndex", "(I)V", "")]
			set {
				const string __id = "setRowIndex.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int RowSpan {
			[Register ("getRowSpan", "()I", "")]
			get {
				const string __id = "getRowSpan.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setRowSpan", "(I)V", "")]
			set {
				const string __id = "setRowSpan.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::DevExpress.XamarinAndroid.Grid.ContentAlignment VerticalContentAlignment {
			[Register ("getVerticalContentAlignment", "()Lcom/devexpress/dxgrid/models/ContentAlignment;", "")]
			get {
				const string __id = "getVerticalContentAlignment.()Lcom/devexpress/dxgrid/models/ContentAlignment;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setVerticalContentAlignment", "(Lcom/devexpress/dxgrid/models/ContentAlignment;)V", "")]
			set {
				const string __id = "setVerticalContentAlignment.(Lcom/devexpress/dxgrid/models/ContentAlignment;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The delegate is cached on first request so that every registration reuses one instance.
		/// If two threads race here, each creates one, and either works.
		/// </summary>
		static Delegate cb_getViewProvider;
#pragma warning disable 0169
		/// <summary>
		/// This handler is found by name through the connector string in ViewProvider's Register
		/// attribute, not by any direct call. Renaming it breaks the native registration of
		/// getViewProvider.
		/// </summary>
		static Delegate GetGetViewProviderHandler ()
		{
			if (cb_getViewProvider == null)
				cb_getViewProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewProvider);
			return cb_getViewProvider;
		}

		/// <summary>
		/// Called from Java when getViewProvider runs on an instance of a managed subclass. Its
		/// signature must match the delegate type used above.
		/// </summary>
		static IntPtr n_GetViewProvider (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this reference belongs to the JNI call, so the wrapper
			// must not release it.
			global::DevExpress.XamarinAndroid.Grid.GridColumnModel __this = global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridColumnModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result goes back as a new local reference, which Java owns after the return. A
			// null provider gives a null reference.
			return JNIEnv.ToLocalJniHandle (__this.ViewProvider);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each managed subclass supplies the provider. The Register attribute ties
		/// getViewProvider, its JNI signature and the handler name together, so all three must stay
		/// in step.
		/// </summary>
		public abstract global::DevExpress.XamarinAndroid.Grid.IViewProvider ViewProvider {
			[Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
			get;
		}
	}
}
