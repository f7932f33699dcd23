// The invokers that wrap a Java object implementing one of the SDK's interfaces, named by the
// interfaces' Register attributes.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Extbcr.Scannersdk {
	[global::Android.Runtime.Register ("com/extbcr/scannersdk/EventListener", DoNotGenerateAcw=true)]
	internal partial class IEventListenerInvoker : global::Java.Lang.Object, global::Com.Extbcr.Scannersdk.IEventListener {
		/// <summary>
		/// Wraps a Java object implementing com.extbcr.scannersdk.EventListener so managed code can
		/// call it as IEventListener. The n_ methods carry calls the other way, from Java into a
		/// managed implementation. This table holds type-level members only.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/extbcr/scannersdk/EventListener", typeof (IEventListenerInvoker));

		/// <summary>
		/// The interface's class handle. Only Validate uses it, for the instanceof check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the runtime class of the wrapped object, not the interface, because that is the
		/// class the method IDs are resolved on.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class. It is owned by this instance
		/// and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Extbcr.Scannersdk.IEventListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// transfer says whether the caller's reference is handed over to the returned peer.
			return global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (handle, transfer);
		}

		/// <summary>
		/// This runs before the base constructor. A handle whose object does not implement
		/// EventListener throws InvalidCastException, and no peer is created for it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.extbcr.scannersdk.EventListener"));
			return handle;
		}

		/// <summary>
		/// The global reference is freed and zeroed before base.Dispose. A second Dispose then
		/// finds IntPtr.Zero and does not delete it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which stops being valid once the current
			// native call returns. It is promoted to a global reference for the invoker's
			// lifetime. The local one is freed at once so it does not hold a slot in the local
			// reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached in a static field so one delegate serves every call. It also stays reachable
		/// while the Java side holds the native function pointer made from it.
		/// </summary>
		static Delegate cb_onConnect;
#pragma warning disable 0169
		/// <summary>
		/// Looked up by name when the Java methods are bound to managed code. Renaming it or
		/// changing its delegate type breaks that link.
		/// </summary>
		static Delegate GetOnConnectHandler ()
		{
			// _JniMarshal_PP_V takes a JNIEnv pointer and the Java this and returns void. Letters
			// after the first two P follow the Java parameters, so PPLI_V adds an object and an
			// int.
			if (cb_onConnect == null)
				cb_onConnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnConnect);
			return cb_onConnect;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer is used because the incoming reference belongs to
		/// the JNI caller and must not be freed by the managed peer.
		/// </summary>
		static void n_OnConnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnConnect ();
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is looked up on first use and kept for this instance. Zero means it has
		/// not been resolved yet.
		/// </summary>
		IntPtr id_onConnect;
		public unsafe void OnConnect ()
		{
			if (id_onConnect == IntPtr.Zero)
				id_onConnect = JNIEnv.GetMethodID (class_ref, "onConnect", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onConnect, null);
		}

		static Delegate cb_onDisconnect;
#pragma warning disable 0169
		static Delegate GetOnDisconnectHandler ()
		{
			if (cb_onDisconnect == null)
				cb_onDisconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDisconnect);
			return cb_onDisconnect;
		}

		static void n_OnDisconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDisconnect ();
		}
#pragma warning restore 0169

		IntPtr id_onDisconnect;
		public unsafe void OnDisconnect ()
		{
			if (id_onDisconnect == IntPtr.Zero)
				id_onDisconnect = JNIEnv.GetMethodID (class_ref, "onDisconnect", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onDisconnect, null);
		}

		static Delegate cb_onImgBuffer_arrayBI;
