/*
 * Code-behind for a compiled XAML page that only loads its layout when constructed.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BinAddItemPage : BaseContentPage
    {
        public BinAddItemPage() { 
            // Builds the controls declared in XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
