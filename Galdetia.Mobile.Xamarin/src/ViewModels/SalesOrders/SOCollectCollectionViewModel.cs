/*
 * Lets a user pick a pending collection, either by scanning its numeric ID or from a popup list,
 * and then opens a signature page to complete it. The chosen CollectionDTO lives in Collection,
 * and each change to it re-raises IsSelectEnabled so the Select button follows the selection.
 * ShowCollectionsListPopup and ShowCollectionSignaturePage each resolve a fresh child view model,
 * open it, and bridge its GetValue task back to this page through a TaskCompletionSource. A true
 * result from the signature page clears the page for the next collection.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Models.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOCollectCollectionViewModel : ViewModelScanBase
    {
        #region PrivateMembers

        private readonly ISalesOrdersService _salesOrdersSvc;
        private CollectionDTO _collection;

        #endregion

        #region PublicProperties

        public CollectionDTO Collection
        {
            get => _collection;
            set
            {
                SetProperty(ref _collection, value);
                // Raised by hand because IsSelectEnabled is computed from Collection and has no
                // backing field of its own.
                OnPropertyChanged(nameof(IsSelectEnabled));
            }
        }

        /// <summary>
        /// False when there is no collection or its ID is 0, as after ClearPage or before any scan;
        /// any other ID enables selection.
        /// </summary>
        public bool IsSelectEnabled
        {
            get
            {
                if (Collection == null)
                    return false;

                if (Collection.ID == 0)
                    return false;

                return true;
            }
        }

        #endregion

        #region Constructor
        public SOCollectCollectionViewModel(ISalesOrdersService salesOrdersService)
        {
            _salesOrdersSvc = salesOrdersService;
            this.Title = "Order Collection";
            this.BackNavigationEnabled = false;
        }

        #endregion

        #region EventCommands

        /// <summary>
        /// Each read of these properties builds a new Command instance.
        /// </summary>
        public ICommand ClearCommand => new Command(ClearPage);
        public ICommand SearchCommand => new Command(OnSearch);
        public ICommand SelectCommand => new Command(async () => await OnCollect());

        private void ClearPage()
        {
            this.Collection = null;
        }

        /// <summary>
        /// A null result from the popup keeps the current collection, so cancelling the list leaves
        /// the page as it was.
        /// </summary>
        private async void OnSearch()
        {
            var valueTask = await ShowCollectionsListPopup();

            if(valueTask != null)
            {
                this.Collection = valueTask;
            }
        }

        /// <summary>
        /// Returns at once with a task that the fire-and-forget lambda completes later. IsBusy is
        /// held only while the popup opens, then dropped so the list can be used while GetValue
        /// waits for a select or back.
        /// </summary>
        public Task<CollectionDTO> ShowCollectionsListPopup()
        {
            TaskCompletionSource<CollectionDTO> diagResult = new TaskCompletionSource<CollectionDTO>();
            Action async = async () =>
            {
                IsBusy = true;
                try
                {
                    SOCollectionListViewModel viewModel = Bootstrap.AppContainer.Resolve<SOCollectionListViewModel>();

                    await NavigationService.NavigateToPopupAsync<SOCollectionListViewModel>(viewModel);

                    IsBusy = false;
                    var success = await viewModel.GetValue();
                    // The popup is closed before the result is handed over, so the caller resumes
                    // with this page on top.
                    await NavigationService.NavigateBackPopupAsync();
                    // On an exception the dialog is shown and diagResult completes with null.
                    diagResult.SetResult(success);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, this.Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(null);
                }
            };
            async();

            return diagResult.Task;
        }

        private Task OnCollect()
        {
            // Only a true result, meaning the signature page saved the collection, clears the
            // page. A false result from back or an error keeps the selection so the user can
            // retry.
            return RunAsBusyAsync(async () =>
            {
                var returnVal = await ShowCollectionSignaturePage();

                if(returnVal == true)
                {
                    ClearPage();
                }
            });
        }

        private Task<bool> ShowCollectionSignaturePage()
        {
            TaskCompletionSource<bool> diagResult = new TaskCompletionSource<bool>();
            Action async = async () =>
            {
                IsBusy = true;
                try
                {
                    SOCollectionSignatureViewModel viewModel = Bootstrap.AppContainer.Resolve<SOCollectionSignatureViewModel>();

                    await NavigationService.NavigateToModalAsync<SOCollectionSignatureViewModel>(viewModel, this.Collection);

                    IsBusy = false;
                    var stockItem = await viewModel.GetValue();
                    await NavigationService.NavigateBackModalAsync();
                    diagResult.SetResult(stockItem);
                }
                catch (Exception ex)
                {
                    await DialogService.ShowDialog(ex.Message, this.Title, "OK");
                    IsBusy = false;
                    diagResult.TrySetResult(false);
                }
            };
            async();

            return diagResult.Task;
        }

        #endregion

        #region PrivateMethods

        /// <summary>
        /// Non-numeric data shows a dialog and skips the service. Data such as 12345 is looked up
        /// as ID 12345 among pending collections only, and a miss reports not found without
        /// clearing the current selection.
        /// </summary>
        protected override Task OnScanAsync(object source, Common.DTO.ScanResult result)
        {
            if (!long.TryParse(result.Data, out long collectionId))
            {
                return DialogService.ShowDialog("Scanned barcode is not a valid Collection barcode", "Invalid Barcode", "OK");
            }

            return RunAsBusyAsync(
                async () =>
                {

                    var collection = await _salesOrdersSvc.GetCollectionByIdAsync(collectionId, Common.Constants.CollectionStatus.PendingCollection);

                    if (collection != null)
                    {
                        this.Collection = collection;
                    }
                    else
                    {
                        await DialogService.ShowDialog("Collection not found.", this.Title, "OK");
                    }
                }
            );

        }
        #endregion
    }
}