#pragma warning disable 0169
		static Delegate GetOnImgBuffer_arrayBIHandler ()
		{
			if (cb_onImgBuffer_arrayBI == null)
				cb_onImgBuffer_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnImgBuffer_arrayBI);
			return cb_onImgBuffer_arrayBI;
		}

		/// <summary>
		/// The Java byte[] is copied into a managed array. Changes the handler makes reach Java
		/// only because of the copy back after the call.
		/// </summary>
		static void n_OnImgBuffer_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnImgBuffer (p0, p1);
			// Skipped when Java passed null, since there is then no managed array to copy back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_onImgBuffer_arrayBI;
		/// <summary>
		/// "([BI)V" takes a byte array and an int and returns void. The array is copied out to Java
		/// for the call and back into p0 afterwards, so p0 holds whatever the Java method wrote
		/// into it.
		/// </summary>
		public unsafe void OnImgBuffer (byte[] p0, int p1)
		{
			if (id_onImgBuffer_arrayBI == IntPtr.Zero)
				id_onImgBuffer_arrayBI = JNIEnv.GetMethodID (class_ref, "onImgBuffer", "([BI)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// Stack memory suffices because JNI reads the arguments only during the call below.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_onImgBuffer_arrayBI, __args);
			// The copy back and the release of the local array reference happen only for a
			// non-null p0.
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_onReadData_Lcom_extbcr_scannersdk_BarcodeData_;
#pragma warning disable 0169
		static Delegate GetOnReadData_Lcom_extbcr_scannersdk_BarcodeData_Handler ()
		{
			if (cb_onReadData_Lcom_extbcr_scannersdk_BarcodeData_ == null)
				cb_onReadData_Lcom_extbcr_scannersdk_BarcodeData_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReadData_Lcom_extbcr_scannersdk_BarcodeData_);
			return cb_onReadData_Lcom_extbcr_scannersdk_BarcodeData_;
		}

		static void n_OnReadData_Lcom_extbcr_scannersdk_BarcodeData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because the BarcodeData reference belongs to the caller, and
			// the managed wrapper takes no ownership of it.
			global::Com.Extbcr.Scannersdk.BarcodeData p0 = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.BarcodeData> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnReadData (p0);
		}
#pragma warning restore 0169

		IntPtr id_onReadData_Lcom_extbcr_scannersdk_BarcodeData_;
		public unsafe void OnReadData (global::Com.Extbcr.Scannersdk.BarcodeData p0)
		{
			if (id_onReadData_Lcom_extbcr_scannersdk_BarcodeData_ == IntPtr.Zero)
				id_onReadData_Lcom_extbcr_scannersdk_BarcodeData_ = JNIEnv.GetMethodID (class_ref, "onReadData", "(Lcom/extbcr/scannersdk/BarcodeData;)V");
			JValue* __args = stackalloc JValue [1];
			// A null argument is sent to Java as a null reference. Otherwise the Java object
			// behind p0 is passed.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onReadData_Lcom_extbcr_scannersdk_BarcodeData_, __args);
		}

		static Delegate cb_onStart;
#pragma warning disable 0169
		static Delegate GetOnStartHandler ()
		{
			if (cb_onStart == null)
				cb_onStart = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStart);
			return cb_onStart;
		}

		static void n_OnStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStart ();
		}
#pragma warning restore 0169

		IntPtr id_onStart;
		public unsafe void OnStart ()
		{
			if (id_onStart == IntPtr.Zero)
				id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onStart, null);
		}

		static Delegate cb_onStop;
#pragma warning disable 0169
		static Delegate GetOnStopHandler ()
		{
			if (cb_onStop == null)
				cb_onStop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStop);
			return cb_onStop;
		}

		static void n_OnStop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStop ();
		}
#pragma warning restore 0169

		IntPtr id_onStop;
		public unsafe void OnStop ()
		{
			if (id_onStop == IntPtr.Zero)
				id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onStop, null);
		}

		static Delegate cb_onTimeout;
#pragma warning disable 0169
		static Delegate GetOnTimeoutHandler ()
		{
			if (cb_onTimeout == null)
				cb_onTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTimeout);
			return cb_onTimeout;
		}

		static void n_OnTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannersdk.IEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannersdk.IEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTimeout ();
		}
#pragma warning restore 0169

		IntPtr id_onTimeout;
		public unsafe void OnTimeout ()
		{
			if (id_onTimeout == IntPtr.Zero)
				id_onTimeout = JNIEnv.GetMethodID (class_ref, "onTimeout", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onTimeout, null);
		}
	}
}

namespace Com.Extbcr.Scannerserver {
	[global::Android.Runtime.Register ("com/extbcr/scannerserver/IAIDLeventCallback", DoNotGenerateAcw=true)]
	internal partial class IAIDLeventCallbackInvoker : global::Java.Lang.Object, global::Com.Extbcr.Scannerserver.IAIDLeventCallback {
		/// <summary>
		/// Wraps a Java IAIDLeventCallback. Validate, Dispose and method ID caching follow the same
		/// rules as IEventListenerInvoker: the interface is checked before the peer exists, and
		/// class_ref is a global reference freed once in Dispose.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/extbcr/scannerserver/IAIDLeventCallback", typeof (IAIDLeventCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Extbcr.Scannerserver.IAIDLeventCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.extbcr.scannerserver.IAIDLeventCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// class_ref must be set before any method is called, because every lazy GetMethodID below
		/// resolves against it.
		/// </summary>
		public IAIDLeventCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onImgBuffer_arrayBI;
#pragma warning disable 0169
		static Delegate GetOnImgBuffer_arrayBIHandler ()
		{
			if (cb_onImgBuffer_arrayBI == null)
				cb_onImgBuffer_arrayBI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnImgBuffer_arrayBI);
			return cb_onImgBuffer_arrayBI;
		}

