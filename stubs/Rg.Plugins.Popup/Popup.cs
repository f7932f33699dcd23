// Stand-in for Rg.Plugins.Popup.Popup: what an Android activity hands its back key to.
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>
        /// With a popup shown, back goes to it: unless its page handles back, the popup is popped, and
        /// true is answered. With none, the activity's own back handler runs and false is answered.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }

            if (!popup.SendBackButtonPressed())
            {
                PopupNavigation.Instance.PopAsync();
            }
            return true;
        }
    }
}
