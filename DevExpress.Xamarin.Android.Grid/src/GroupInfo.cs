using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.GroupInfo: the text, summary and collapsed state of a group row.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/GroupInfo", DoNotGenerateAcw=true)]
	public class GroupInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/GroupInfo", typeof (GroupInfo));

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

		protected GroupInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Z)V", "")]
		public unsafe GroupInfo (string groupText, string summary, bool isCollapsed) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Z)V";

			// If the runtime has already created the Java peer, returning here avoids making a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become Java local references before the call.
			IntPtr native_groupText = JNIEnv.NewString (groupText);
			IntPtr native_summary = JNIEnv.NewString (summary);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_groupText);
				__args [1] = new JniArgumentValue (native_summary);
				__args [2] = new JniArgumentValue (isCollapsed);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_groupText);
				JNIEnv.DeleteLocalRef (native_summary);
			}
		}
	}
}
