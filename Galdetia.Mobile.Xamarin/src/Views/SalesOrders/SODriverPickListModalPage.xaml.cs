/*
 * Code-behind for a modal page built on BaseContentPage; its constructor only loads the compiled
 * XAML layout.
 */
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverPickListModalPage : BaseContentPage
    {
        public SODriverPickListModalPage()
        {
            InitializeComponent();
        }
    }
}
