using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.GridElement: the part of the grid a gesture hit.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/GridElement", DoNotGenerateAcw=true)]
	public sealed class GridElement : global::Java.Lang.Enum {
		/// <summary>
		/// The constructor is internal, so the only instances are the ones read from the static
		/// fields below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/GridElement", typeof (GridElement));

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

		internal GridElement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("ColumnHeader")]
		public static global::DevExpress.XamarinAndroid.Grid.GridElement ColumnHeader {
			// Each read is a fresh JNI static-field access. TransferLocalRef hands the returned
			// local reference to the wrapper, which frees it, so nothing leaks across repeated
			// reads.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (_members.StaticFields.GetObjectValue ("ColumnHeader.Lcom/devexpress/dxgrid/models/GridElement;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("GroupRow")]
		public static global::DevExpress.XamarinAndroid.Grid.GridElement GroupRow {
			// Same pattern as ColumnHeader; only the field name differs.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (_members.StaticFields.GetObjectValue ("GroupRow.Lcom/devexpress/dxgrid/models/GridElement;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Row")]
		public static global::DevExpress.XamarinAndroid.Grid.GridElement Row {
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.GridElement> (_members.StaticFields.GetObjectValue ("Row.Lcom/devexpress/dxgrid/models/GridElement;").Handle, JniHandleOwnership.TransferLocalRef); }
		}
	}
}
