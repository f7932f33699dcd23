/*
 * Code-behind for a login page whose XAML is compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BaseContentPage
    {
        public LoginPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
