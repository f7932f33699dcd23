/*
 * Base page that passes appearing, disappearing and back-button events on to a ViewModelBase
 * binding context. It also offers shared DevExpress grid handlers for column setup and cell text
 * formatting.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DevExpress.XamarinForms.DataGrid;

using Galdetia.Common.Extensions;
using Galdetia.Mobile.Xamarin.CustomControls;
using Galdetia.Mobile.Xamarin.ViewModels;
using Galdetia.Mobile.Xamarin.ViewModels.Base;



namespace Galdetia.Mobile.Xamarin.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class BaseContentPage : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();

            (BindingContext as ViewModelBase)?.OnAppearing();
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            (BindingContext as ViewModelBase)?.OnDisappearing();
        }


        protected override bool OnBackButtonPressed()
        {
            // When the binding context is a ViewModelBase, its answer is returned as is, so a
            // false from it skips the base handling; the base runs only otherwise.
            return (BindingContext as ViewModelBase)?.OnBackButtonPressed() ?? base.OnBackButtonPressed();
        }


        protected virtual void OnGridBindingContextChanged(object sender, EventArgs e)
        {
            // Senders of any other type are ignored.
            if (sender is DraradorGridView view)
            {
                view.SetupGridColumns();
            }
        }


        protected virtual void OnCustomizeCellDisplayText(object sender, CustomizeCellDisplayTextEventArgs e)
        {
            // Format decimal point number based on number of decimals received in value itself (base drarador/firm's setting)
            if (e.Value is decimal valueDeci)
            {
                // If GetDecimalPlaces returns 2 for 12.50m, the format is "F2" and the text is
                // "12.50".
                e.DisplayText = valueDeci.ToString($"F{valueDeci.GetDecimalPlaces()}");
            }
            // Format long number with comma separator based on culture
            else if (e.Value is long valueLong)
            {
                // This always shows two decimals: 1234567 becomes "1,234,567.00" under en-US.
                e.DisplayText = valueLong.ToString("n2");
            }
        }
    }
}
