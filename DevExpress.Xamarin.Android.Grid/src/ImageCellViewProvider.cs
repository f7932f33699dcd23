using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.providers.ImageCellViewProvider: the built-in image cell.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/providers/ImageCellViewProvider", DoNotGenerateAcw=true)]
	public class ImageCellViewProvider : global::Java.Lang.Object, global::DevExpress.XamarinAndroid.Grid.IViewProvider {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/providers/ImageCellViewProvider", typeof (ImageCellViewProvider));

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
		/// Wraps an existing Java instance; transfer says who owns javaReference.
		/// </summary>
		protected ImageCellViewProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe ImageCellViewProvider () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Handle is already set when this object is made as the peer of an existing Java
			// instance; going on would create a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// The runtime type is passed so a managed subclass gets its own Java class rather than
			// this one.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The local reference from StartCreateInstance passes to this object before
			// FinishCreateInstance runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[Register ("requestView", "(Landroid/content/Context;I)Landroid/view/View;", "")]
		public unsafe global::Android.Views.View RequestView (global::Android.Content.Context context, int rowIndex)
		{
			const string __id = "requestView.(Landroid/content/Context;I)Landroid/view/View;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (rowIndex);
			// Nonvirtual: always runs the Java class's own requestView, even when a subclass
			// overrides it.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("updateView", "(Landroid/view/View;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/lang/String;I)V", "")]
		public unsafe void UpdateView (global::Android.Views.View view, global::DevExpress.XamarinAndroid.Grid.IDataProvider dataProvider, string fieldName, int rowIndex)
		{
			const string __id = "updateView.(Landroid/view/View;Lcom/devexpress/dxgrid/providers/DataProvider;Ljava/lang/String;I)V";
			// fieldName becomes a Java string local reference; the finally deletes it even when
			// the call throws.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null view or dataProvider is passed as a null Java reference.
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new JniArgumentValue ((dataProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dataProvider).Handle);
				__args [2] = new JniArgumentValue (native_fieldName);
				__args [3] = new JniArgumentValue (rowIndex);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}
	}
}
