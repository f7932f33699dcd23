/*
 * Code-behind for a BaseContentPage subclass whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class StockInPage : global::Galdetia.Mobile.Xamarin.Views.Base.BaseContentPage
    {
        
        public StockInPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
