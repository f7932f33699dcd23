/*
 * Collects the received quantity for one purchase order item. InitializeAsync copies the item code
 * and expected quantity from a POEntryPageDataDTO, the user enters QuantityReceived, and the
 * select command completes the task returned by GetValue with that quantity for the awaiting
 * caller. Back navigation is switched off in the constructor, and nothing else in this class
 * completes the task.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;
using System.Windows.Input;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class POIndividualEntryViewModel : ViewModelScanBase
    {
        private string _itemCode;
        private decimal? _expectedQty;
        /// <summary>
        /// Defaults to 0, so selecting without entering a value returns 0.
        /// </summary>
        private decimal _quantityReceived;

        public string ItemCode
        {
            get => _itemCode;
            set => SetProperty(ref _itemCode, value);
        }

        public decimal? ExpectedQty
        {
            get => _expectedQty;
            set => SetProperty(ref _expectedQty, value);
        }

        public decimal QuantityReceived
        {
            get => _quantityReceived;
            set => SetProperty(ref _quantityReceived, value);
        }

        /// <summary>
        /// Stays pending until OnSelect completes it with QuantityReceived.
        /// </summary>
        private TaskCompletionSource<decimal> _taskCs = new TaskCompletionSource<decimal>();

        public POIndividualEntryViewModel()
        {
            Title = "Enter Received";
            BackNavigationEnabled = false;
        }

        public ICommand SelectCommand => new Command(async () => await OnSelect());

        private Task OnSelect()
        {
            // Pressing select twice leaves the first result in place.
            _taskCs.TrySetResult(QuantityReceived);
            return Task.CompletedTask;
        }

        public Task<decimal> GetValue()
        {
            return _taskCs.Task;
        }

        public override Task InitializeAsync(object parameter)
        {
            // Any other parameter type, including null, leaves ItemCode and ExpectedQty unset.
            if (parameter is POEntryPageDataDTO pageParams)
            {
                if (pageParams != null)
                {
                    ItemCode = pageParams.ItemCode;
                    ExpectedQty = pageParams.ExpectedQty;
                }
            }
            return Task.CompletedTask;
        }
    }
}
