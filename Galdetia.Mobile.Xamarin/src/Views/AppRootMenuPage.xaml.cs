using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppRootMenuPage : BaseContentPage
    {
        /// <summary>
        /// The root page's side menu; its binding context is the root view model's MenuViewModel.
        /// </summary>
        public AppRootMenuPage()
        {
            InitializeComponent();
        }
    }
}
