/*
 * Home page view built on BaseContentPage, with its XAML compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : BaseContentPage
    {
        public HomePage()
        {
            // Builds the XAML-declared elements, which cannot be used before this call.
            InitializeComponent();
        }
    }
}
