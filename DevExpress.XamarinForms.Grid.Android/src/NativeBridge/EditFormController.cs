/*
 * Forwards edit-form commit and validation requests from the shared grid logic to the native edit
 * form view.
 */
using Com.Devexpress.Dxgrid.Editform;
using DevExpress.XamarinForms.DataGrid.Internal;

namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class EditFormController : IEditFormController {
		readonly GridEditFormView editFormView;

		public EditFormController(GridEditFormView editFormView) {
			this.editFormView = editFormView;
		}

		void IEditFormController.Commit() => editFormView.Commit();
		void IEditFormController.UpdateValidation() => editFormView.UpdateValidation();
	}
}
