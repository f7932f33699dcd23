/*
 * Code-behind for a XAML page derived from BasePopupPage; its own constructor only loads the
 * compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Galdetia.Mobile.Xamarin.Views.Base;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Internals;

namespace Galdetia.Mobile.Xamarin.Views.Modal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionBaySelectPage: BasePopupPage
    {
        public CollectionBaySelectPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this call.
            InitializeComponent ();
        }
    }
}
