/*
 * Code-behind for a XAML-compiled page derived from BaseContentPage, adding no logic beyond
 * building its markup.
 */
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;

namespace Galdetia.Mobile.Xamarin.Views.Enquiries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllocationEnquiryPage : BaseContentPage
    {
        public AllocationEnquiryPage()
        {
            // Creates the XAML-declared controls, which are unavailable before this call.
            InitializeComponent();
        }
    }
}
