using Galdetia.Mobile.Xamarin.Models;

namespace Galdetia.Mobile.Xamarin.ViewModels.SalesOrders
{
    /// <summary>
    /// What the driver pick page hands to the quantity spread and spread summary pages: the line
    /// group being picked and the quantity to spread over its orders.
    /// </summary>
    public class DriverQtySpreadParamsDTO
    {
        public SOLineGroup LineGroup { get; set; }
        public decimal PickQuantity { get; set; }
    }
}
