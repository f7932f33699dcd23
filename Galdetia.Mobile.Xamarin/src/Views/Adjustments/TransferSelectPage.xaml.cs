/*
 * Code-behind for a page whose layout comes entirely from its compiled XAML; the constructor only
 * builds that markup.
 */
using Galdetia.Common;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.Views.Base;
using Galdetia.Mobile.Xamarin.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferSelectPage : BaseContentPage
    {
        public TransferSelectPage()
        {
            // Builds the XAML-defined controls, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