		static void n_OnImgBuffer_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnImgBuffer (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_onImgBuffer_arrayBI;
		public unsafe void OnImgBuffer (byte[] p0, int p1)
		{
			if (id_onImgBuffer_arrayBI == IntPtr.Zero)
				id_onImgBuffer_arrayBI = JNIEnv.GetMethodID (class_ref, "onImgBuffer", "([BI)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_onImgBuffer_arrayBI, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_onReadData_Ljava_lang_String_IarrayB;
#pragma warning disable 0169
		static Delegate GetOnReadData_Ljava_lang_String_IarrayBHandler ()
		{
			if (cb_onReadData_Ljava_lang_String_IarrayB == null)
				cb_onReadData_Ljava_lang_String_IarrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnReadData_Ljava_lang_String_IarrayB);
			return cb_onReadData_Ljava_lang_String_IarrayB;
		}

		/// <summary>
		/// p0 is read into a managed string without taking ownership. p2 is copied to a managed
		/// array and back to Java after the handler, so edits to p2's contents reach the Java
		/// caller.
		/// </summary>
		static void n_OnReadData_Ljava_lang_String_IarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			byte[] p2 = (byte[]) JNIEnv.GetArray (native_p2, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.OnReadData (p0, p1, p2);
			if (p2 != null)
				JNIEnv.CopyArray (p2, native_p2);
		}
#pragma warning restore 0169

		IntPtr id_onReadData_Ljava_lang_String_IarrayB;
		public unsafe void OnReadData (string p0, int p1, byte[] p2)
		{
			if (id_onReadData_Ljava_lang_String_IarrayB == IntPtr.Zero)
				id_onReadData_Ljava_lang_String_IarrayB = JNIEnv.GetMethodID (class_ref, "onReadData", "(Ljava/lang/String;I[B)V");
			// "(Ljava/lang/String;I[B)V" takes a string, an int and a byte array and returns void.
			// The string's local reference is freed after the call whatever p2 is. The array is
			// copied back into p2 and freed only when p2 is not null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (Handle, id_onReadData_Ljava_lang_String_IarrayB, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			if (p2 != null) {
				JNIEnv.CopyArray (native_p2, p2);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_onStart;
#pragma warning disable 0169
		static Delegate GetOnStartHandler ()
		{
			if (cb_onStart == null)
				cb_onStart = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStart);
			return cb_onStart;
		}

		static void n_OnStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStart ();
		}
#pragma warning restore 0169

		IntPtr id_onStart;
		public unsafe void OnStart ()
		{
			if (id_onStart == IntPtr.Zero)
				id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onStart, null);
		}

		static Delegate cb_onStop;
#pragma warning disable 0169
		static Delegate GetOnStopHandler ()
		{
			if (cb_onStop == null)
				cb_onStop = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStop);
			return cb_onStop;
		}

		static void n_OnStop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStop ();
		}
#pragma warning restore 0169

		IntPtr id_onStop;
		public unsafe void OnStop ()
		{
			if (id_onStop == IntPtr.Zero)
				id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onStop, null);
		}

		static Delegate cb_onTimeout;
#pragma warning disable 0169
		static Delegate GetOnTimeoutHandler ()
		{
			if (cb_onTimeout == null)
				cb_onTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTimeout);
			return cb_onTimeout;
		}

		static void n_OnTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTimeout ();
		}
