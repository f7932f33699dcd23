/*
 * Code-behind for a summary page derived from BaseContentPage; the constructor just initializes
 * the compiled XAML components.
 */
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverPickSpreadSummaryPage : BaseContentPage
    {
        public SODriverPickSpreadSummaryPage()
        {
            InitializeComponent();
        }
    }
}
