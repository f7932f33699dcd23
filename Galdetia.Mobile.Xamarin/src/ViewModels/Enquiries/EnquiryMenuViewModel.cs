/*
 * Shows the enquiry menu. Each of the four commands asks the base class's navigation service to
 * push one enquiry view model, so the class keeps no state beyond its title.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Enquiries
{
    public class EnquiryMenuViewModel : ViewModelBase
    {
        public EnquiryMenuViewModel() : base(false)
        {
            Title = "Enquiry Menu";
        }

        /// <summary>
        /// Every read of these properties builds a new Command. OnItemEnquiry fits the
        /// parameterless Action overload, and the other handlers take the command parameter and
        /// ignore it.
        /// </summary>
        public ICommand ItemEnquiryCommand => new Command(OnItemEnquiry);
        public ICommand LevelCheckCommand => new Command(OnLevelCheck);
        public ICommand AllocationsCommand => new Command(OnAllocations);
        public ICommand OnOrderCheckCommand => new Command(OnOrderCheck);

        /// <summary>
        /// async void is what lets the handler fit the Command delegate, so a navigation exception
        /// goes to the synchronization context rather than to any awaiting caller.
        /// </summary>
        private async void OnItemEnquiry()
        {
            await NavigationService.NavigateToAsync<ItemEnquiryViewModel>();
        }

        private async void OnLevelCheck(object obj)
        {
            await NavigationService.NavigateToAsync<LevelEnquiryViewModel>();
        }

        private async void OnAllocations(object obj)
        {
             await NavigationService.NavigateToAsync<AllocationEnquiryViewModel>();
        }

        private async void OnOrderCheck(object obj)
        {
            await NavigationService.NavigateToAsync<OrderQtyEnquiryViewModel>();
        }

        private async Task ShowNotImplemented()
        {
            await DialogService.ShowDialog("Not implemented yet.", Title, "OK");
        }
    }
}
