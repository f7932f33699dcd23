/*
 * Code-behind for a compiled XAML page derived from BaseContentPage; it adds nothing beyond
 * loading its markup.
 */
using System.Reactive.Linq;
using Autofac;
using Galdetia.Mobile.Xamarin.Views.Base;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Views.Search
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class StockSearchBySupplierPage : BaseContentPage
    {
        
        public StockSearchBySupplierPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            this.InitializeComponent();
        }    
    }
}