#pragma warning restore 0169

		IntPtr id_onTimeout;
		public unsafe void OnTimeout ()
		{
			if (id_onTimeout == IntPtr.Zero)
				id_onTimeout = JNIEnv.GetMethodID (class_ref, "onTimeout", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onTimeout, null);
		}
	}

	[global::Android.Runtime.Register ("com/extbcr/scannerserver/IAIDLService", DoNotGenerateAcw=true)]
	internal partial class IAIDLServiceInvoker : global::Java.Lang.Object, global::Com.Extbcr.Scannerserver.IAIDLService {
		/// <summary>
		/// Wraps the scanner service interface IAIDLService. Construction and Dispose follow the
		/// same rules as the two invokers above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/extbcr/scannerserver/IAIDLService", typeof (IAIDLServiceInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Extbcr.Scannerserver.IAIDLService GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.extbcr.scannerserver.IAIDLService"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAIDLServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_StartDecode;
#pragma warning disable 0169
		static Delegate GetStartDecodeHandler ()
		{
			if (cb_StartDecode == null)
				cb_StartDecode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartDecode);
			return cb_StartDecode;
		}

		static void n_StartDecode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartDecode ();
		}
#pragma warning restore 0169

		IntPtr id_StartDecode;
		public unsafe void StartDecode ()
		{
			// Java method names are case-sensitive and must match the Java declaration exactly as
			// spelled.
			if (id_StartDecode == IntPtr.Zero)
				id_StartDecode = JNIEnv.GetMethodID (class_ref, "StartDecode", "()V");
			JNIEnv.CallVoidMethod (Handle, id_StartDecode, null);
		}

		static Delegate cb_StartTriger;
#pragma warning disable 0169
		static Delegate GetStartTrigerHandler ()
		{
			if (cb_StartTriger == null)
				cb_StartTriger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartTriger);
			return cb_StartTriger;
		}

		static void n_StartTriger (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartTriger ();
		}
#pragma warning restore 0169

		IntPtr id_StartTriger;
		public unsafe void StartTriger ()
		{
			if (id_StartTriger == IntPtr.Zero)
				id_StartTriger = JNIEnv.GetMethodID (class_ref, "StartTriger", "()V");
			JNIEnv.CallVoidMethod (Handle, id_StartTriger, null);
		}

		static Delegate cb_StopDecode;
#pragma warning disable 0169
		static Delegate GetStopDecodeHandler ()
		{
			if (cb_StopDecode == null)
				cb_StopDecode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopDecode);
			return cb_StopDecode;
		}

		static void n_StopDecode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopDecode ();
		}
#pragma warning restore 0169

		IntPtr id_StopDecode;
		public unsafe void StopDecode ()
		{
			if (id_StopDecode == IntPtr.Zero)
				id_StopDecode = JNIEnv.GetMethodID (class_ref, "StopDecode", "()V");
			JNIEnv.CallVoidMethod (Handle, id_StopDecode, null);
		}

		static Delegate cb_StopTriger;
#pragma warning disable 0169
		static Delegate GetStopTrigerHandler ()
		{
			if (cb_StopTriger == null)
				cb_StopTriger = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopTriger);
			return cb_StopTriger;
		}

		static void n_StopTriger (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopTriger ();
		}
#pragma warning restore 0169

		IntPtr id_StopTriger;
		public unsafe void StopTriger ()
		{
			if (id_StopTriger == IntPtr.Zero)
				id_StopTriger = JNIEnv.GetMethodID (class_ref, "StopTriger", "()V");
			JNIEnv.CallVoidMethod (Handle, id_StopTriger, null);
		}

		static Delegate cb_force_original_Z;
#pragma warning disable 0169
		static Delegate GetForce_original_ZHandler ()
		{
			if (cb_force_original_Z == null)
				cb_force_original_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Force_original_Z);
			return cb_force_original_Z;
		}

		/// <summary>
		/// The JNI jboolean arrives as a C# bool through _JniMarshal_PPZ_V, where Z is the JNI code
		/// for boolean.
		/// </summary>
		static void n_Force_original_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Force_original (p0);
		}
