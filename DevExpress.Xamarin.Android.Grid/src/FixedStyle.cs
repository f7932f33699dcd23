using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.FixedStyle: where a column is pinned.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/FixedStyle", DoNotGenerateAcw=true)]
	public sealed class FixedStyle : global::Java.Lang.Enum {
		/// <summary>
		/// Binds to the Java enum by its JNI name; the field ids below must match its constants.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/FixedStyle", typeof (FixedStyle));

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
		/// The only constructor is internal, so values come from Java's static fields alone.
		/// </summary>
		internal FixedStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("End")]
		public static global::DevExpress.XamarinAndroid.Grid.FixedStyle End {
			// Each read fetches the static field again, and the id is the field name plus its type
			// signature.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.FixedStyle> (_members.StaticFields.GetObjectValue ("End.Lcom/devexpress/dxgrid/models/FixedStyle;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("None")]
		public static global::DevExpress.XamarinAndroid.Grid.FixedStyle None {
			// None is an ordinary enum constant, not a C# null.
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.FixedStyle> (_members.StaticFields.GetObjectValue ("None.Lcom/devexpress/dxgrid/models/FixedStyle;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Start")]
		public static global::DevExpress.XamarinAndroid.Grid.FixedStyle Start {
			get { return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.FixedStyle> (_members.StaticFields.GetObjectValue ("Start.Lcom/devexpress/dxgrid/models/FixedStyle;").Handle, JniHandleOwnership.TransferLocalRef); }
		}
	}
}
