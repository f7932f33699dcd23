/*
 * Presents a list of purchase orders supplied by the caller. It returns the chosen order, or null
 * on Back, through the task from GetValue. Choosing happens through the select command or a double
 * tap on the data grid, and both end in OnSelect.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using DevExpress.XamarinForms.DataGrid;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.PurchaseOrders
{
    public class POListSelectViewModel : ViewModelScanBase
    {
        private readonly TaskCompletionSource<PurchaseOrderDTO> _diagResult = new TaskCompletionSource<PurchaseOrderDTO>();

        private ObservableCollection<PurchaseOrderDTO> _orders;

        private PurchaseOrderDTO _selectedOrder;

        public ObservableCollection<PurchaseOrderDTO> Orders
        {
            get { return _orders; }
            set { SetProperty(ref _orders, value); }
        }

        public PurchaseOrderDTO SelectedOrder
        {
            get { return _selectedOrder; }
            set
            {
                SetProperty(ref _selectedOrder, value);
                OnPropertyChanged("IsSelectEnabled");
            }
        }

        /// <summary>
        /// Has no field of its own, so SelectedOrder's setter raises its change. It is true once
        /// the selected order has an ID.
        /// </summary>
        public bool IsSelectEnabled => SelectedOrder?.ID != null;

        public POListSelectViewModel()
        {
            _orders = new ObservableCollection<PurchaseOrderDTO>();
            // SelectedOrder starts as an empty order object rather than null, so IsSelectEnabled
            // reads that object's ID from the start.
            _selectedOrder = new PurchaseOrderDTO();
        }

        public ICommand GridDoubleTappedCommand =>
       new Command(OnGridDoubleTap);

        public ICommand SelectCommand =>
     new Command(OnSelect);


        void OnGridDoubleTap(object sender)
        {
            // Only the grid's gesture arguments over an order lead anywhere; any other parameter
            // does nothing. The tapped item only gates the call, and the result is SelectedOrder,
            // not eventArgs.Item.
            var eventArgs = sender as DataGridGestureEventArgs;
            if (eventArgs?.Item is PurchaseOrderDTO)
            {
                OnSelect();
            }
        }

        void OnSelect()
        {
            if (SelectedOrder == null) return;
            // Only the first result counts, so a second select or a select after Back on the
            // same instance is ignored.
            _diagResult.TrySetResult(SelectedOrder);
        }

        protected override Task OnBack()
        {
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        public Task<PurchaseOrderDTO> GetValue()
        {
            return _diagResult.Task;
        }

        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                // Any other data leaves Orders as the empty collection created in the constructor.
                if (data is List<PurchaseOrderDTO> po)
                    Orders = po.ToObservableCollection();
                return Task.CompletedTask;
            });
        }

    }
}
