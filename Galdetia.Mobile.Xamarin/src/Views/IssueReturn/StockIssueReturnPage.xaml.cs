/*
 * Code-behind for a XAML-compiled page that only builds its markup-defined UI.
 */
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.IssueReturn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockIssueReturnPage : Views.Base.BaseContentPage
    {
        public StockIssueReturnPage()
        {
            // Builds the controls declared in the XAML; without it the page stays empty.
            InitializeComponent();
        }
    }
}
