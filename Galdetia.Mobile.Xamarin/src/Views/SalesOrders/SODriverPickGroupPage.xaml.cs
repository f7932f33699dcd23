/*
 * Code-behind for a compiled XAML page built on BaseContentPage, whose constructor only loads its
 * markup.
 */
using Galdetia.Mobile.Xamarin.Views.Base;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverPickGroupPage : BaseContentPage
    {
        public SODriverPickGroupPage()
        {
            // Creates the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
