using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// com.devexpress.dxgrid.models.AppearanceBase: the text, colours, paddings and borders of a grid part.
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/AppearanceBase", DoNotGenerateAcw=true)]
	public class AppearanceBase : global::Java.Lang.Object {
		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name. Every member lookup below resolves
		/// against that class, so the string must match the Java package path exactly or the first
		/// use fails at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/dxgrid/models/AppearanceBase", typeof (AppearanceBase));

		/// <summary>
		/// JNI handle of the Java class, for code in this assembly that calls JNI directly.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper stands for, so it can tell a managed subclass from this type itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime uses it when a Java reference comes
		/// back, and transfer says whether this wrapper takes over releasing that reference.
		/// </summary>
		protected AppearanceBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe AppearanceBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Java constructor signature: no arguments, void result.
			const string __id = "()V";

			// A handle is already set when the runtime built this object for an existing Java
			// instance, and then no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a managed subclass get an instance of its own Java
			// class instead of this base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle is set before the Java constructor runs, so calls back into managed code
			// from that constructor already find this peer. The local reference is taken over
			// here.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the instance created above.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		public unsafe int BackgroundColor {
			[Register ("getBackgroundColor", "()I", "")]
			get {
				// Ids are "name.signature", and a wrong name or signature only shows when the
				// member is first used. A nonvirtual call runs this class's Java method, not an
				// override in a Java subclass.
				const string __id = "getBackgroundColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setBackgroundColor", "(I)V", "")]
			set {
				const string __id = "setBackgroundColor.(I)V";
				// One argument slot on the stack. It lives until the setter returns, which covers
				// the call because the call returns only after Java does.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int reaches Java unchanged over its full 32-bit range; no range check is
				// made here.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int BorderColor {
			[Register ("getBorderColor", "()I", "")]
			get {
				const string __id = "getBorderColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setBorderColor", "(I)V", "")]
			set {
				const string __id = "setBorderColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int BottomBorderColor {
			[Register ("getBottomBorderColor", "()I", "")]
			get {
				const string __id = "getBottomBorderColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setBottomBorderColor", "(I)V", "")]
			set {
				const string __id = "setBottomBorderColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int ErrorMinBottomOffset {
			[Register ("getErrorMinBottomOffset", "()I", "")]
			get {
				const string __id = "getErrorMinBottomOffset.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setErrorMinBottomOffset", "(I)V", "")]
			set {
				const string __id = "setErrorMinBottomOffset.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int ErrorTextColor {
			[Register ("getErrorTextColor", "()I", "")]
			get {
				const string __id = "getErrorTextColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setErrorTextColor", "(I)V", "")]
			set {
				const string __id = "setErrorTextColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int ErrorTextSize {
			[Register ("getErrorTextSize", "()I", "")]
			get {
				const string __id = "getErrorTextSize.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setErrorTextSize", "(I)V", "")]
			set {
				const string __id = "setErrorTextSize.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int ErrorTopOffset {
			[Register ("getErrorTopOffset", "()I", "")]
			get {
				const string __id = "getErrorTopOffset.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setErrorTopOffset", "(I)V", "")]
			set {
				const string __id = "setErrorTopOffset.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::Android.Graphics.Typeface ErrorTypeface {
			[Register ("getErrorTypeface", "()Landroid/graphics/Typeface;", "")]
			get {
				const string __id = "getErrorTypeface.()Landroid/graphics/Typeface;";
				// A null Java result gives a null Typeface. The local reference from the call is
				// handed to the wrapper, which releases it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setErrorTypeface", "(Landroid/graphics/Typeface;)V", "")]
			set {
				const string __id = "setErrorTypeface.(Landroid/graphics/Typeface;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value is sent as a Java null reference.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int HorizontalLineThickness {
			[Register ("getHorizontalLineThickness", "()I", "")]
			get {
				const string __id = "getHorizontalLineThickness.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setHorizontalLineThickness", "(I)V", "")]
			set {
				const string __id = "setHorizontalLineThickness.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::Android.Graphics.Rect Padding {
			[Register ("getPadding", "()Landroid/graphics/Rect;", "")]
			get {
				const string __id = "getPadding.()Landroid/graphics/Rect;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPadding", "(Landroid/graphics/Rect;)V", "")]
			set {
				const string __id = "setPadding.(Landroid/graphics/Rect;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int TextColor {
			[Register ("getTextColor", "()I", "")]
			get {
				const string __id = "getTextColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setTextColor", "(I)V", "")]
			set {
				const string __id = "setTextColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe bool TextIsStrikethrough {
			[Register ("getTextIsStrikethrough", "()Z", "")]
			get {
				const string __id = "getTextIsStrikethrough.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setTextIsStrikethrough", "(Z)V", "")]
			set {
				const string __id = "setTextIsStrikethrough.(Z)V";
				// The bool is sent as a JNI boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe bool TextIsUnderlined {
			[Register ("getTextIsUnderlined", "()Z", "")]
			get {
				const string __id = "getTextIsUnderlined.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setTextIsUnderlined", "(Z)V", "")]
			set {
				const string __id = "setTextIsUnderlined.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int TextSize {
			[Register ("getTextSize", "()I", "")]
			get {
				const string __id = "getTextSize.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setTextSize", "(I)V", "")]
			set {
				const string __id = "setTextSize.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe global::Android.Graphics.Typeface Typeface {
			[Register ("getTypeface", "()Landroid/graphics/Typeface;", "")]
			get {
				const string __id = "getTypeface.()Landroid/graphics/Typeface;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTypeface", "(Landroid/graphics/Typeface;)V", "")]
			set {
				const string __id = "setTypeface.(Landroid/graphics/Typeface;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}
	}
}
