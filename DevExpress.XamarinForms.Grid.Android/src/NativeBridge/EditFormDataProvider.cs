/*
 * Serves field values for the native edit form from an EditRowViewModel instead of the grid. Row
 * and visible index arguments are ignored, and edits go to the view model. The grid data provider
 * is used only to look up column types when native values are converted back.
 */
using System;
using Android.Content;
using DevExpress.XamarinForms.DataGrid.Android.NativeBridge;
using DevExpress.XamarinAndroid.Grid;
using IDataProvider = DevExpress.XamarinAndroid.Grid.IDataProvider;
using DevExpress.XamarinForms.DataGrid.Internal;

namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class EditFormDataProvider : Java.Lang.Object, IDataProvider {
		EditRowViewModel viewModel;
		private readonly IGridDataProvider dataProvider;
		private readonly Context context;

		public EditFormDataProvider(Context context, EditRowViewModel viewModel, IGridDataProvider dataProvider) {
			this.viewModel = viewModel;
			this.context = context;
			this.dataProvider = dataProvider;
		}

		public string SetCellValue(string fieldName, int rowIndex, Java.Lang.Object value) {
			return viewModel.SetValue(fieldName, ValueConverter.ConvertFromNative(value, dataProvider.GetColumnType(fieldName)));
		}
		public Java.Lang.Object GetValue(string fieldName, int rowIndex) {
			// The value comes from the view model's current edit state, not from the stored row.
			var value = viewModel.Values[fieldName];
			return ValueConverter.ConvertToNative(value, context);
		}
		public string GetDisplayText(Java.Lang.Object value, string fieldName, int rowIndex) {
			return viewModel.GetDisplayText(ValueConverter.ConvertFromNative(value, dataProvider.GetColumnType(fieldName)), fieldName);
		}
		public string GetDisplayText(string fieldName, int visibleIndex) {
			return viewModel.GetDisplayText(viewModel.Values[fieldName], fieldName);
		}
		public string GetCellErrorText(string fieldName, int visibleIndex) {
			return viewModel.GetError(fieldName);
		}
		/// <summary>
		/// Row count, grouping and summaries have no meaning for one edited row, so each throws
		/// NotSupportedException and callers can use only the per-field members.
		/// </summary>
		public int RowCount {
			get {
				throw new NotSupportedException();
			}
		}

		public GroupInfo GetGroupInfo(int rowIndex) {
			throw new NotSupportedException();
		}
		public string GetTotalSummary(int columnVisibleIndex) {
			throw new NotSupportedException();
		}
		public bool IsGroupRow(int rowIndex) {
			throw new NotSupportedException();
		}
	}
}
