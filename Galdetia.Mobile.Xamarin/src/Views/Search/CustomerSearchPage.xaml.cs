/*
 * Page code-behind that only loads its XAML-declared layout, which the attribute compiles at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Search
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerSearchPage : Base.BaseContentPage
    {
        public CustomerSearchPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
