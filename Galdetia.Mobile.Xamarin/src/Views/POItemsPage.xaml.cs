using Galdetia.Common;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Views.Base;
using Xamarin.Forms;
using Galdetia.Mobile.Xamarin.ViewModels;

namespace Galdetia.Mobile.Xamarin.Views
{
    public partial class POItemsPage : BaseContentPage
    {
        public POItemsPage()
        {
            // Builds the page from POItemsPage.xaml; without this call the page shows none of its
            // controls.
            InitializeComponent();
        }
    }
}
