/*
 * Searches customers by name: the search command sends the bound CustomerName to the customer
 * service and replaces Customers with what it returns, for the view to show. No scan handling is
 * overridden here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Search
{
    public class CustomerSearchViewModel : ViewModelScanBase
    {
        private readonly ICustomerService _customerService;

        private IEnumerable<CustomerSearchDTO> _customers;

        private string _codeScanned;
        private string _customerName;
        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public IEnumerable<CustomerSearchDTO> Customers
        {
            get => _customers;
            set => SetProperty(ref _customers, value);
        }

        public CustomerSearchViewModel(ICustomerService customerService)
        {
            Title = "Customer Search";
            _customerService = customerService;
        }

        public ICommand SearchCommand => new Command(async () => await SearchCustomers());
        private async Task SearchCustomers()
        {
            // The whole result replaces Customers in one assignment, so the view receives a single
            // change for the new list. CustomerName is passed as it stands, including null when
            // nothing was typed.
            Customers = await _customerService.GetCustomerByName(CustomerName);
        }
    }
}
