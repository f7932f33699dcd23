/*
 * Declares awaitable message and confirm dialogs whose button captions default to OK, YES and NO,
 * plus a toast that returns void.
 */
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.General.Contracts
{
    public interface IDialogService
    {
        Task ShowDialog(string message, string title, string buttonLabel = "OK");
        Task<bool> ShowConfirmDialog(string message, string title, string confirmCaption = "YES", string cancelCaption = "NO");
        void ShowToast(string message);
    }
}
