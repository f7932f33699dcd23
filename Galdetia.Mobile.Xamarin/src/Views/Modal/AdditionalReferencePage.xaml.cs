/*
 * Code-behind for a page whose markup is compiled at build time, since XamlCompilation is set to
 * Compile.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Galdetia.Mobile.Xamarin.Views.Modal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdditionalReferencePage : BaseContentPage
    {
        public AdditionalReferencePage()
        {
            // Builds the controls declared in the page's XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
