/*
 * Searches one customer's delivery addresses: the search command sends customerId and the bound
 * SearchText to the customer service and replaces Addresses with the result, for the view to show.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class SearchDeliveryAddressViewModel : ViewModelScanBase
    {
        private readonly ICustomerService _customerService;

        private IEnumerable<DeliveryAddressSearchDTO> _addresses;

        /// <summary>
        /// Must be set by the caller before searching; left unset it is 0, and 0 is then sent to
        /// the service as the customer ID.
        /// </summary>
        public long customerId { get; set;  }

        private string _searchText;
        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        public IEnumerable<DeliveryAddressSearchDTO> Addresses
        {
            get => _addresses;
            set => SetProperty(ref _addresses, value);
        }

        public SearchDeliveryAddressViewModel(ICustomerService customerService)
        {
            Title = "Delivery Address Search";
            _customerService = customerService;
        }

        public ICommand SearchCommand => new Command(async () => await SearchAddresses());
        private async Task SearchAddresses()
        {
            // SearchText may be null if the user typed nothing; it is passed on unchanged.
            Addresses = await _customerService.GetCustomerDeliveryAddresses(customerId, SearchText);
        }
    }
}
