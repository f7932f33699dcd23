/*
 * Receives user actions from the native grid and forwards them to the Forms DataGridView. These
 * actions are taps, drags, pull-to-refresh, load-more, editor closing and selection changes.
 * Native element kinds are mapped to Forms ones. A custom cell style raised by the Forms grid is
 * turned into a native appearance, with the font size converted to pixels.
 */
using System;
using Android.Content;
using Android.Views;
using DevExpress.Utils;
using DevExpress.XamarinAndroid.Grid;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Task = System.Threading.Tasks.Task;
using IGridAction = DevExpress.XamarinAndroid.Grid.IGridAction;

namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class GridAction : Java.Lang.Object, IGridAction, IDisposable {
		Context context;
		/// <summary>
		/// Header, row and group row map one-to-one; any other native element falls through to the
		/// total summary panel.
		/// </summary>
		static DataGridElement ToForms(GridElement gridElement) {
			if (gridElement == GridElement.ColumnHeader) return DataGridElement.ColumnHeader;
			if (gridElement == GridElement.Row) return DataGridElement.Row;
			if (gridElement == GridElement.GroupRow) return DataGridElement.GroupRow;
			return DataGridElement.TotalSummaryPanel;
		}

		DataGridView GridControl { get; }

		/// <summary>
		/// Only the grid is null-checked; the context is needed later to convert font sizes to
		/// pixels.
		/// </summary>
		public GridAction(DataGridView gridControl, Context context) {
			Guard.ArgumentNotNull(gridControl, nameof(gridControl));
			GridControl = gridControl;
			this.context = context;
		}

		public void PullTeRefresh() {
			GridControl.StartPullToRefresh();
		}

		public void LoadMore() {
			GridControl.StartLoadMore();
		}

		public void CellTap(GridElement gridElement, int rowVisibleIndex, int columnIndex) {
			GridControl.ElementTap(rowVisibleIndex, columnIndex, ToForms(gridElement));
		}
		public void CellTapConfirmed(DevExpress.XamarinAndroid.Grid.GridElement gridElement, int rowVisibleIndex, int columnIndex) {
			GridControl.ElementTapConfirmed(rowVisibleIndex, columnIndex, ToForms(gridElement));
		}
		public void CellDoubleTap(GridElement gridElement, int rowVisibleIndex, int columnIndex) {
			GridControl.ElementDoubleTap(rowVisibleIndex, columnIndex, ToForms(gridElement));
		}
		public void CellLongPress(GridElement gridElement, int rowVisibleIndex, int columnIndex) {
			GridControl.ElementLongPress(rowVisibleIndex, columnIndex, ToForms(gridElement));
		}
		public bool CanLoadMore() {
			return GridControl.CanLoadMoreExecute();
		}
		public bool CanPullToRefresh() {
			return GridControl.CanPullToRefreshExecute();
		}

		public bool CloseEditor(bool applyChanges) {
			return GridControl.CloseEditor(applyChanges);
		}

		public bool CanDragRow(int index) {
			return GridControl.CanDragRow(index);
		}

		public bool CanDropRow(int sourceIndex, int targetIndex) {
			return GridControl.CanDropRow(sourceIndex, targetIndex);
		}

		public void DropRow(int sourceIndex, int targetIndex) {
			GridControl.Drop(sourceIndex, targetIndex);
		}

		/// <summary>
		/// A null event result means no custom style, and the native grid receives null.
		/// </summary>
		public DevExpress.XamarinAndroid.Grid.AppearanceBase RequestCustomCellViewInfo(int rowIndex, int cellIndex) {
			CustomCellStyleEventArgs e = this.GridControl.RaiseCustomCellStyle(rowIndex, cellIndex);
			if (e == null)
				return null;
			DevExpress.XamarinAndroid.Grid.AppearanceBase result = new DevExpress.XamarinAndroid.Grid.AppearanceBase();
			var font = Font.OfSize(e.FontFamily, e.FontSize).WithAttributes(e.FontAttributes);
			var typeFace = font.ToTypeface();
			result.Typeface = typeFace;
			// The Forms font size becomes a pixel size, truncated to int.
			result.TextSize = (int)context.ToPixels(e.FontSize);
			result.TextColor = e.FontColor.ToNative();
			result.BackgroundColor = e.BackgroundColor.ToNative();
			// Underline and strikethrough are separate flags, so both can be set at once.
			result.TextIsUnderlined = e.TextDecorations.HasFlag(TextDecorations.Underline);
			result.TextIsStrikethrough = e.TextDecorations.HasFlag(TextDecorations.Strikethrough);
			return result;
		}

		/// <summary>
		/// Only template-rendered cells change: a cell that is not a RendererContainer, or whose
		/// binding context is not CellData, is left alone.
		/// </summary>
		public void SelectionChanged(global::Android.Views.View cellView, int rowVisibleIndex, int columnIndex) {
			RendererContainer cell = cellView as RendererContainer;
			if (cell != null) {
				VisualElement v = cell.Renderer.Element;
				CellData data = ((BindableObject)v).BindingContext as CellData;
				if (data != null) {
					// The visible index is converted to a row handle because selection is compared
					// by handle.
					int rowHandle = GridControl.GetRowHandleByVisibleIndex(rowVisibleIndex);
					data.IsSelected = GridControl.SelectedRowHandle == rowHandle;
				}
			}
		}

	}
}
