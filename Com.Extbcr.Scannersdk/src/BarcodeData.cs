using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Extbcr.Scannersdk {

	// com.extbcr.scannersdk.BarcodeData: the data of one read, handed to IEventListener.OnReadData.
	[global::Android.Runtime.Register ("com/extbcr/scannersdk/BarcodeData", DoNotGenerateAcw=true)]
	public class BarcodeData : global::Java.Lang.Object {
		/// <summary>
		/// The type name here has to match the Register attribute on the class. class_ref,
		/// ThresholdClass and both property getters all resolve through this one member table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/extbcr/scannersdk/BarcodeData", typeof (BarcodeData));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Lets the base class tell a plain BarcodeData apart from a managed subclass when it
		/// chooses between virtual and non-virtual Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used when an existing Java object is wrapped. transfer says whether this peer now owns
		/// the reference.
		/// </summary>
		protected BarcodeData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// The text read.
		public virtual unsafe string Text {
			[global::Android.Runtime.Register ("getText", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getText.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef releases the local reference that getText returned once its
				// text is copied into a managed string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// The symbology's name, e.g. "Code 128".
		public virtual unsafe string CodeName {
			[global::Android.Runtime.Register ("getCodeName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCodeName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}

namespace Com.Extbcr.Scannerserver {

	// com.extbcr.scannerserver.BarcodeDataParcel: the last read as the scanner service returns it.
	[global::Android.Runtime.Register ("com/extbcr/scannerserver/BarcodeDataParcel", DoNotGenerateAcw=true)]
	public class BarcodeDataParcel : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/extbcr/scannerserver/BarcodeDataParcel", typeof (BarcodeDataParcel));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected BarcodeDataParcel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
