/*
 * Exposes a scanner SDK's Java types to C# through JNI. XmlProvider wraps a Java class whose
 * static methods are reached by name and signature through the shared _members table. Each call
 * turns managed arguments into JNI local references, invokes the Java method, turns the result
 * back into managed values, and releases the references it made. The interfaces declare listener
 * callbacks and service operations. Each member's Register attribute gives the Java name, the JNI
 * signature and a handler on the named invoker type, which the runtime uses to route calls between
 * Java and C#.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Android.Runtime;
using Java.Interop;
using Android.OS;

namespace Com.Extbcr.Scannersdk {

	// java.lang.Object
	[global::Android.Runtime.Register ("com/extbcr/scannersdk/XmlProvider", DoNotGenerateAcw=true)]
	public class XmlProvider : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class and method lookup for the Java class named here. Every member below
		/// reaches Java through it, so that string must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/extbcr/scannersdk/XmlProvider", typeof (XmlProvider));

		/// <summary>
		/// Gives the raw JNI handle of the Java class, for code that needs the class reference
		/// instead of an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the base Java.Lang.Object route instance calls through this class's peer table
		/// instead of a parent's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// With ThresholdType, the runtime uses this to tell whether a managed subclass is calling,
		/// so it can pick virtual or non-virtual Java dispatch.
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
		/// Used when a Java instance already exists and only needs a managed wrapper. The transfer
		/// value says whether the wrapper takes ownership of the passed reference.
		/// </summary>
		protected XmlProvider (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe XmlProvider () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the runtime already bound this wrapper to an existing Java
			// object, so creating another Java instance would orphan one of them.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The Java object is allocated first and its handle is attached before
			// FinishCreateInstance runs the Java no-argument constructor. The wrapper takes over
			// the local reference.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The Java method receives the dictionary as a java.util.Map and the path as a Java
		/// string. Its int result is passed back unchanged, and its meaning is defined on the Java
		/// side.
		/// </summary>
		[global::Android.Runtime.Register ("createXML", "(Ljava/util/Map;Ljava/lang/String;)I", "")]
		public static unsafe int CreateXML (global::System.Collections.Generic.IDictionary<string, string> map, string outPutFile)
		{
			IntPtr native_map = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (map);
			IntPtr native_outPutFile = JNIEnv.NewString (outPutFile);
			// Both local references are freed in finally, even when the Java call throws, so
			// repeated calls don't exhaust the JNI local reference table.
			try {
				// The argument slots must follow the order of the JNI signature: first the Map,
				// then the String.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_map);
				__args [1] = new JniArgumentValue (native_outPutFile);
				// The key joins the Java method name and its signature after a dot. It must match
				// the Register attribute above, or the method lookup fails.
				int __ret = _members.StaticMethods.InvokeInt32Method ("createXML.(Ljava/util/Map;Ljava/lang/String;)I", __args);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_map);
				JNIEnv.DeleteLocalRef (native_outPutFile);
			}
		}

		[global::Android.Runtime.Register ("getFileList", "()[Ljava/lang/String;", "")]
		public static unsafe string[] GetFileList ()
		{
			// Passes null for the arguments because the Java method takes none.
			JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("getFileList.()[Ljava/lang/String;", null);
			// Converts the returned Java String[] into a managed string[] and releases the local
			// reference it was given.
			return (string[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
		}

		[global::Android.Runtime.Register ("getFileName", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetFileName (int index)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The index goes to Java as a plain int, and this wrapper does no range check on it.
			__args [0] = new JniArgumentValue (index);
			JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("getFileName.(I)Ljava/lang/String;", __args);
			// Converts the returned Java string to a managed string and gives up the local
			// reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("parser", "(Ljava/lang/String;)Ljava/util/HashMap;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> Parser (string filename)
		{
			// Only the argument reference is deleted in finally. The result's reference is handed
			// to FromJniHandle instead.
			IntPtr native_filename = JNIEnv.NewString (filename);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filename);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("parser.(Ljava/lang/String;)Ljava/util/HashMap;", __args);
				// Returns the Java HashMap as a string-to-string dictionary. TransferLocalRef
				// passes ownership of the returned reference to the wrapper.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filename);
			}
		}

	}

	// com.extbcr.scannersdk.EventListener
	[global::Android.Runtime.Register ("com/extbcr/scannersdk/EventListener", "", "Com.Extbcr.Scannersdk.IEventListenerInvoker")]
	public interface IEventListener : IJavaObject {

		/// <summary>
		/// Java calls these methods to report scanner events. Each handler string names the invoker
		/// method that connects the Java callback to this interface.
		/// </summary>
		[global::Android.Runtime.Register ("onConnect", "()V", "GetOnConnectHandler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnConnect ();

		[global::Android.Runtime.Register ("onDisconnect", "()V", "GetOnDisconnectHandler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnDisconnect ();

		/// <summary>
		/// The signature ([BI)V means a byte array followed by an int. The meaning of the int is
		/// set by the Java caller.
		/// </summary>
		[global::Android.Runtime.Register ("onImgBuffer", "([BI)V", "GetOnImgBuffer_arrayBIHandler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnImgBuffer (byte[] p0, int p1);

		/// <summary>
		/// The barcode result arrives as a BarcodeData wrapper, not as raw fields.
		/// </summary>
		[global::Android.Runtime.Register ("onReadData", "(Lcom/extbcr/scannersdk/BarcodeData;)V", "GetOnReadData_Lcom_extbcr_scannersdk_BarcodeData_Handler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnReadData (global::Com.Extbcr.Scannersdk.BarcodeData p0);

		[global::Android.Runtime.Register ("onStart", "()V", "GetOnStartHandler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnStart ();

		[global::Android.Runtime.Register ("onStop", "()V", "GetOnStopHandler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnStop ();

		[global::Android.Runtime.Register ("onTimeout", "()V", "GetOnTimeoutHandler:Com.Extbcr.Scannersdk.IEventListenerInvoker, OpticonSDKBindings")]
		void OnTimeout ();
	}
}

namespace Com.Extbcr.Scannerserver {
	// com.extbcr.scannerserver.IAIDLeventCallback
	[global::Android.Runtime.Register ("com/extbcr/scannerserver/IAIDLeventCallback", "", "Com.Extbcr.Scannerserver.IAIDLeventCallbackInvoker")]
	public interface IAIDLeventCallback : global::Android.OS.IInterface {

		/// <summary>
		/// Because it extends IInterface, this callback can be passed to the service through
		/// RegisterClient.
		/// </summary>
		[global::Android.Runtime.Register ("onImgBuffer", "([BI)V", "GetOnImgBuffer_arrayBIHandler:Com.Extbcr.Scannerserver.IAIDLeventCallbackInvoker, OpticonSDKBindings")]
		void OnImgBuffer (byte[] p0, int p1);

		/// <summary>
		/// Unlike IEventListener.OnReadData, this version gets its data as a string, an int and a
		/// byte array, not as a BarcodeData object.
		/// </summary>
		[global::Android.Runtime.Register ("onReadData", "(Ljava/lang/String;I[B)V", "GetOnReadData_Ljava_lang_String_IarrayBHandler:Com.Extbcr.Scannerserver.IAIDLeventCallbackInvoker, OpticonSDKBindings")]
		void OnReadData (string p0, int p1, byte[] p2);

		[global::Android.Runtime.Register ("onStart", "()V", "GetOnStartHandler:Com.Extbcr.Scannerserver.IAIDLeventCallbackInvoker, OpticonSDKBindings")]
		void OnStart ();

		[global::Android.Runtime.Register ("onStop", "()V", "GetOnStopHandler:Com.Extbcr.Scannerserver.IAIDLeventCallbackInvoker, OpticonSDKBindings")]
		void OnStop ();

		[global::Android.Runtime.Register ("onTimeout", "()V", "GetOnTimeoutHandler:Com.Extbcr.Scannerserver.IAIDLeventCallbackInvoker, OpticonSDKBindings")]
		void OnTimeout ();
	}

	// com.extbcr.scannerserver.IAIDLService
	[global::Android.Runtime.Register ("com/extbcr/scannerserver/IAIDLService", "", "Com.Extbcr.Scannerserver.IAIDLServiceInvoker")]
	public interface IAIDLService : global::Android.OS.IInterface {

		/// <summary>
		/// Each method maps to the Java member with the same spelling shown in the Register
		/// attribute, so a rename on either side breaks the binding.
		/// </summary>
		[global::Android.Runtime.Register ("StartDecode", "()V", "GetStartDecodeHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void StartDecode ();

		[global::Android.Runtime.Register ("StartTriger", "()V", "GetStartTrigerHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void StartTriger ();

		[global::Android.Runtime.Register ("StopDecode", "()V", "GetStopDecodeHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void StopDecode ();

		[global::Android.Runtime.Register ("StopTriger", "()V", "GetStopTrigerHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void StopTriger ();

		[global::Android.Runtime.Register ("force_original", "(Z)V", "GetForce_original_ZHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void Force_original (bool p0);

		/// <summary>
		/// Property keys and values are plain ints whose meanings are defined by the Java service.
		/// </summary>
		[global::Android.Runtime.Register ("getproperty_directly", "(I)I", "GetGetproperty_directly_IHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		int Getproperty_directly (int p0);

		/// <summary>
		/// RegisterClient and UnregisterClient take the same callback type, so the callback passed
		/// to register one client is the one to pass when unregistering it.
		/// </summary>
		[global::Android.Runtime.Register ("registerClient", "(Lcom/extbcr/scannerserver/IAIDLeventCallback;)V", "GetRegisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_Handler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void RegisterClient (global::Com.Extbcr.Scannerserver.IAIDLeventCallback p0);

		[global::Android.Runtime.Register ("setproperty", "(II)V", "GetSetproperty_IIHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void Setproperty (int p0, int p1);

		/// <summary>
		/// The string variant of Setproperty, keyed by the same kind of int identifier.
		/// </summary>
		[global::Android.Runtime.Register ("setpropertyStr", "(ILjava/lang/String;)V", "GetSetpropertyStr_ILjava_lang_String_Handler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void SetpropertyStr (int p0, string p1);

		[global::Android.Runtime.Register ("setproperty_directly", "(II)V", "GetSetproperty_directly_IIHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void Setproperty_directly (int p0, int p1);

		/// <summary>
		/// Takes four ints and returns an int, with no managed validation of the values.
		/// </summary>
		[global::Android.Runtime.Register ("takeSnapshot", "(IIII)I", "GetTakeSnapshot_IIIIHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		int TakeSnapshot (int p0, int p1, int p2, int p3);

		[global::Android.Runtime.Register ("unregisterClient", "(Lcom/extbcr/scannerserver/IAIDLeventCallback;)V", "GetUnregisterClient_Lcom_extbcr_scannerserver_IAIDLeventCallback_Handler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void UnregisterClient (global::Com.Extbcr.Scannerserver.IAIDLeventCallback p0);

		[global::Android.Runtime.Register ("Deinit", "()V", "GetDeinitHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void Deinit ();

		[global::Android.Runtime.Register ("Init", "()V", "GetInitHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
		void Init ();

		/// <summary>
		/// A read-only property mapped to the Java getter getBarcodeDataEx.
		/// </summary>
		global::Com.Extbcr.Scannerserver.BarcodeDataParcel BarcodeDataEx {
			[global::Android.Runtime.Register ("getBarcodeDataEx", "()Lcom/extbcr/scannerserver/BarcodeDataParcel;", "GetGetBarcodeDataExHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
			get;
		}

		/// <summary>
		/// Typed as a non-generic IDictionary because the Java getter returns a raw java.util.Map
		/// with no type arguments.
		/// </summary>
		global::System.Collections.IDictionary Map {
			[global::Android.Runtime.Register ("getMap", "()Ljava/util/Map;", "GetGetMapHandler:Com.Extbcr.Scannerserver.IAIDLServiceInvoker, OpticonSDKBindings")]
			get;
		}
	}
}
