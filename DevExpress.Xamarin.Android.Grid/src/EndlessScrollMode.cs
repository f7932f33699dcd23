using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.EndlessScrollMode: named in the type registrations; no member is called.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/EndlessScrollMode", DoNotGenerateAcw=true)]
	public sealed class EndlessScrollMode : global::Java.Lang.Enum {
		/// <summary>
		/// Binds to the Java enum by name. No static fields are exposed, so its values only reach
		/// C# as objects returned from Java.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/EndlessScrollMode", typeof (EndlessScrollMode));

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
		/// Wraps an existing Java constant; C# code cannot create one.
		/// </summary>
		internal EndlessScrollMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
