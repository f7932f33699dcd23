/*
 * Exposes the Java enum LineBreakMode to managed code. Each of its six constants is a static
 * property that reads the matching Java static field through JNI on every access and wraps the
 * result as a managed peer. ValueOf and Values call the enum's static Java methods of the same
 * names. Instances are created only by the runtime, when it wraps an existing Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/LineBreakMode", DoNotGenerateAcw=true)]
	public sealed class LineBreakMode : global::Java.Lang.Enum {


		/// <summary>
		/// Peer metadata for the Java enum class; every field read and static method call below
		/// goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxgrid/models/LineBreakMode", typeof (LineBreakMode));

		/// <summary>
		/// Hides the base class_ref so that code in this assembly gets the enum's own class handle.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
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
		/// Returns the enum class itself; since the class is sealed, no subclass can change it.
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
		/// Internal, so managed code cannot construct new constants; the runtime uses it to wrap a
		/// Java enum object it already holds.
		/// </summary>
		internal LineBreakMode (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/field[@name='CharacterWrap']"
		[Register ("CharacterWrap")]
		public static global::DevExpress.XamarinAndroid.Grid.LineBreakMode CharacterWrap {
			get {
				// Each access reads the Java static field again; TransferLocalRef passes ownership
				// of the returned local reference to GetObject, which binds it to the managed peer
				// it returns.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (_members.StaticFields.GetObjectValue ("CharacterWrap.Lcom/devexpress/dxgrid/models/LineBreakMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/field[@name='HeadTruncation']"
		[Register ("HeadTruncation")]
		public static global::DevExpress.XamarinAndroid.Grid.LineBreakMode HeadTruncation {
			get {
				// Same field read as CharacterWrap, keyed by the field name and its type
				// signature; both must match the Java class exactly or the lookup fails.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (_members.StaticFields.GetObjectValue ("HeadTruncation.Lcom/devexpress/dxgrid/models/LineBreakMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/field[@name='MiddleTruncation']"
		[Register ("MiddleTruncation")]
		public static global::DevExpress.XamarinAndroid.Grid.LineBreakMode MiddleTruncation {
			get {
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (_members.StaticFields.GetObjectValue ("MiddleTruncation.Lcom/devexpress/dxgrid/models/LineBreakMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/field[@name='NoWrap']"
		[Register ("NoWrap")]
		public static global::DevExpress.XamarinAndroid.Grid.LineBreakMode NoWrap {
			get {
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (_members.StaticFields.GetObjectValue ("NoWrap.Lcom/devexpress/dxgrid/models/LineBreakMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/field[@name='TailTruncation']"
		[Register ("TailTruncation")]
		public static global::DevExpress.XamarinAndroid.Grid.LineBreakMode TailTruncation {
			get {
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (_members.StaticFields.GetObjectValue ("TailTruncation.Lcom/devexpress/dxgrid/models/LineBreakMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/field[@name='WordWrap']"
		[Register ("WordWrap")]
		public static global::DevExpress.XamarinAndroid.Grid.LineBreakMode WordWrap {
			get {
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (_members.StaticFields.GetObjectValue ("WordWrap.Lcom/devexpress/dxgrid/models/LineBreakMode;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/devexpress/dxgrid/models/LineBreakMode;", "")]
		public static unsafe global::DevExpress.XamarinAndroid.Grid.LineBreakMode ValueOf (string name)
		{
			// The name becomes a temporary Java string, and the finally block frees it even if the
			// Java call throws.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
				// Calls Java's static valueOf; a name that matches no constant makes the Java side
				// throw rather than return null.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/devexpress/dxgrid/models/LineBreakMode;", __args);
				// The returned local reference is handed to the managed wrapper, which takes over
				// releasing it.
				return global::Java.Lang.Object.GetObject<global::DevExpress.XamarinAndroid.Grid.LineBreakMode> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='LineBreakMode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/devexpress/dxgrid/models/LineBreakMode;", "")]
		public static unsafe global::DevExpress.XamarinAndroid.Grid.LineBreakMode[] Values ()
		{
			// Invokes Java's values() and copies the returned Java array into a new managed array
			// on each call, so changing the result does not affect later calls.
			return (global::DevExpress.XamarinAndroid.Grid.LineBreakMode[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/devexpress/dxgrid/models/LineBreakMode;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::DevExpress.XamarinAndroid.Grid.LineBreakMode));
		}

	}
}