#pragma warning restore 0169

		IntPtr id_force_original_Z;
		public unsafe void Force_original (bool p0)
		{
			if (id_force_original_Z == IntPtr.Zero)
				id_force_original_Z = JNIEnv.GetMethodID (class_ref, "force_original", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_force_original_Z, __args);
		}

		static Delegate cb_getproperty_directly_I;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPI_I takes one int argument and returns an int to Java.
		/// </summary>
		static Delegate GetGetproperty_directly_IHandler ()
		{
			if (cb_getproperty_directly_I == null)
				cb_getproperty_directly_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_Getproperty_directly_I);
			return cb_getproperty_directly_I;
		}

		static int n_Getproperty_directly_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Getproperty_directly (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getproperty_directly_I;
		public unsafe int Getproperty_directly (int p0)
		{
			if (id_getproperty_directly_I == IntPtr.Zero)
				id_getproperty_directly_I = JNIEnv.GetMethodID (class_ref, "getproperty_directly", "(I)I");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// CallIntMethod is used because the signature "(I)I" returns an int. A void call would
			// lose the result.
			int __ret = JNIEnv.CallIntMethod (Handle, id_getproperty_directly_I, __args);
			return __ret;
		}

		static Delegate cb_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_;
#pragma warning disable 0169
		static Delegate GetRegisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_Handler ()
		{
			if (cb_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ == null)
				cb_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_);
			return cb_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_;
		}

		static void n_RegisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterClient (p0);
		}
#pragma warning restore 0169

		IntPtr id_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_;
		public unsafe void RegisterClient (global::Com.Extbcr.Scannerserver.IAIDLeventCallback p0)
		{
			if (id_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ == IntPtr.Zero)
				id_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ = JNIEnv.GetMethodID (class_ref, "registerClient", "(Lcom/extbcr/scannerserver/IAIDLeventCallback;)V");
			JValue* __args = stackalloc JValue [1];
			// Null becomes a null Java reference. Otherwise the Java object behind the managed
			// callback is passed.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_registerClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_, __args);
		}

		static Delegate cb_setproperty_II;
#pragma warning disable 0169
		static Delegate GetSetproperty_IIHandler ()
		{
			if (cb_setproperty_II == null)
				cb_setproperty_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_Setproperty_II);
			return cb_setproperty_II;
		}

		static void n_Setproperty_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Setproperty (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setproperty_II;
		public unsafe void Setproperty (int p0, int p1)
		{
			if (id_setproperty_II == IntPtr.Zero)
				id_setproperty_II = JNIEnv.GetMethodID (class_ref, "setproperty", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setproperty_II, __args);
		}

		static Delegate cb_setpropertyStr_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetpropertyStr_ILjava_lang_String_Handler ()
		{
			if (cb_setpropertyStr_ILjava_lang_String_ == null)
				cb_setpropertyStr_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_SetpropertyStr_ILjava_lang_String_);
			return cb_setpropertyStr_ILjava_lang_String_;
		}

		static void n_SetpropertyStr_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetpropertyStr (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setpropertyStr_ILjava_lang_String_;
		public unsafe void SetpropertyStr (int p0, string p1)
		{
			if (id_setpropertyStr_ILjava_lang_String_ == IntPtr.Zero)
				id_setpropertyStr_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setpropertyStr", "(ILjava/lang/String;)V");
			// NewString creates a local reference that this method owns and frees right after the
			// call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_setpropertyStr_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_setproperty_directly_II;
#pragma warning disable 0169
		static Delegate GetSetproperty_directly_IIHandler ()
		{
			if (cb_setproperty_directly_II == null)
				cb_setproperty_directly_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_Setproperty_directly_II);
			return cb_setproperty_directly_II;
		}

		static void n_Setproperty_directly_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Setproperty_directly (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_setproperty_directly_II;
		public unsafe void Setproperty_directly (int p0, int p1)
		{
			if (id_setproperty_directly_II == IntPtr.Zero)
				id_setproperty_directly_II = JNIEnv.GetMethodID (class_ref, "setproperty_directly", "(II)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_setproperty_directly_II, __args);
		}

		static Delegate cb_takeSnapshot_IIII;
#pragma warning disable 0169
		static Delegate GetTakeSnapshot_IIIIHandler ()
		{
			if (cb_takeSnapshot_IIII == null)
				cb_takeSnapshot_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_I) n_TakeSnapshot_IIII);
			return cb_takeSnapshot_IIII;
		}

		/// <summary>
		/// "(IIII)I" takes four ints and returns an int. The arguments keep their order from p0 to
		/// p3 on both sides.
		/// </summary>
		static int n_TakeSnapshot_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.TakeSnapshot (p0, p1, p2, p3);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_takeSnapshot_IIII;
		public unsafe int TakeSnapshot (int p0, int p1, int p2, int p3)
		{
			if (id_takeSnapshot_IIII == IntPtr.Zero)
				id_takeSnapshot_IIII = JNIEnv.GetMethodID (class_ref, "takeSnapshot", "(IIII)I");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			int __ret = JNIEnv.CallIntMethod (Handle, id_takeSnapshot_IIII, __args);
			return __ret;
		}

		static Delegate cb_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_;
#pragma warning disable 0169
		static Delegate GetUnregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_Handler ()
		{
			if (cb_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ == null)
				cb_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_);
			return cb_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_;
		}

		static void n_UnregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Extbcr.Scannerserver.IAIDLeventCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLeventCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnregisterClient (p0);
		}
