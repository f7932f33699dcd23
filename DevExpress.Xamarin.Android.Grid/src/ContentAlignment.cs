using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.ContentAlignment: how a cell aligns its content.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/ContentAlignment", DoNotGenerateAcw=true)]
	public sealed class ContentAlignment : global::Java.Lang.Enum {
		/// <summary>
		/// Binds to the Java enum by its JNI name; the field ids below must match its constants.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/ContentAlignment", typeof (ContentAlignment));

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
		/// The only constructor wraps an existing Java constant, so no new alignment can be made in
		/// C#.
		/// </summary>
		internal ContentAlignment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("Center")]
		public static global::DevExpress.XamarinAndroid.Grid.ContentAlignment Center {
			// The field is read from Java on every access. Center, End and Start are the only
			// values reachable by name, and each id pairs the field name with its type signature.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (_members.StaticFields.GetObjectValue ("Center.Lcom/devexpress/dxgrid/models/ContentAlignment;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("End")]
		public static global::DevExpress.XamarinAndroid.Grid.ContentAlignment End {
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (_members.StaticFields.GetObjectValue ("End.Lcom/devexpress/dxgrid/models/ContentAlignment;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Start")]
		public static global::DevExpress.XamarinAndroid.Grid.ContentAlignment Start {
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.ContentAlignment> (_members.StaticFields.GetObjectValue ("Start.Lcom/devexpress/dxgrid/models/ContentAlignment;").Handle, JniHandleOwnership.TransferLocalRef); }
		}
	}
}
