/*
 * Code-behind for a page whose XAML layout is compiled at build time.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SoundsPage : BaseContentPage
    {
        public SoundsPage()
        {
            // Builds the XAML-declared controls before the page is used.
            InitializeComponent();
        }
    }
}
