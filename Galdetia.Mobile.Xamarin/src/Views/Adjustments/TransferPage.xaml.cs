/*
 * Code-behind for a page whose XAML is compiled at build time and turned into controls when the
 * page is constructed.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferPage : BaseContentPage
    {
        public TransferPage()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
