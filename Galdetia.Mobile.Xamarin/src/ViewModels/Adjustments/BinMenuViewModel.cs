/*
 * Menu screen for bin tasks: the move command opens the bin movement screen, and the assign
 * command shows a dialog.
 */
using System;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Galdetia.Mobile.Xamarin.Views.Adjustments;
using System.Windows.Input;
using Galdetia.Common.Constants;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.Adjustments
{
    public class BinMenuViewModel : ViewModelBase
    {
        public BinMenuViewModel() : base(false)
        {
            Title = "Bin Menu";
        }

        /// <summary>
        /// Each read of these properties builds a new Command.
        /// </summary>
        public ICommand AssignCommand => new Command(OnAssign);

        public ICommand MoveCommand => new Command(OnMove);

        private async void OnAssign()
        {
            await DialogService.ShowDialog("Not implemented yet", "Not Implemented", "OK");
        }

        private async void OnMove()
        {
            await NavigationService.NavigateToAsync<BinMovementViewModel>();
        }
    }
}
