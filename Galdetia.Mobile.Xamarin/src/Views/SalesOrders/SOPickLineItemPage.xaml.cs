/*
 * Page code-behind deriving from BaseContentPage; its layout is XAML compiled at build time and
 * loaded on construction.
 */
using Galdetia.Mobile.Xamarin.Behaviors;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SOPickLineItemPage : BaseContentPage
    {
        public SOPickLineItemPage()
        {
            // Builds the XAML-declared controls; fields for named elements stay null until this
            // returns.
            InitializeComponent();
        }
    }
}
