/*
 * Menu screen with the scanner turned off through the base constructor. Immediate opens the
 * transfer selection screen, while transit and deliver only show a toast.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class TransferMenuViewModel : ViewModelBase
    {
        public TransferMenuViewModel()
        : base(scannerEnabled: false)
        {
            Title = "Transfer Menu";
        }
        /// <summary>
        /// Each read builds a new Command bound to its handler.
        /// </summary>
        public ICommand ImmediateCommand => new Command(OnImmediate);

        public ICommand TransitCommand => new Command(OnTransit);

        public ICommand DeliverCommand => new Command(OnDeliver);

        private async void OnImmediate()
        {
            await NavigationService.NavigateToAsync<TransferSelectViewModel>();
        }

        private async void OnTransit()
        {
            DialogService.ShowToast("Not implemented yet.");
        }

        private async void OnDeliver()
        {
            DialogService.ShowToast("Not implemented yet.");
        }
    }
}
