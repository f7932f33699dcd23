using Android.Runtime;
using Java.Interop;

namespace DevExpress.XamarinAndroid.Grid {

	// The selection and check box colours of com.devexpress.dxgrid.models.CellAppearance.
	public partial class CellAppearance {

		/// <summary>
		/// These ids resolve against the Java class bound by CellAppearance's own _members, so each
		/// name and signature must exist on that class.
		/// </summary>
		public unsafe int CheckboxActiveBackgroundColor {
			[Register ("getCheckboxActiveBackgroundColor", "()I", "")]
			get {
				const string __id = "getCheckboxActiveBackgroundColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setCheckboxActiveBackgroundColor", "(I)V", "")]
			set {
				// As in the other setters, the int reaches Java unchanged and no range check is
				// made here.
				const string __id = "setCheckboxActiveBackgroundColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// The getter returns whatever int the Java side holds, with no conversion.
		/// </summary>
		public unsafe int SelectionColor {
			[Register ("getSelectionColor", "()I", "")]
			get {
				const string __id = "getSelectionColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setSelectionColor", "(I)V", "")]
			set {
				const string __id = "setSelectionColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe int SelectionTextColor {
			[Register ("getSelectionTextColor", "()I", "")]
			get {
				const string __id = "getSelectionTextColor.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setSelectionTextColor", "(I)V", "")]
			set {
				const string __id = "setSelectionTextColor.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}
	}
}
