/*
 * Adapts the shared grid data source to the native grid's data interface. Values read for the
 * native side go through ValueConverter.ConvertToNative. Writes and display-text requests first
 * convert the native value back to the column's .NET type.
 */
using System;
using Android.Content;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using IDataProvider = DevExpress.XamarinAndroid.Grid.IDataProvider;
using Java.Lang;

namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class DataProvider : Java.Lang.Object, IDataProvider {
		readonly Context context;
		readonly IGridDataProvider dataProvider;

		public DataProvider(Context context, IGridDataProvider dataProvider) {
			this.context = context;
			this.dataProvider = dataProvider;
		}

		/// <summary>
		/// The native grid is given the visible row count only.
		/// </summary>
		public int RowCount => dataProvider.VisibleRowCount;

		public Java.Lang.Object GetValue(string fieldName, int rowIndex) {
			object value = dataProvider.GetCellValue(fieldName, rowIndex);
			return ValueConverter.ConvertToNative(value, context);
		}

		public string GetDisplayText(string fieldName, int visibleIndex) {
			return dataProvider.GetCellDisplayText(fieldName, visibleIndex);
		}

		public string GetDisplayText(Java.Lang.Object value, string fieldName, int rowIndex) {
			return dataProvider.GetDisplayText(ValueConverter.ConvertFromNative(value, dataProvider.GetColumnType(fieldName)), fieldName, rowIndex);
		}

		public GroupInfo GetGroupInfo(int rowIndex) {
			// A null result marks a data row; only group rows produce a GroupInfo with text,
			// summary and collapsed state.
			GroupRowData groupRowData = dataProvider.GetGroupRowData(rowIndex, null);
			if(groupRowData == null)
				return null;
			return new GroupInfo(groupRowData?.GroupText, groupRowData.Summary, groupRowData.IsCollapsed);
		}
		/// <summary>
		/// Several total summaries of one column are joined by newlines, so ["Sum=10", "Max=4"]
		/// gives "Sum=10\nMax=4"; a null or empty array gives null.
		/// </summary>
		public string GetTotalSummary(int columnVisibleIndex) {
			string[] totalSummary = dataProvider.GetTotalSummary(columnVisibleIndex);
			if (totalSummary == null || totalSummary.Length == 0)
				return null;
			string result = totalSummary[0];
			for (int i = 1; i < totalSummary.Length; i++) {
				result += string.Format("\n{0}", totalSummary[i]);
			}

			return result;
		}

		public bool IsGroupRow(int rowIndex) {
			return dataProvider.IsGroupRow(rowIndex);
		}
		/// <summary>
		/// The value is stored in the column's .NET type, and the string returned by the grid's
		/// SetCellValue is passed back unchanged.
		/// </summary>
		public string SetCellValue(string fieldName, int rowIndex, Java.Lang.Object value) {
			return dataProvider.SetCellValue(fieldName, rowIndex, ValueConverter.ConvertFromNative(value, dataProvider.GetColumnType(fieldName)));
		}

		public string GetCellErrorText(string fieldName, int visibleIndex) {
			return dataProvider.GetCellErrorText(fieldName, visibleIndex);
		}
	}
}
