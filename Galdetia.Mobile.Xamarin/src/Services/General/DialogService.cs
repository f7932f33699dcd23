using System.Threading.Tasks;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Services.General
{
    /// <summary>
    /// Alerts on the page on top. A toast is an action sheet with the message as its title and
    /// no buttons, left open without waiting for it.
    /// </summary>
    public class DialogService : IDialogService
    {
        private static Page PageOnTop => NavigationService.GetPageOnTop() ?? Application.Current.MainPage;

        public Task ShowDialog(string message, string title, string buttonLabel = "OK")
        {
            return PageOnTop.DisplayAlert(title, message, buttonLabel);
        }

        public Task<bool> ShowConfirmDialog(string message, string title, string confirmCaption = "YES", string cancelCaption = "NO")
        {
            return PageOnTop.DisplayAlert(title, message, confirmCaption, cancelCaption);
        }

        public void ShowToast(string message)
        {
            _ = PageOnTop.DisplayActionSheet(message, null, null);
        }
    }
}
