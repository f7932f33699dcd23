using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.GridLength: the width of a column or height of a row: a length (a weight
	// when star-sized), its minimum and maximum, and whether it is star-sized or sized to its content.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/GridLength", DoNotGenerateAcw=true)]
	public class GridLength : global::Java.Lang.Object {
		/// <summary>
		/// The Java class name here must match the Register attribute; both constructors create
		/// their object through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/GridLength", typeof (GridLength));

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

		protected GridLength (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(DIIZ)V", "")]
		public unsafe GridLength (double value, int min, int max, bool isStar) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(DIIZ)V";

			// A handle that is already set means the runtime created the Java peer before this
			// constructor ran. Returning here keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (value);
			__args [1] = new JniArgumentValue (min);
			__args [2] = new JniArgumentValue (max);
			__args [3] = new JniArgumentValue (isStar);
			// Passing this.GetType() means a managed subclass gets its own Java type, not plain
			// GridLength.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// SetHandle must come before FinishCreateInstance, which takes this and needs the peer
			// already bound to the new Java object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// This overload maps to the separate Java constructor "(DIIZZ)V", which takes isAuto as a
		/// fifth argument.
		/// </summary>
		[Register (".ctor", "(DIIZZ)V", "")]
		public unsafe GridLength (double value, int min, int max, bool isStar, bool isAuto) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(DIIZZ)V";

			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (value);
			__args [1] = new JniArgumentValue (min);
			__args [2] = new JniArgumentValue (max);
			__args [3] = new JniArgumentValue (isStar);
			__args [4] = new JniArgumentValue (isAuto);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}
	}
}
