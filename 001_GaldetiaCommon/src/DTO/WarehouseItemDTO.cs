namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A stock item held at a warehouse.
    /// </summary>
    public class WarehouseItemDTO
    {
    }
}
