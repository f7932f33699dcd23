/*
 * Implements the shared grid view interface on the native Android grid control. Row settings,
 * style and appearance changes all go through Rebuild. Rebuild installs a freshly built model with
 * a new GridAction bound to the Forms grid, then refreshes rows. Header updates install a model
 * without refreshing rows, and column layout passes a new model only to the layout update. Other
 * members forward flags or indexes straight to the native control.
 */
using System;
using Java.Lang;
using DevExpress.Utils;
using DevExpress.XamarinForms.DataGrid.Android.Internal;
using DevExpress.XamarinForms.DataGrid.Internal;
using Xamarin.Forms;
using IGridView = DevExpress.XamarinForms.DataGrid.Internal.IGridView;
using GridControl = DevExpress.XamarinAndroid.Grid.GridControl;
namespace DevExpress.XamarinForms.DataGrid.Android.NativeBridge {
	public class GridViewController : IGridView, IDisposable {
		readonly GridControl gridControl;
		public GridViewController(GridControl gridControl) {
			// Every member calls into the native control, so it is required here.
			Guard.ArgumentNotNull(gridControl, nameof(gridControl));
			this.gridControl = gridControl;
		}
		void IGridView.UpdateHeaders(DataGridView grid) {
			gridControl.SetGridControlModel(ModelFactory.GetModel(grid, gridControl, gridControl.Context),
				new GridAction(grid, gridControl.Context));
		}
		/// <summary>
		/// The completion delegate is wrapped in a Java Runnable so the native control can run it.
		/// </summary>
		public void MoveRow(int fromIndex, int toIndex, Action completion) {
			gridControl.NotifyItemMoved(fromIndex, toIndex, new Runnable(completion));
		}
		void IGridView.UpdateHeaderSettings(DataGridView grid) {
			gridControl.SetGridControlModel(ModelFactory.GetModel(grid, gridControl, gridControl.Context), new GridAction(grid, gridControl.Context));
		}
		void IGridView.UpdateTotalSummaries() {
			gridControl.UpdateTotalSummary();
		}
		void IGridView.UpdateTotalSummaryPanel(DataGridView grid) {
			gridControl.PopulateTotalSummary();
		}
		void IGridView.UpdateRowSettings(DataGridView grid) {
			((IGridView)this).Rebuild(grid);
		}
		void IGridView.UpdateRows() {
			this.UpdateRowsCore();
		}
		public void UpdateGridStyle(DataGridView grid) {
			((IGridView)this).Rebuild(grid);
		}
		void IGridView.ScrollToRow(int index) {
			gridControl.ScrollToRow(index);
		}
		void IGridView.Rebuild(DataGridView grid) {
			// The new model is installed before rows are refreshed, so the refresh uses it.
			gridControl.SetGridControlModel(ModelFactory.GetModel(grid, gridControl, gridControl.Context), new GridAction(grid, gridControl.Context));
			this.UpdateRowsCore();
		}
		void IGridView.UpdatePullToRefresh(bool isActive) {
			gridControl.SetPullToRefreshEnabled(isActive);
		}
		void IGridView.UpdateLoadMore(bool isActive) {
			gridControl.SetLoadMoreEnabled(isActive);
		}
		void IGridView.UpdateShouldRequestCustomCellStyle(bool should) {
			gridControl.SetUpdateShouldRequestCustomCellStyle(should);
		}
		void IGridView.EndRefreshing() {
			gridControl.SetRefreshing(false);
		}
		void IGridView.UpdateAppearance(DataGridView grid) {
			((IGridView)this).Rebuild(grid);
		}
		/// <summary>
		/// Only the row and column indexes reach the native control; the view model argument is not
		/// passed on.
		/// </summary>
		bool IGridView.OpenInplaceEditor(EditRowViewModel viewModel, int rowVisibleIndex, int columnIndex) {
			return gridControl.OpenInplaceEditor(rowVisibleIndex, columnIndex);
		}
		bool IGridView.CloseInplaceEditor(bool applyChanges) {
			return gridControl.CloseInplaceEditor(applyChanges);
		}
		void IGridView.SetFocusedRowIndex(int visibleIndex) {
			gridControl.FocusedRowIndex = visibleIndex;
		}
		void IGridView.UpdateSwipeItemsAppearance(DataGridView grid) {
			// Swipe button models are rebuilt from the grid's current swipe items on each call.
			var items = SwipeHelper.CreateSwipeButtonModels(grid, gridControl.Context);
			gridControl.SetSwipeButtons(items);
		}
		void IGridView.UpdateAllowCascadeUpdate(bool isActive) {
			gridControl.SetCascadeUpdateEnabled(isActive);
		}
		void IGridView.UpdateRow(int visibleIndex) {
			gridControl.UpdateRow(visibleIndex);
		}
		void UpdateRowsCore() {
			gridControl.UpdateRows();
		}

		void IGridView.UpdateColumnLayout(DataGridView grid) {
			gridControl.UpdateColumnsLayout(ModelFactory.GetModel(grid, gridControl, gridControl.Context));
		}

		void IDisposable.Dispose() { }
	}
}
