// Stand-in for Rg.Plugins.Popup.Pages.PopupPage: a content page shown over the page on top
// through PopupNavigation, with the settings the pages give it in XAML.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        public bool HasSystemPadding { get; set; } = true;

        public ScaleAnimation Animation { get; set; }

        /// <summary>
        /// A popup does not take back itself: Popup.SendBackPressed pops it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
    }
}
