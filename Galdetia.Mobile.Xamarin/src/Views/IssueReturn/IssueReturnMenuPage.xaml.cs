/*
 * Code-behind for a page derived from BaseContentPage whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.IssueReturn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueReturnMenuPage : BaseContentPage
    {
        public IssueReturnMenuPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
