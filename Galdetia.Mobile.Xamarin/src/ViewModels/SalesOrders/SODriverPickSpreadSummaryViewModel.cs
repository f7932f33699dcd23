/*
 * Groups an item's allocation lines into one row per order and shows them as a bindable list. The
 * caller passes a DriverQtySpreadParamsDTO to InitializeAsync, which sets ItemCode,
 * ItemDescription and Lines. The caller then awaits GetValue. That task stays pending until OnBack
 * runs, either from back navigation or through DoneCommand.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    /// <summary>
    /// Read-only view of how an item's picked quantity already sits across orders; GetValue()
    /// completes with true once the user leaves.
    /// </summary>
    public class SODriverPickSpreadSummaryViewModel : ViewModelBase
    {
        /// <summary>
        /// Always completed with true; later attempts to complete it are ignored.
        /// </summary>
        private TaskCompletionSource<bool> _diagResult = new TaskCompletionSource<bool>();

        #region View Properties

        private List<SOLineDTO> _allocationLines;

        private BindingList<SOPickQuantityDTO> _lines;

        private string _itemCode;

        private string _itemDescription;

        /// <summary>
        /// A blank or whitespace item code falls back to the plain heading; an item code of "A100"
        /// gives "A100 Quantity Summary".
        /// </summary>
        public override string Title =>
            string.IsNullOrWhiteSpace(this.ItemCode)
            ? "Quantity Summary"
            : $"{this.ItemCode} Quantity Summary";

        public string ItemCode
        {
            get => _itemCode;

            set
            {
                this.SetProperty(ref _itemCode, value);
                // Title is computed from ItemCode, so it needs its own change notice each time
                // ItemCode is set, or the header would keep showing the old text.
                OnPropertyChanged(nameof(Title));
            }
        }

        public string ItemDescription
        {
            get => _itemDescription;
            set => this.SetProperty(ref _itemDescription, value);
        }


        public BindingList<SOPickQuantityDTO> Lines
        {
            get => _lines;
            set => this.SetProperty(ref _lines, value);
        }

        #endregion

        public SODriverPickSpreadSummaryViewModel()
            : base(scannerEnabled: false)
        {
            this._lines = new BindingList<SOPickQuantityDTO>();
            BackNavigationEnabled = false;
        }

        #region Commands

        /// <summary>
        /// Done and back share one path, so both close the screen the same way.
        /// </summary>
        public ICommand DoneCommand => new Command(async () => await OnBack());

        #endregion

        protected override Task OnBack()
        {
            // TrySetResult is used rather than SetResult, so a second back or Done tap after the
            // task has completed does not throw.
            _diagResult.TrySetResult(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the same task on every call, so awaiting it after the screen has closed resumes
        /// at once with true.
        /// </summary>
        public Task<bool> GetValue() => _diagResult.Task;



        public override Task InitializeAsync(object parameter)
        {
            // Any other parameter type leaves Lines as the empty list made in the constructor and
            // the title at its plain default.
            if (parameter is DriverQtySpreadParamsDTO spreadParams)
            {
                this.ItemCode = spreadParams.LineGroup.ItemCode;
                this.ItemDescription = spreadParams.LineGroup.ItemDescription;
                this._allocationLines = spreadParams.LineGroup.SOLines;

                // Same grouping as the spread screen, but PickQty shows the quantity already
                // picked rather than a new spread.
                var lines = spreadParams.LineGroup.SOLines.GroupBy(g => new
                {
                    g.SOPOrderReturnID,
                    g.DocumentNumber,
                    g.CustomerName,
                    g.CustomerAccount,
                    g.CustomerAccountShortName
                })
                    .Select(g => new SOPickQuantityDTO()
                    {
                        SOPOrderReturnID = g.Key.SOPOrderReturnID,
                        DocumentNumber = g.Key.DocumentNumber,
                        CustomerAccount = g.Key.CustomerAccount,
                        CustomerName = g.Key.CustomerName,
                        CustomerAccountShortName = g.Key.CustomerAccountShortName,
                        AllocatedQty = g.Sum(x => x.AllocatedQty),
                        RequestedQty = g.Sum(x => x.AllocatedQty - x.QuantityPicked),
                        PickQty = g.Sum(x => x.QuantityPicked)
                    }
                ).ToList();

                // Rows keep the order in which each order first appears in SOLines. In each row,
                // RequestedQty plus PickQty equals AllocatedQty: allocations of 5 with 2 picked
                // and 4 with 4 picked give 9 allocated, 3 requested and 6 picked.
                this.Lines = new BindingList<SOPickQuantityDTO>(lines);
            }

            return Task.CompletedTask;
        }
    }
}
