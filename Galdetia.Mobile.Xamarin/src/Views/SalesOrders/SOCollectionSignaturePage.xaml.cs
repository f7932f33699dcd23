/*
 * Code-behind for a signature page that loads its compiled XAML and hands the signature view to
 * the bound view model whenever a stroke completes.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galdetia.Mobile.Xamarin.Views.Base;
using Galdetia.Mobile.Xamarin.ViewModels.SalesOrders;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SOCollectionSignaturePage : BaseContentPage
	{
		public SOCollectionSignaturePage()
		{
			InitializeComponent();
		}

        private async void signatureView_StrokeCompleted(object sender, EventArgs e) {
            // If the binding context is null or another type, the stroke is ignored.
            if (BindingContext is SOCollectionSignatureViewModel vm) {
                await vm.OnStrokeCompleted(signatureView);
            }
        }
    }
}
