/*
 * Code-behind for a XAML page that derives from BaseContentPage; its constructor only loads the
 * compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BinMovementPage : BaseContentPage
    {
        public BinMovementPage()
        {
            // Builds the XAML-defined elements; any code added later must run after this call to
            // find them.
            InitializeComponent();
        }
    }
}
