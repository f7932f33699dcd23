/*
 * Code-behind for a XAML page based on BaseContentPage; it only loads its compiled markup when
 * constructed.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SOSetCollectionBayPage : BaseContentPage
    {
        public SOSetCollectionBayPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
