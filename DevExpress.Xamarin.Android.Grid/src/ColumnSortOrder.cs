using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.ColumnSortOrder: the sort order of a column.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/ColumnSortOrder", DoNotGenerateAcw=true)]
	public sealed class ColumnSortOrder : global::Java.Lang.Enum {
		/// <summary>
		/// Binds to the Java enum by its JNI name; the static field ids below resolve against it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/ColumnSortOrder", typeof (ColumnSortOrder));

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
		/// This is the only constructor, and it is internal, so values come from Java's static
		/// fields and never from C#.
		/// </summary>
		internal ColumnSortOrder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("Ascending")]
		public static global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder Ascending {
			// Each read fetches the Java static field again. The id is the field name, a dot, then
			// the field's type signature; a mismatch only shows at run time.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder> (_members.StaticFields.GetObjectValue ("Ascending.Lcom/devexpress/dxgrid/models/ColumnSortOrder;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Descending")]
		public static global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder Descending {
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder> (_members.StaticFields.GetObjectValue ("Descending.Lcom/devexpress/dxgrid/models/ColumnSortOrder;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("None")]
		public static global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder None {
			// None is an ordinary enum constant, not a C# null.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder> (_members.StaticFields.GetObjectValue ("None.Lcom/devexpress/dxgrid/models/ColumnSortOrder;").Handle, JniHandleOwnership.TransferLocalRef); }
		}
	}
}
