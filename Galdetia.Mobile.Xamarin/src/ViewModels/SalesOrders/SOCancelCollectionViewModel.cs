/*
 * Lets a user scan a collection barcode, load that collection if it is in progress, and then mark
 * it cancelled. A scan sets Collection, and IsCancelEnabled is derived from it. The cancel command
 * asks for confirmation, writes the cancelled status onto the loaded collection and sends it to
 * the sales orders service. Only when the returned record carries the cancelled status does it
 * clear the page and go back.
 */
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOCancelCollectionViewModel : ViewModelScanBase
    {
        private readonly ISalesOrdersService _salesOrdersSvc;

        private CollectionDTO _collection;
        public CollectionDTO Collection
        {
            get => _collection;
            set
            {
                SetProperty(ref _collection, value);
                // IsCancelEnabled is computed from Collection, so its change is raised here on
                // every assignment, including the null set by ClearPage.
                OnPropertyChanged(nameof(IsCancelEnabled));
            }
        }

        /// <summary>
        /// True only when a collection is loaded and its ID is not null.
        /// </summary>
        public bool IsCancelEnabled => Collection?.ID != null;

        public SOCancelCollectionViewModel(ISalesOrdersService salesOrdersService)
        {
            _salesOrdersSvc = salesOrdersService;
            Title = "Cancel Collection";
            BackNavigationEnabled = false;
        }

        public ICommand ClearCommand => new Command(ClearPage);
        public ICommand CancelCommand => new Command(OnCancel);

        private void ClearPage()
        {
            Collection = null;
        }

        private async void OnCancel()
        {
            // Stops the command when nothing is loaded, since the body below reads and writes
            // Collection.
            if (!IsCancelEnabled)
                return;

            if (!await DialogService.ShowConfirmDialog("Are you sure you want to cancel this Collection?", "Cancel Collection", "YES", "NO"))
                return;

            await RunAsBusyAsync(async () =>
            {
                Collection.BSMSOCollectionStatusID = (long)CollectionStatus.CANCELLED;
                var collection = await _salesOrdersSvc.UpdateCollectionAsync(Collection);

                // Checks the status on the record returned by the service, not on the local copy;
                // for any other returned status the page keeps the collection and stays open.
                if (collection.BSMSOCollectionStatusID == (long)CollectionStatus.CANCELLED)
                {
                    ClearPage();
                    await OnBack();
                }
            }, "Error canceling Collection.");
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            long collectionId;
            // The barcode must parse as a long: "1042" gives ID 1042, while "C-1042" or an empty
            // string shows the invalid barcode dialog and no lookup is made.
            if (!long.TryParse(result.Data, out collectionId))
                return DialogService.ShowDialog("Scanned barcode is not a valid Collection barcode", "Invalid Barcode", "OK");

            return RunAsBusyAsync(async () =>
            {
                // The lookup asks only for the INPROGRESS status; a null result shows "not found"
                // and leaves the current Collection unchanged.
                var collection = await _salesOrdersSvc.GetCollectionByIdAsync(collectionId, CollectionStatus.INPROGRESS);
                if (collection != null)
                {
                    Collection = collection;
                }
                else
                    await DialogService.ShowDialog("Collection not found.", Title, "OK");
            });
        }
    }
}
