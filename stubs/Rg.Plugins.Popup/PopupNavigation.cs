// Stand-in for Rg.Plugins.Popup.Services.PopupNavigation and its contract: the stack of popups
// shown over the page on top. Pushing makes a popup appear and popping makes it disappear, as the
// platform would; a host shows PopupStack's last page on top.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        private class PopupStackNavigation : IPopupNavigation
        {
            private readonly List<PopupPage> _popupStack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => _popupStack.AsReadOnly();

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                _popupStack.Add(page);
                // As the platform does, the popup belongs to the application while it is shown, so the
                // activity enables it (its alerts are sent) as it appears.
                page.Parent = Application.Current;
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                if (_popupStack.Count == 0)
                {
                    throw new InvalidOperationException("There is no popup to pop.");
                }

                PopupPage page = _popupStack[_popupStack.Count - 1];
                _popupStack.RemoveAt(_popupStack.Count - 1);
                page.SendDisappearing();
                page.Parent = null;
                return Task.CompletedTask;
            }
        }
    }
}
