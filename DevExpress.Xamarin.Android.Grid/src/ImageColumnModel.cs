using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.ImageColumnModel: a column that shows images.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/ImageColumnModel", DoNotGenerateAcw=true)]
	public class ImageColumnModel : global::DevExpress.XamarinAndroid.Grid.GridColumnModel {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/ImageColumnModel", typeof (ImageColumnModel));

		/// <summary>
		/// new hides GridColumnModel's class_ref so that this type's Java class is reported.
		/// </summary>
		internal static new IntPtr class_ref {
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
		/// Wraps an existing Java instance; transfer says who owns javaReference.
		/// </summary>
		protected ImageColumnModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;)V", "")]
		public unsafe ImageColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle fixedStyle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;)V";

			// Already bound to an existing Java instance; creating another would replace it.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java local references and are deleted in the finally, even if
			// construction throws.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			IntPtr native_caption = JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// A null width, sort order or fixed style is passed as a null Java reference.
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				__args [4] = new JniArgumentValue ((fixedStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fixedStyle).Handle);
				// Passing the runtime type lets a managed subclass get its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
				JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		public override unsafe global::DevExpress.XamarinAndroid.Grid.IViewProvider ViewProvider {
			[Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "")]
			get {
				const string __id = "getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;";
				// Nonvirtual: always returns the Java ImageColumnModel's own getViewProvider
				// result.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned local reference passes to the IViewProvider wrapper.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.IViewProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
