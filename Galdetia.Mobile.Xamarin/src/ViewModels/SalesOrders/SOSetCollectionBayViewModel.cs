/*
 * Assigns a scanned collection bay to a collection passed in by the caller and reports the outcome
 * through GetValue. InitializeAsync stores the CollectionDTO. Each scan is parsed as a numeric bay
 * id and looked up through the sales order service. Set works only when both the collection and
 * the bay have positive IDs; it writes the bay id onto the collection, saves it, and completes
 * with true when the save returns a result. Back completes with false, and the caller awaiting
 * GetValue handles what happens next.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOSetCollectionBayViewModel : ViewModelScanBase
    {
        #region Injected Services
        private readonly ISalesOrdersService _salesOrdersSvc;
        #endregion

        #region Custom Properties
        private CollectionDTO _collection;
        private CollectionBayDTO _collectionBay;
        /// <summary>
        /// It completes once per instance. A second result, such as back after a save or a
        /// double tap on Set, is ignored, so each opening needs a fresh view model.
        /// </summary>
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        public CollectionDTO Collection
        {
            get => _collection;
            set => SetProperty(ref _collection, value, nameof(Collection));
        }

        public CollectionBayDTO CollectionBay
        {
            get => _collectionBay;
            set
            {
                SetProperty(ref _collectionBay, value, nameof(CollectionBay));
                // IsSetEnabled is computed, so its change has to be raised here for the Set button
                // to update.
                OnPropertyChanged(nameof(IsSetEnabled));
            }
        }

        /// <summary>
        /// A null collection or bay makes the comparison false, as does an ID of 0.
        /// </summary>
        public bool IsSetEnabled => Collection?.ID > 0 && CollectionBay?.ID > 0;
        #endregion

        #region Constructors
        public SOSetCollectionBayViewModel(ISalesOrdersService salesOrdersService) : base()
        {
            _salesOrdersSvc = salesOrdersService;
            _collection = null;
            _collectionBay = null;

            Title = "Scan Collection Bay";
            BackNavigationEnabled = false;
        }
        #endregion

        #region Methods
        public ICommand ClearCommand => new Command(this.ClearPage);

        public ICommand SetCommand => new Command(async () => await this.SaveCollectionBay());

        private Task SaveCollectionBay()
        {
            if (!IsSetEnabled)
            {
                return Task.CompletedTask;
            }

            return RunAsBusyAsync(async () =>
            {
                // The bay id is written before saving. If the save returns null, the field stays
                // changed and the task stays pending, so Set can be tried again.
                _collection.BSMCollectionBayID = _collectionBay.ID;

                if (await _salesOrdersSvc.UpdateCollectionAsync(_collection) != null)
                {
                    _diagResult.TrySetResult(true);
                }

            }, "Error saving Collection Bay.");
        }

        protected override Task OnBack()
        {
            // base.OnBack is not called here, so this page does not navigate itself; it only
            // reports false.
            _diagResult.TrySetResult(false);
            return Task.CompletedTask;
        }

        public Task<bool> GetValue()
        {
            return _diagResult.Task;
        }

        private void ClearPage()
        {
            // Clearing the bay disables Set through the setter's notification, and the collection
            // is kept.
            this.CollectionBay = null;
        }

        protected override Task OnScanAsync(object source, ScanResult result)
        {
            // A non-numeric scan such as "BAY-7" is rejected before any service call, while "42"
            // looks up bay 42.
            if (!long.TryParse(result.Data, out var collectionBayId))
            {
                return DialogService.ShowDialog("Scanned barcode is not a valid Collection Bay barcode", "Invalid Barcode", "OK");
            }

            return RunAsBusyAsync(async () =>
            {
                var bay = await _salesOrdersSvc.GetCollectionBayByIdAsync(collectionBayId);

                if (bay != null)
                {
                    this.CollectionBay = bay;
                }
                else
                {
                    await DialogService.ShowDialog("Collection Bay not found.", Title, "OK");
                }
            });
        }

        public override Task InitializeAsync(object data)
        {
            return RunAsBusyAsync(() =>
            {
                if (data is CollectionDTO collection)
                {
                    this.Collection = collection;
                }

                return Task.CompletedTask;
            });
        }
        #endregion
    }
}
