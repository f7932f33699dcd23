/*
 * Backs a popup that lists collections pending collection and hands the chosen one back to whoever
 * opened it. InitializeAsync loads the list under the busy wrapper and preselects the first entry.
 * OnSelect or OnBack then completes _diagResult, which the opener awaits through GetValue before
 * closing the popup.
 */
using Galdetia.Common.DTO;
using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.Extensions;
using Galdetia.Mobile.Xamarin.Models.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SOCollectionListViewModel : ViewModelBase
    {
        #region PrivateMembers

        private readonly ISalesOrdersService _salesOrdersSvc;
        private ObservableCollection<CollectionDTO> _collections;
        private CollectionDTO _collection;

        #endregion

        #region PublicProperties

        public ObservableCollection<CollectionDTO> Collections { get => _collections; set => SetProperty(ref _collections, value); }
        public CollectionDTO Collection { get => _collection; set => SetProperty(ref _collection, value); }

        #endregion

        /// <summary>
        /// One result per instance: only the first selection completes it, so a new view model
        /// is resolved each time the popup opens.
        /// </summary>
        private TaskCompletionSource<CollectionDTO> _diagResult = new TaskCompletionSource<CollectionDTO>();

        #region Constructor

        public SOCollectionListViewModel(
            ISalesOrdersService salesOrdersService
        ) : base(scannerEnabled: false)
        {
            _salesOrdersSvc = salesOrdersService;
            _collections = new ObservableCollection<CollectionDTO>();
            Title = "Select Collection";
        }

        #endregion

        #region EventCommands

        /// <summary>
        /// Double-tap and the Select button share the same handler.
        /// </summary>
        public ICommand GridDoubleTappedCommand => new Command(async () => await OnSelect());
        public ICommand SelectCommand => new Command(async () => await OnSelect());

        /// <summary>
        /// Collection?.ID &gt; 0 is false when nothing is selected, because the lifted comparison
        /// with null yields false. Only then is the prompt shown, and the task is left pending.
        /// </summary>
        private Task OnSelect()
        {
            if (Collection?.ID > 0)
            {
                _diagResult.TrySetResult(this.Collection);
                return Task.CompletedTask;
            }

            return DialogService.ShowDialog("Select a Collection.", "No Collection selected", "OK");
        }

        /// <summary>
        /// Back completes with null, which the opener reads as no choice made.
        /// </summary>
        protected override Task OnBack()
        {
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        #endregion

        #region PublicMethods

        public Task<CollectionDTO> GetValue()
        {
            return _diagResult.Task;
        }

        #endregion

        #region PrivateMethods

        private async Task LoadDataAsync()
        {
            // The whole list object is replaced, so the setter raises change notification for the
            // list binding.
            Collections = (await _salesOrdersSvc.GetCollectionsByStatusAsync(Common.Constants.CollectionStatus.PendingCollection))
                .ToObservableCollection();

            // With an empty result nothing is preselected, and Collection keeps its earlier value,
            // which is null on a fresh instance.
            if (Collections.Any())
            {
                Collection = Collections.First();
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// data is not used; the list always comes from the service.
        /// </summary>
        public override Task InitializeAsync(object data)
        {
            Task work()
            {
                return LoadDataAsync();
            }

            return RunAsBusyAsync(work);
        }

        #endregion
    }
}
