/*
 * Lets a user scan a pending collection's numeric ID and then open a modal page to set its bay.
 * The scanned CollectionDTO is kept in Collection, whose setter also refreshes IsSelectEnabled for
 * the Select button. OnSelect passes that collection to a freshly resolved
 * SOSetCollectionBayViewModel through ShowSetCollectionBay, and when the modal reports true it
 * clears the page for the next scan.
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
    public class SOCollectionSelectViewModel : ViewModelScanBase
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
                OnPropertyChanged(nameof(IsSelectEnabled));
            }
        }

        /// <summary>
        /// False when nothing has been scanned or the ID is 0, so Select stays disabled after
        /// ClearPage.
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

        public SOCollectionSelectViewModel(ISalesOrdersService salesOrdersService)
        {
            _salesOrdersSvc = salesOrdersService;
            this.Title = "Scan Package";
            this.BackNavigationEnabled = false;
        }

        #endregion

        #region EventCommands

        /// <summary>
        /// ClearCommand resets Collection to null, which also disables Select.
        /// </summary>
        public ICommand ClearCommand => new Command(ClearPage);
        public ICommand SelectCommand => new Command(async () => await OnSelect());

        /// <summary>
        /// Only a true result clears the page; false from back or an exception keeps the collection
        /// for another try.
        /// </summary>
        private Task OnSelect()
        {
            return RunAsBusyAsync(
                async () =>
                {
                    var returnVal = await ShowSetCollectionBay();

                    if (returnVal == true)
                    {
                        ClearPage();
                    }
                }
         );
        }

        /// <summary>
        /// Opens the bay page modally with the current collection and completes with its result; if
        /// an exception occurs it completes with false.
        /// </summary>
        private Task<bool> ShowSetCollectionBay()
        {
            TaskCompletionSource<bool> diagResult = new TaskCompletionSource<bool>();
            Action async = async () =>
            {
                // IsBusy covers only resolving and opening the modal. It is dropped before
                // awaiting GetValue so the modal stays usable while the user works.
                IsBusy = true;
                try
                {
                    SOSetCollectionBayViewModel viewModel = Bootstrap.AppContainer.Resolve<SOSetCollectionBayViewModel>();

                    await NavigationService.NavigateToModalAsync<SOSetCollectionBayViewModel>(viewModel, this.Collection);

                    IsBusy = false;
                    var stockItem = await viewModel.GetValue();
                    // The modal is closed before the result is set, so OnSelect resumes with this
                    // page on top.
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

        private void ClearPage()
        {
            this.Collection = null;
        }
        #endregion

        #region PrivateMethods

        /// <summary>
        /// Bad scans give no feedback here: non-numeric data, or an ID with no pending collection,
        /// leaves the current Collection unchanged. A scan of 987 loads ID 987 and replaces any
        /// earlier selection.
        /// </summary>
        protected override Task OnScanAsync(object source, Common.DTO.ScanResult result)
        {
            return RunAsBusyAsync(
                async () =>
                {
                    if (long.TryParse(result.Data, out long collectionId))
                    {
                        var collection = await _salesOrdersSvc.GetCollectionByIdAsync(collectionId, Common.Constants.CollectionStatus.PendingCollection);

                        if (collection != null)
                        {
                            this.Collection = collection;
                        }
                    }
                }
            );

        }
        #endregion
    }
}
