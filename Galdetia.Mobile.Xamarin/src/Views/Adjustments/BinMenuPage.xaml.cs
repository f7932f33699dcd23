/*
 * Code-behind for a XAML page that derives from BaseContentPage and only loads its markup.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BinMenuPage : BaseContentPage
    {
        public BinMenuPage()
        {
            // Builds the controls declared in the XAML, so run it before touching them.
            InitializeComponent();
        }
    }
}
