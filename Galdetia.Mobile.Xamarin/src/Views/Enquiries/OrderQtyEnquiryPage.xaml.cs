/*
 * Code-behind for a XAML-compiled page derived from BaseContentPage; it only loads its
 * markup-defined layout.
 */
using Galdetia.Mobile.Xamarin.Views.Base;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Enquiries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderQtyEnquiryPage : BaseContentPage
    {
        public OrderQtyEnquiryPage()
        {
            // Builds the controls declared in XAML, so named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
