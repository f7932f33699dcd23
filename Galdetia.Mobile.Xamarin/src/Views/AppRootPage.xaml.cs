using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppRootPage : MasterDetailPage
    {
        public AppRootPage()
        {
            // Builds the content declared in the page's XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
