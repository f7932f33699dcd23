/*
 * Lets the user pick a collection bay by scanning its code against a list loaded from the sales
 * orders service, and hands the choice back to a waiting caller through a task. InitializeAsync
 * loads the list, scans then update CollectionBay, Select completes the task with the current bay,
 * and Back completes it with null. Loading and scanning share the IsBusy flag as a guard, so a
 * scan that arrives during loading is dropped. The caller awaits GetValue, whose task takes the
 * result of the first Select or Back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.Extensions;
using System.Collections.ObjectModel;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Common.Helpers;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Modal
{
    public class CollectionBaySelectViewModel : ViewModelScanBase
    {
        /// <summary>
        /// TrySetResult lets this complete only once, so whichever of Select or Back comes first
        /// decides what GetValue returns, and later calls are ignored.
        /// </summary>
        private TaskCompletionSource<CollectionBayDTO> _diagResult = new TaskCompletionSource<CollectionBayDTO>();
        private readonly ISalesOrdersService _salesOrderSvc;

        ObservableCollection<CollectionBayDTO> _collectionBays;
        CollectionBayDTO _collectionBay;

        public ObservableCollection<CollectionBayDTO> CollectionBays
        { 
            get { return _collectionBays; }
            set { SetProperty(ref _collectionBays, value); }
        }

        public CollectionBayDTO CollectionBay
        {
            get { return _collectionBay; }
            set { SetProperty(ref _collectionBay, value); }
        }

        public CollectionBaySelectViewModel(ISalesOrdersService salesOrdersService)
        {
            _salesOrderSvc = salesOrdersService;
            _collectionBays = new ObservableCollection<CollectionBayDTO>();
            // A blank placeholder bay means Select before any choice returns this empty object,
            // not null.
            _collectionBay = new CollectionBayDTO();
            Title = "Select Collection Bay";
        }

        public ICommand SelectCommand => new Command(OnSelect);

        void OnSelect()
        {

            // The current bay is passed on as it stands, whether it was picked in the list or set
            // by the last matching scan.
            _diagResult.TrySetResult(CollectionBay);
        }

        protected override Task OnBack()
        {
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        public Task<CollectionBayDTO> GetValue()
        {
            return _diagResult.Task;
        }

        protected override async Task OnScanAsync(object source, ScanResult result)
        {
            // Scans that arrive while bays are loading or a scan is being handled are dropped.
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                // Bay codes are matched exactly and case-sensitively; an unknown code leaves the
                // current choice unchanged with no message.
                var collectionBay = CollectionBays.FirstOrDefault(d => d.Code== result.Data);
                if (collectionBay != null) {
                    CollectionBay = collectionBay;
                }
            }
            catch (Exception ex)
            {
                await DialogService.ShowDialog($"Error scanning collection bay: {ex.GetErrorMessage()}", Title, "OK");
            }
            finally
            {
                IsBusy = false;
            }

        }

        async Task LoadDataAsync()
        {

            // If the screen is already busy, the load is skipped and CollectionBays stays as the
            // empty list created in the constructor.
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                // The setter swaps in a new collection rather than filling the existing one.
                CollectionBays = (await _salesOrderSvc.GetAllCollectionBaysAsync()).ToObservableCollection();
                
            }
            catch(Exception ex) {
                // On failure the bay list stays empty, so no scan can match until the screen is
                // reopened.
                await DialogService.ShowDialog($"Error while loading data: {ex.GetErrorMessage()}",Title,"OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public override Task InitializeAsync(object data)
        {
            // The data argument is ignored, and the returned task finishes after loading ends,
            // including after any error dialog is dismissed.
            return LoadDataAsync();
        }
    }


}
