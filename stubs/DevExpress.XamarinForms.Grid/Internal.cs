// Stand-in for the internals of DevExpress.XamarinForms.DataGrid that its Android renderer meets: the
// grid's data as a platform view reads and writes it (IGridDataProvider, ICellDataProvider), the view the
// grid drives (IGridView) and the wrapper that holds its calls back while the view is off screen, the edit
// form's controller, and the cell data of an edit form's row.
using System;
using System.Collections.Generic;

namespace DevExpress.XamarinForms.DataGrid.Internal
{
    public interface ICellDataProvider
    {
        object GetValue(string fieldName, int rowIndex);

        /// <summary>
        /// Answers the error text when the value is refused, else null.
        /// </summary>
        string SetValue(string fieldName, int rowIndex, object value);
    }

    public interface IGridDataProvider
    {
        int VisibleRowCount { get; }

        object GetCellValue(string fieldName, int rowIndex);

        string GetCellDisplayText(string fieldName, int rowIndex);

        string GetDisplayText(object value, string fieldName, int rowIndex);

        string GetCellErrorText(string fieldName, int rowIndex);

        string SetCellValue(string fieldName, int rowIndex, object value);

        Type GetColumnType(string fieldName);

        bool IsGroupRow(int rowIndex);

        GroupRowData GetGroupRowData(int rowIndex, GroupRowData groupRowData);

        string[] GetTotalSummary(int columnIndex);
    }

    public interface IGridView
    {
        void UpdateHeaders(DataGridView grid);

        void UpdateHeaderSettings(DataGridView grid);

        void UpdateTotalSummaries();

        void UpdateTotalSummaryPanel(DataGridView grid);

        void UpdateRowSettings(DataGridView grid);

        void UpdateRows();

        void UpdateRow(int visibleIndex);

        void ScrollToRow(int index);

        void Rebuild(DataGridView grid);

        void UpdatePullToRefresh(bool isActive);

        void UpdateLoadMore(bool isActive);

        void UpdateShouldRequestCustomCellStyle(bool should);

        void EndRefreshing();

        void UpdateAppearance(DataGridView grid);

        bool OpenInplaceEditor(EditRowViewModel viewModel, int rowVisibleIndex, int columnIndex);

        bool CloseInplaceEditor(bool applyChanges);

        void SetFocusedRowIndex(int visibleIndex);

        void UpdateSwipeItemsAppearance(DataGridView grid);

        void UpdateAllowCascadeUpdate(bool isActive);

        void UpdateColumnLayout(DataGridView grid);
    }

    public interface IEditFormController
    {
        void Commit();

        void UpdateValidation();
    }

    /// <summary>
    /// Passes the grid's calls on to the platform view while it is attached to the window; calls made
    /// while it is detached wait, and reach the view in order when it is attached again. Disposed, it
    /// passes nothing more.
    /// </summary>
    public sealed class GridViewEventsWrapper : IGridView, IDisposable
    {
        private readonly List<Action<IGridView>> _heldCalls = new List<Action<IGridView>>();
        private IGridView _view;
        private bool _isAttached = true;

        public GridViewEventsWrapper(IGridView view)
        {
            _view = view;
        }

        public bool IsAttached
        {
            get => _isAttached;
            set
            {
                _isAttached = value;
                if (!value || _view == null)
                {
                    return;
                }
                foreach (Action<IGridView> call in _heldCalls)
                {
                    call(_view);
                }
                _heldCalls.Clear();
            }
        }

        public void Dispose()
        {
            (_view as IDisposable)?.Dispose();
            _view = null;
            _heldCalls.Clear();
        }

        private void Call(Action<IGridView> call)
        {
            if (_view == null)
            {
                return;
            }
            if (_isAttached)
            {
                call(_view);
            }
            else
            {
                _heldCalls.Add(call);
            }
        }

        public void UpdateHeaders(DataGridView grid) => Call(view => view.UpdateHeaders(grid));

        public void UpdateHeaderSettings(DataGridView grid) => Call(view => view.UpdateHeaderSettings(grid));

        public void UpdateTotalSummaries() => Call(view => view.UpdateTotalSummaries());

        public void UpdateTotalSummaryPanel(DataGridView grid) => Call(view => view.UpdateTotalSummaryPanel(grid));

        public void UpdateRowSettings(DataGridView grid) => Call(view => view.UpdateRowSettings(grid));

        public void UpdateRows() => Call(view => view.UpdateRows());

        public void UpdateRow(int visibleIndex) => Call(view => view.UpdateRow(visibleIndex));

        public void ScrollToRow(int index) => Call(view => view.ScrollToRow(index));

        public void Rebuild(DataGridView grid) => Call(view => view.Rebuild(grid));

        public void UpdatePullToRefresh(bool isActive) => Call(view => view.UpdatePullToRefresh(isActive));

        public void UpdateLoadMore(bool isActive) => Call(view => view.UpdateLoadMore(isActive));

        public void UpdateShouldRequestCustomCellStyle(bool should) => Call(view => view.UpdateShouldRequestCustomCellStyle(should));

        public void EndRefreshing() => Call(view => view.EndRefreshing());

        public void UpdateAppearance(DataGridView grid) => Call(view => view.UpdateAppearance(grid));

        public void SetFocusedRowIndex(int visibleIndex) => Call(view => view.SetFocusedRowIndex(visibleIndex));

        public void UpdateSwipeItemsAppearance(DataGridView grid) => Call(view => view.UpdateSwipeItemsAppearance(grid));

        public void UpdateAllowCascadeUpdate(bool isActive) => Call(view => view.UpdateAllowCascadeUpdate(isActive));

        public void UpdateColumnLayout(DataGridView grid) => Call(view => view.UpdateColumnLayout(grid));

        /// <summary>
        /// An editor opens or closes only on a view that is on screen.
        /// </summary>
        public bool OpenInplaceEditor(EditRowViewModel viewModel, int rowVisibleIndex, int columnIndex)
        {
            return _view != null && _isAttached && _view.OpenInplaceEditor(viewModel, rowVisibleIndex, columnIndex);
        }

        public bool CloseInplaceEditor(bool applyChanges)
        {
            return _view != null && _isAttached && _view.CloseInplaceEditor(applyChanges);
        }
    }
}

namespace DevExpress.XamarinForms.DataGrid
{
    using DevExpress.XamarinForms.DataGrid.Internal;

    /// <summary>
    /// The cells of the one row an edit form shows: its view model's values, whatever the row index.
    /// </summary>
    public sealed class EditFormCellDataProvider : ICellDataProvider
    {
        private readonly EditRowViewModel _viewModel;

        public EditFormCellDataProvider(EditRowViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public object GetValue(string fieldName, int rowIndex)
        {
            return _viewModel.Values.TryGetValue(fieldName, out object value) ? value : null;
        }

        public string SetValue(string fieldName, int rowIndex, object value)
        {
            return _viewModel.SetValue(fieldName, value);
        }
    }
}
