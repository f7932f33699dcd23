/*
 * Code-behind for a modal page whose layout lives entirely in its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SODriverPickGroupModalPage : Galdetia.Mobile.Xamarin.Views.Base.BaseContentPage
    {
        public SODriverPickGroupModalPage()
        {
            // Builds the controls declared in XAML; must run before any of them is used.
            InitializeComponent ();
        }
    }
}
