/*
 * Code-behind for a modal page with compiled XAML; it inherits all behaviour from BaseContentPage.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Modal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BarcodeCapturePage : BaseContentPage
    {
        public BarcodeCapturePage()
        {
            // Builds the controls declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
