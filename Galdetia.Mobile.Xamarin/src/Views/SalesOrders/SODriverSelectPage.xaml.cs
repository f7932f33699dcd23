/*
 * Code-behind for a selection page on BaseContentPage; the constructor does nothing beyond
 * initializing the compiled XAML.
 */
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverSelectPage : BaseContentPage
    {
        public SODriverSelectPage()
        {
            InitializeComponent();
        }
    }
}
