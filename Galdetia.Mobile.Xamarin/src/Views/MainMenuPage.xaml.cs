/*
 * Code-behind for a main menu page whose layout comes from compiled XAML; it adds no logic itself.
 */
using Galdetia.Mobile.Xamarin.ViewModels;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuPage : BaseContentPage
    {
        public MainMenuPage()
        {
            // Builds the controls declared in the paired XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
