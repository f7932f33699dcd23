/*
 * Offers two menu commands that open the same selection screen, one for issuing stock and one for
 * returning it. Each handler resolves a fresh selection view model from the container, sets its
 * page mode, and passes that configured instance to navigation.
 */
using System.Windows.Input;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.IssueReturn
{
    public class IssueReturnMenuViewModel : ViewModelBase
    {
        public IssueReturnMenuViewModel() : base(false)
        {
            Title = "Issue/Return Menu";
        }

        public ICommand IssueCommand =>
            new Command(OnStockIssue);

        public ICommand ReturnCommand =>
            new Command(OnStockReturn);

        private async void OnStockIssue()
        {
            // The view model is resolved and set up here so its page mode is fixed before
            // navigation hands it to the page.
            var viewModel = AppContainer.Resolve<IssueReturnSelectViewModel>();
            viewModel.PageMode = IssueReturnPageMode.Issue;
            await NavigationService.NavigateToAsync<IssueReturnSelectViewModel>(viewModel);
        }

        private async void OnStockReturn()
        {
            var viewModel = AppContainer.Resolve<IssueReturnSelectViewModel>();
            // This matches the issue path except for the mode value, so any change to the
            // resolve-and-navigate steps must be made in both handlers.
            viewModel.PageMode = IssueReturnPageMode.Return;
            await NavigationService.NavigateToAsync<IssueReturnSelectViewModel>(viewModel);
        }

    }
}
