/*
 * Managed wrapper for the Java NumberColumnModel, a subclass of TextColumnModel. Four public
 * constructors each build a new Java instance; all take a field name and caption, and longer
 * overloads add width, sort order, fixed style and line-break mode in that fixed order. Each one
 * passes IntPtr.Zero to the base constructor so no Java object is made there, creates it itself
 * through StartCreateInstance, SetHandle and FinishCreateInstance in that order, and frees its
 * temporary Java strings in a finally block. The protected constructor instead wraps a Java object
 * that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='NumberColumnModel']"
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/NumberColumnModel", DoNotGenerateAcw=true)]
	public class NumberColumnModel : global::DevExpress.XamarinAndroid.Grid.TextColumnModel {


		/// <summary>
		/// Peer metadata for the Java NumberColumnModel class; constructor lookups and instance
		/// creation go through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxgrid/models/NumberColumnModel", typeof (NumberColumnModel));

		/// <summary>
		/// Hides TextColumnModel's class_ref so that code in this assembly resolves this class
		/// rather than the base one.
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
		/// Returns this class's handle rather than the base class's.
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
		/// Wraps an existing Java object; transfer states whether this wrapper takes ownership of
		/// the JNI reference.
		/// </summary>
		protected NumberColumnModel (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='NumberColumnModel']/constructor[@name='NumberColumnModel' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe NumberColumnModel (string fieldName, string caption)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor taking two strings and returning void; it
			// selects which Java overload is run and must match it exactly.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;)V";

			// If a handle is already bound, a Java object exists for this peer, so no second Java
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become local Java references that must be freed whatever the outcome,
			// which is what the try/finally does.
			IntPtr native_fieldName = global::Android.Runtime.JNIEnv.NewString (fieldName);
			IntPtr native_caption = global::Android.Runtime.JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// Uses the runtime type of this, not NumberColumnModel, so a managed subclass gets
				// a Java object of its matching Java type; the result is a local reference.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// SetHandle binds the new Java object to this instance and takes ownership of the
				// local reference before FinishCreateInstance runs, so the Java constructor can
				// already reach the managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and arguments given to
				// StartCreateInstance; the two calls must agree.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the string references made here are freed; handles of object arguments stay
				// owned by their own wrappers.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fieldName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='NumberColumnModel']/constructor[@name='NumberColumnModel' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.devexpress.dxgrid.models.GridLength']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V", "")]
		public unsafe NumberColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the three-argument Java constructor; for example new
			// NumberColumnModel("Price", "Price", width) runs this overload.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;)V";

			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = global::Android.Runtime.JNIEnv.NewString (fieldName);
			IntPtr native_caption = global::Android.Runtime.JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				// A null width is passed as IntPtr.Zero, which the Java constructor receives as
				// null.
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fieldName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='NumberColumnModel']/constructor[@name='NumberColumnModel' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.devexpress.dxgrid.models.GridLength'] and parameter[4][@type='com.devexpress.dxgrid.models.ColumnSortOrder']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V", "")]
		public unsafe NumberColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the four-argument Java constructor, which adds a ColumnSortOrder after
			// the width.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;)V";

			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = global::Android.Runtime.JNIEnv.NewString (fieldName);
			IntPtr native_caption = global::Android.Runtime.JNIEnv.NewString (caption);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				// As with the width, a null sort order reaches Java as null.
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fieldName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_caption);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.dxgrid.models']/class[@name='NumberColumnModel']/constructor[@name='NumberColumnModel' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.devexpress.dxgrid.models.GridLength'] and parameter[4][@type='com.devexpress.dxgrid.models.ColumnSortOrder'] and parameter[5][@type='com.devexpress.dxgrid.models.FixedStyle'] and parameter[6][@type='com.devexpress.dxgrid.models.LineBreakMode']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V", "")]
		public unsafe NumberColumnModel (string fieldName, string caption, global::DevExpress.XamarinAndroid.Grid.GridLength gridColumnWidth, global::DevExpress.XamarinAndroid.Grid.ColumnSortOrder sortOrder, global::DevExpress.XamarinAndroid.Grid.FixedStyle fixedStyle, global::DevExpress.XamarinAndroid.Grid.LineBreakMode lineBreakMode)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature of the six-argument Java constructor; there is no five-argument overload,
			// so fixedStyle cannot be given without also giving lineBreakMode.
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Lcom/devexpress/dxgrid/models/GridLength;Lcom/devexpress/dxgrid/models/ColumnSortOrder;Lcom/devexpress/dxgrid/models/FixedStyle;Lcom/devexpress/dxgrid/models/LineBreakMode;)V";

			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_fieldName = global::Android.Runtime.JNIEnv.NewString (fieldName);
			IntPtr native_caption = global::Android.Runtime.JNIEnv.NewString (caption);
			try {
				// Array slots follow the Java parameter order; swapping two object arguments would
				// pass a Java object of the wrong type in that slot.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_fieldName);
				__args [1] = new JniArgumentValue (native_caption);
				__args [2] = new JniArgumentValue ((gridColumnWidth == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gridColumnWidth).Handle);
				__args [3] = new JniArgumentValue ((sortOrder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sortOrder).Handle);
				__args [4] = new JniArgumentValue ((fixedStyle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fixedStyle).Handle);
				// lineBreakMode is usually one of the LineBreakMode constants, and its handle is
				// passed through unchanged; null becomes Java null.
				__args [5] = new JniArgumentValue ((lineBreakMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lineBreakMode).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the two string references even if the Java constructor throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fieldName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_caption);
			}
		}

	}
}
