namespace Galdetia.Common.Constants
{
    /// <summary>
    /// How an external barcode table is joined to the stock item; the values match the settings'
    /// BarcodeMappingType, where 1 joins on the item's ID and 2 on its code.
    /// </summary>
    public enum BarcodeExternalMappingType
    {
        Code = 1,
        ItemCode = 2
    }
}