#pragma warning restore 0169

		IntPtr id_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_;
		public unsafe void UnregisterClient (global::Com.Extbcr.Scannerserver.IAIDLeventCallback p0)
		{
			if (id_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ == IntPtr.Zero)
				id_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_ = JNIEnv.GetMethodID (class_ref, "unregisterClient", "(Lcom/extbcr/scannerserver/IAIDLeventCallback;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_unregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_, __args);
		}

		static Delegate cb_Deinit;
#pragma warning disable 0169
		static Delegate GetDeinitHandler ()
		{
			if (cb_Deinit == null)
				cb_Deinit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Deinit);
			return cb_Deinit;
		}

		static void n_Deinit (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Deinit ();
		}
#pragma warning restore 0169

		IntPtr id_Deinit;
		public unsafe void Deinit ()
		{
			if (id_Deinit == IntPtr.Zero)
				id_Deinit = JNIEnv.GetMethodID (class_ref, "Deinit", "()V");
			JNIEnv.CallVoidMethod (Handle, id_Deinit, null);
		}

		static Delegate cb_Init;
#pragma warning disable 0169
		static Delegate GetInitHandler ()
		{
			if (cb_Init == null)
				cb_Init = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Init);
			return cb_Init;
		}

		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Init ();
		}
#pragma warning restore 0169

		IntPtr id_Init;
		public unsafe void Init ()
		{
			if (id_Init == IntPtr.Zero)
				id_Init = JNIEnv.GetMethodID (class_ref, "Init", "()V");
			JNIEnv.CallVoidMethod (Handle, id_Init, null);
		}

		static Delegate cb_getBarcodeDataEx;
#pragma warning disable 0169
		static Delegate GetGetBarcodeDataExHandler ()
		{
			if (cb_getBarcodeDataEx == null)
				cb_getBarcodeDataEx = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBarcodeDataEx);
			return cb_getBarcodeDataEx;
		}

		static IntPtr n_GetBarcodeDataEx (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference for Java to own as the return value.
			// The managed BarcodeDataParcel stays valid afterwards.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.BarcodeDataEx);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getBarcodeDataEx;
		public unsafe global::Com.Extbcr.Scannerserver.BarcodeDataParcel BarcodeDataEx {
			get {
				if (id_getBarcodeDataEx == IntPtr.Zero)
					id_getBarcodeDataEx = JNIEnv.GetMethodID (class_ref, "getBarcodeDataEx", "()Lcom/extbcr/scannerserver/BarcodeDataParcel;");
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// frees it.
				global::Com.Extbcr.Scannerserver.BarcodeDataParcel __ret = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.BarcodeDataParcel> (JNIEnv.CallObjectMethod (Handle, id_getBarcodeDataEx, null), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}
		}

		static Delegate cb_getMap;
#pragma warning disable 0169
		static Delegate GetGetMapHandler ()
		{
			if (cb_getMap == null)
				cb_getMap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMap);
			return cb_getMap;
		}

		static IntPtr n_GetMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Extbcr.Scannerserver.IAIDLService __this = global::Java.Lang.Object.GetObject<global::Com.Extbcr.Scannerserver.IAIDLService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed IDictionary into a java.util.Map reference that Java can own as
			// the return value.
			IntPtr __ret = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (__this.Map);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getMap;
		/// <summary>
		/// This is a non-generic IDictionary because the signature "()Ljava/util/Map;" carries no
		/// key or value types.
		/// </summary>
		public unsafe global::System.Collections.IDictionary Map {
			get {
				if (id_getMap == IntPtr.Zero)
					id_getMap = JNIEnv.GetMethodID (class_ref, "getMap", "()Ljava/util/Map;");
				// The Java Map comes back wrapped as an IDictionary. TransferLocalRef lets the
				// wrapper own the returned reference.
				global::System.Collections.IDictionary __ret = global::Android.Runtime.JavaDictionary.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getMap, null), JniHandleOwnership.TransferLocalRef);
				return __ret;
			}
		}
	}
}
