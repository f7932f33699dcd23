/*
 * Lets the native picker editor list a picker column's values and map between a row's cell value
 * and a picker position. Items are read from ActualValues on each call, so every count and lookup
 * enumerates the sequence again.
 */
using System.Linq;
using Android.Content;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Internal;
using IPickerDataProvider = DevExpress.XamarinAndroid.Grid.IPickerDataProvider;

namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class PickerDataProvider : Java.Lang.Object, IPickerDataProvider {
		readonly PickerColumn pickerColumn;
		readonly ICellDataProvider dataProvider;

		public PickerDataProvider(Context context, PickerColumn pickerColumn, ICellDataProvider dataProvider) {
			this.pickerColumn = pickerColumn;
			this.dataProvider = dataProvider;
		}
		public int ItemCount => pickerColumn.ActualValues.Cast<object>().Count();

		public int GetItemIndex(int rowIndex) {
			var value = dataProvider.GetValue(pickerColumn.FieldName, rowIndex);
			return GetRowIndex(value);
		}
		/// <summary>
		/// Linear search comparing each item's actual value by Equals; -1 means the cell value is
		/// not in the list.
		/// </summary>
		public int GetRowIndex(object value) {
			for (int i = 0, count = ItemCount; i < count; i++) {
				if (GetValue(i).Equals(value))
					return i;
			}
			return -1;
		}
		object GetValue(int index) {
			var value = pickerColumn.ActualValues.Cast<object>().ElementAt(index);
			return pickerColumn.GetActualValue(value);
		}
		public string GetText(int index) {
			var value = GetValue(index);
			return pickerColumn.GetActualDisplayText(value);
		}

		/// <summary>
		/// The chosen item is converted to its actual value before being written to the row.
		/// </summary>
		public string SetItemIndex(int rowIndex, int index) {
			return dataProvider.SetValue(pickerColumn.FieldName, rowIndex, GetValue(index));
		}
	}
}
