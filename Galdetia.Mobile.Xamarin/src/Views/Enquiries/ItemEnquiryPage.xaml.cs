/*
 * Code-behind for a page whose XAML is compiled at build time; its constructor only loads that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.Enquiries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemEnquiryPage : BaseContentPage
    {
        public ItemEnquiryPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page stays
            // empty.
            InitializeComponent();

        }

    }
}
