using Galdetia.Common;
using Galdetia.Common.Response.Config;
using Galdetia.Common.Response.Create;
using Galdetia.Mobile.Xamarin.Models;
using Galdetia.Mobile.Xamarin.ViewModels.Lookups;
using Galdetia.Mobile.Xamarin.Views.Base;
using Galdetia.Common.Response.Enums;
using Galdetia.Common.Response.Get;
using Galdetia.Mobile.Xamarin.Services;
using Galdetia.Mobile.Xamarin.ViewModels.Master;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.Adjustments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferSelectPage : BaseContentPage
    {
        /// <summary>
        /// Sets no BindingContext, so the XAML bindings resolve against whatever context the page
        /// receives.
        /// </summary>
        public TransferSelectPage()
        {
            // The controls and bindings exist only after this call.
            InitializeComponent();
        }
    }
}
