/*
 * Validates pick quantities typed into a DevExpress data grid, both for inline cell edits and for
 * the grid's edit form. Inline edits reject negative values and values above the row's
 * RequestedQty. Accepted values are written straight into the row's SOPickQuantityDTO, and error
 * text is shown in an alert. The edit form checks entries against the row's AllocatedQty and the
 * view model's total PickQuantity, and reports its errors under the PickQty field.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.ViewModels.SalesOrders;
using Galdetia.Mobile.Xamarin.Views.Base;
using DevExpress.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galdetia.Mobile.Xamarin.Views.SalesOrders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SODriverPickQtySpreadPage : BaseContentPage
    {
        public SODriverPickQtySpreadPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only PickQty edits on SOPickQuantityDTO rows are checked; other fields and item types
        /// pass through untouched.
        /// </summary>
        private void grid_ValidateCell(object sender, DataGridValidationEventArgs e)
        {
            if (e.Item is SOPickQuantityDTO sOPickQuantityDTO && e.FieldName == "PickQty")
            {
                // For example, "2.5" parses to 2.5; with RequestedQty 2 it fails the second check
                // and the DTO keeps its old value.
                if (decimal.TryParse(e.NewValue.ToString(), out decimal pickQty))
                {
                    if (pickQty < 0)
                    {
                        // Setting ErrorContent and returning leaves the DTO unchanged; zero passes
                        // this check.
                        e.ErrorContent = "The value must be positive.";
                        return;
                    }
                    if (pickQty > sOPickQuantityDTO.RequestedQty)
                    {
                        e.ErrorContent = "The value exceeds Requested Quantity.";
                        return;
                    }
                }
                else
                {
                    // Text that does not parse, such as an empty cell, is stored as 0 rather than
                    // rejected.
                    pickQty = 0;
                }
                // The handler writes the value here itself, so the DTO changes as soon as the edit
                // passes.
                sOPickQuantityDTO.PickQty = pickQty;
            }
        }

        private void grid_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // The returned task is not awaited, so the handler returns before the alert is
            // dismissed.
            DisplayAlert("Input Error", e.ErrorContent, "OK");
        }

        private void grid_Tap(object sender, DataGridGestureEventArgs e)
        {

        }

        /// <summary>
        /// Works on the form's value dictionary rather than the DTO and writes nothing back; an
        /// unparsable PickQty adds no error.
        /// </summary>
        private void EditForm_ValidateCell(object sender, EditFormValidationEventArgs e)
        {
            var vm = BindingContext as SODriverPickQtySpreadViewModel;
            if (decimal.TryParse(e.Values["PickQty"].ToString(), out decimal pickQty))
            {
                if (pickQty < 0)
                {
                    e.Errors.Add("PickQty", "The value must be positive.");
                }
                if (pickQty > (decimal)e.Values["AllocatedQty"])
                {
                    e.Errors.Add("PickQty", "The value exceeds Requested Quantity.");
                }
                else if (pickQty > vm.PickQuantity)
                {
                    // Reached only when the AllocatedQty check passes; for example, allocated 10,
                    // total 6, entry 8 fails here.
                    e.Errors.Add("PickQty", $"The value cannot be greater than total Pick Quantity ({vm.PickQuantity})");
                }
            }

        }
    }
}
