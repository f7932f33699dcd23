/*
 * Adjustments menu page model with three commands, each pushing a different page through the
 * navigation service. It passes false to the base, so the scanner is suspended whenever this menu
 * is built or shown.
 */
using System.Windows.Input;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class AdjustmentsMenuViewModel : ViewModelBase
    {
        public AdjustmentsMenuViewModel() : base(false)
        {
            Title = "Adjustments Menu";            
        }

        /// <summary>
        /// Each read of these properties builds a new Command instance.
        /// </summary>
        public ICommand StockTakeCommand => new Command(OnStockTake);
        public ICommand StockInCommand => new Command(OnStockIn);
        public ICommand BinMenuCommand => new Command(OnBinMenu);

        /// <summary>
        /// Async void matches Command's Action parameter, so nothing awaits the navigation.
        /// </summary>
        private async void OnStockTake()
        {
            await NavigationService.NavigateToAsync<StockTakeViewModel>();
        }

        private async void OnStockIn()
        {
            await NavigationService.NavigateToAsync<StockInReferenceViewModel>();
        }

        private async void OnBinMenu()
        {
            await NavigationService.NavigateToAsync<BinMenuViewModel>();
        }

    }
}
