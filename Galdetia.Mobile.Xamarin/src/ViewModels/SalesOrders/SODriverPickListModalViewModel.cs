/*
 * Backs a modal list of sales-order line groups from which the user picks one and hands the choice
 * back to whoever opened the modal. InitializeAsync fills the list and preselects a group from the
 * navigation data, and the caller then awaits GetValue. Select, double-tap and back each try to
 * complete the shared TaskCompletionSource, so the waiting caller resumes with the selected group,
 * or with null after back, and later attempts change nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Galdetia.Common.Attributes;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.Models;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverPickListModalViewModel : ViewModels.Base.ViewModelBase
    {
        #region Private fields

        /// <summary>
        /// Completed exactly once per dialog; whichever of select and back comes second is
        /// ignored.
        /// </summary>
        private readonly TaskCompletionSource<SOLineGroup> _diagResult = new TaskCompletionSource<SOLineGroup>();
        private ObservableCollection<SOLineGroup> _lineGroups;
        private SOLineGroup _selectedLineGroup;

        #endregion

        #region Public properties
        public ObservableCollection<SOLineGroup> LineGroups
        {
            get => _lineGroups;
            set => SetProperty(ref _lineGroups, value);
        }
        /// <summary>
        /// Setting the selection also raises a change for IsSelectEnabled, because that property is
        /// computed from this one and has no backing field of its own.
        /// </summary>
        public SOLineGroup SelectedLineGroup
        {
            get => _selectedLineGroup;
            set
            {
                SetProperty(ref _selectedLineGroup, value);
                OnPropertyChanged(nameof(IsSelectEnabled));
            }
        }
        /// <summary>
        /// True only when a group is selected and its ItemID is non-null; no selection, or a
        /// selection whose ItemID is null, disables select.
        /// </summary>
        public bool IsSelectEnabled => SelectedLineGroup?.ItemID != null;

        /// <summary>
        /// Four grid columns bound by property name to SOLineGroup: bin, item, allocated quantity
        /// and picked quantity, with relative widths 2, 3, 1.5 and 1.5. A new list is built on each
        /// read.
        /// </summary>
        public override List<DraradorGridColumnAttribute> ColumnDefinitions => new List<DraradorGridColumnAttribute>
        {
            new DraradorGridColumnAttribute("Bin", "BinName", ColumnType.Text, true, width: 2),
            new DraradorGridColumnAttribute("Item", "ItemFull", ColumnType.Text, true, width: 3),
            new DraradorGridColumnAttribute("Alloc", "AllocatedQty", ColumnType.Decimal, true, width: 1.5),
            new DraradorGridColumnAttribute("Pickd", "QuantityPicked", ColumnType.Decimal, true, width: 1.5)
        };
        #endregion

        #region Ctor
        public SODriverPickListModalViewModel() : base(false)
        {
            _lineGroups = new ObservableCollection<SOLineGroup>();
            _selectedLineGroup = new SOLineGroup();
            Title = "Select/double-tap an item";
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new Command instance.
        /// </summary>
        public System.Windows.Input.ICommand GridDoubleTappedCommand => new Command(OnGridDoubleTap);
        public System.Windows.Input.ICommand SelectCommand => new Command(OnSelect);

        #endregion

        #region Private methods

        /// <summary>
        /// Acts only when the gesture arguments carry a SOLineGroup row, and then submits the
        /// current SelectedLineGroup rather than the tapped item itself.
        /// </summary>
        private void OnGridDoubleTap(object sender)
        {
            if (sender is DataGridGestureEventArgs eventArgs && eventArgs.Item is SOLineGroup)
            {
                OnSelect();
            }
        }

        private void OnSelect()
        {
            if (SelectedLineGroup == null)
            {
                return; // nothing selected
            }

            // TrySetResult returns false instead of throwing when the task is already complete,
            // which is what lets a repeated select fall through silently.
            _diagResult.TrySetResult(SelectedLineGroup);
        }

        protected override Task OnBack()
        {
            // Null is the value the waiting caller receives from GetValue when the modal is left
            // without a choice.
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Waits until the user selects/double-taps a list item => the selection is returned.
        /// If cancelled (eg. by back), returns null.
        /// </summary>
        /// <returns>The selected lineGroup.</returns>
        public Task<SOLineGroup> GetValue()
        {
            return _diagResult.Task;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Only a Tuple of the row collection and the group to preselect is accepted; any other
        /// data leaves the empty list and the default selection from the constructor. Both values
        /// are assigned through the properties so that the grid and IsSelectEnabled are notified.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                if (data is Tuple<ObservableCollection<SOLineGroup>, SOLineGroup> lineGroups)
                {
                    LineGroups = lineGroups.Item1;
                    SelectedLineGroup = lineGroups.Item2;
                }
                return Task.CompletedTask;
            });
        }

        #endregion
    }
}
