/*
 * Lets a driver split one picked quantity of an item across the sales orders that share it, then
 * hands back a quantity for each allocation line through the task from GetValue. InitializeAsync
 * groups the item's SO lines by order into grid rows, and each row's RequestedQty is the unpicked
 * remainder of that order's allocations. Double-tapping a row fills it from RemainingQuantity or
 * returns its quantity. OnSet maps each order's quantity onto its allocation lines and completes
 * the shared task with a dictionary keyed by allocation line ID, while OnBack completes it with
 * null. InitializeAsync must run before OnSet, since _allocationLines is only assigned there.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    public class SODriverPickQtySpreadViewModel : ViewModelBase
    {
        /// <summary>
        /// Completed exactly once, by OnSet or OnBack; a second result is ignored.
        /// </summary>
        private TaskCompletionSource<Dictionary<long, decimal>> _diagResult = new TaskCompletionSource<Dictionary<long, decimal>>();

        #region View Properties

        /// <summary>
        /// Raw allocation lines kept from InitializeAsync so OnSet can turn order-level row
        /// quantities back into per-allocation quantities.
        /// </summary>
        private List<SOLineDTO> _allocationLines;

        private BindingList<SOPickQuantityDTO> _lines;

        private SOPickQuantityDTO _selectedLine;

        private string _itemCode;

        private string _itemDescription;

        /// <summary>
        /// Total to spread; RemainingQuantity starts equal to it and the grid taps move amounts
        /// between it and the rows.
        /// </summary>
        private decimal _pickQuantity;

        private decimal _remainingQuantity;

        public override string Title =>
            string.IsNullOrWhiteSpace(this.ItemCode)
            ? "Quantity spread"
            : $"{this.ItemCode} quantity spread";

        public string ItemCode
        {
            get => _itemCode;

            set
            {
                this.SetProperty(ref _itemCode, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        public string ItemDescription
        {
            get => _itemDescription;
            set => this.SetProperty(ref _itemDescription, value);
        }

        public decimal PickQuantity
        {
            get => _pickQuantity;
            set => this.SetProperty(ref _pickQuantity, value);
        }

        public decimal RemainingQuantity
        {
            get => _remainingQuantity;
            set => this.SetProperty(ref _remainingQuantity, value);
        }

        public BindingList<SOPickQuantityDTO> Lines
        {
            get => _lines;
            set => this.SetProperty(ref _lines, value);
        }

        public SOPickQuantityDTO SelectedLine
        {
            get => _selectedLine;
            set => this.SetProperty(ref _selectedLine, value);
        }



        /// <summary>
        /// True only when something is being picked and the row quantities add up to exactly that
        /// amount; for example, PickQuantity 10 with rows of 6 and 4 is valid, but 6 and 3 is not.
        /// </summary>
        public bool IsSpreadValid
        {
            get => this.PickQuantity > 0 && this.PickQuantity == this.Lines.Sum(l => l.PickQty);
        }

        #endregion

        public SODriverPickQtySpreadViewModel()
            : base(scannerEnabled: false)
        {
            this._lines = new BindingList<SOPickQuantityDTO>();
            BackNavigationEnabled = false;
        }

        #region Commands

        public ICommand GridDoubleTappedCommand => new Command(OnGridDoubleTap);

        public ICommand SetCommand => new Command(OnSet);



        /// <summary>
        /// Each tap either fills or empties a row; for example, with a row of Requested 8 and
        /// Picked 0 and Remaining 5, the second branch sets Picked to 5 and Remaining to 0, and a
        /// second tap falls to the third branch, which returns 5 to Remaining and zeroes the row.
        /// </summary>
        private void OnGridDoubleTap(object sender)
        {
            if (sender is DevExpress.XamarinForms.DataGrid.DataGridGestureEventArgs gestureArgs)
            {
                if (gestureArgs.Item is SOPickQuantityDTO item && item != null)
                {
                    // Room still open on this row; zero or less means the row is already full, and
                    // only the emptying branch can then apply.
                    var lineQuantityMax = item.RequestedQty - item.PickQty;
                    if (RemainingQuantity >= lineQuantityMax && lineQuantityMax > 0)
                    {
                        item.PickQty += lineQuantityMax;
                        RemainingQuantity -= lineQuantityMax;
                    }
                    else if (RemainingQuantity > 0 && RemainingQuantity < lineQuantityMax && lineQuantityMax > 0)
                    {
                        item.PickQty += RemainingQuantity;
                        RemainingQuantity = 0;
                    }
                    else if (RemainingQuantity < PickQuantity && item.PickQty > 0)
                    {
                        RemainingQuantity += item.PickQty;
                        item.PickQty = 0;
                    }

                    // Hint that the item was updated and force the grid to refresh
                    this.Lines.ResetItem(this.Lines.IndexOf(item));
                }
            }
        }

        /// <summary>
        /// Builds the result only for a valid spread; otherwise it shows an error and leaves the
        /// task pending so the user can adjust and try again.
        /// </summary>
        private async void OnSet()
        {
            if (this.IsSpreadValid)
            {
                var allocsWithQtys = new List<SOLineQtyPair>();

                foreach (var item in this.Lines)
                {
                    // Ordered by allocation line ID so the spread helper fills the lowest IDs
                    // first.
                    List<SOLineDTO> allocsByOrder = this._allocationLines
                        .Where(x => x.SOPOrderReturnID == item.SOPOrderReturnID)
                        .OrderBy(x => x.SOPAllocationLineID)
                        .ToList();

                    // A single allocation line takes the whole row quantity without the
                    // remaining-quantity cap that the helper applies.
                    if (allocsByOrder.Count == 1)
                    {
                        allocsWithQtys.Add(new SOLineQtyPair()
                        {
                            SOLineId = allocsByOrder.First().SOPAllocationLineID,
                            PickedQty = item.PickQty
                        });
                    }
                    else
                    {
                        allocsWithQtys.AddRange(SpreadOrderQuantityToAllocations(allocsByOrder, item.PickQty));
                    }
                }

                // TrySetResult keeps only the first completion, so a repeated Set after success
                // changes nothing.
                _diagResult.TrySetResult(allocsWithQtys.ToDictionary(x => x.SOLineId, y => y.PickedQty));
            }
            else
            {
                await this.DialogService.ShowDialog(
                    $"Picked quantity of {this.PickQuantity} isn't spread correctly.",
                    "Error",
                    "OK");
            }
        }

        #endregion

        #region Spread Helpers

        /// <summary>
        /// Greedy fill in list order: each allocation takes the smaller of its unpicked quantity
        /// and what is left; for example, remainders of 4 and 6 with 7 to place give 4 and 3.
        /// Allocations with nothing unpicked get no entry, and any quantity beyond the total
        /// remaining is not assigned.
        /// </summary>
        private List<SOLineQtyPair> SpreadOrderQuantityToAllocations(List<SOLineDTO> allocations, decimal orderAssignedQty)
        {
            List<SOLineQtyPair> allocsWithQtys = new List<SOLineQtyPair>();

            allocations.ForEach(a =>
            {
                var allocRemainingQty = a.AllocatedQty - a.QuantityPicked;
                if (allocRemainingQty > 0 && orderAssignedQty > 0)
                {
                    var pickQty = Math.Min(allocRemainingQty, orderAssignedQty);
                    allocsWithQtys.Add(new SOLineQtyPair() { SOLineId = a.SOPAllocationLineID, PickedQty = pickQty });
                    orderAssignedQty -= pickQty;
                }
            });

            return allocsWithQtys;
        }

        #endregion

        /// <summary>
        /// Completing with null lets the awaiter of GetValue tell a cancelled spread from a set
        /// one.
        /// </summary>
        protected override Task OnBack()
        {
            _diagResult.TrySetResult(null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the same task on every call; it completes once, from OnSet or OnBack.
        /// </summary>
        public Task<Dictionary<long, decimal>> GetValue() => _diagResult.Task;



        public override Task InitializeAsync(object parameter)
        {
            // Any other parameter type leaves the grid empty and the quantities at zero.
            if (parameter is DriverQtySpreadParamsDTO spreadParams)
            {
                this.PickQuantity = spreadParams.PickQuantity;
                this.RemainingQuantity = spreadParams.PickQuantity;
                this.ItemCode = spreadParams.LineGroup.ItemCode;
                this.ItemDescription = spreadParams.LineGroup.ItemDescription;
                this._allocationLines = spreadParams.LineGroup.SOLines;

                // One row per order and customer combination; AllocatedQty sums the allocations,
                // and RequestedQty sums only their unpicked parts, which caps how much a tap can
                // put on the row.
                var lines = spreadParams.LineGroup.SOLines.GroupBy(g => new
                {
                    g.SOPOrderReturnID,
                    g.DocumentNumber,
                    g.CustomerAccount,
                    g.CustomerName,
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
                        RequestedQty = g.Sum(x => x.AllocatedQty - x.QuantityPicked)
                    }
                ).ToList();

                this.Lines = new BindingList<SOPickQuantityDTO>(lines);
            }

            return Task.CompletedTask;
        }
    }
}
