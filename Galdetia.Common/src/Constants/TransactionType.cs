/*
 * Transaction kinds with explicit values 1 to 29 and 36. No member has 0, so an unset value
 * matches none.
 */
namespace Galdetia.Common.Constants
{
    public enum TransactionType
    {
        InternalIssue =1,
        Transfer =2,
        StockCount =3,
        POReceipt =4,
        BinChange =5,
        StockIn =6,
        PurchaseOrder =7,
        SalesOrder =8,
        Split=9,
        SalesOrderPick =10,
        SalesOrderDespatch =11,
        LabelPrint =12,
        BinLabelPrint =13,
        WriteOff =14,
        Build =15,
        BuildForPick =16,
        PriceChange =17,
        CreateSalesOrder =18,
        InternalReturn =19,
        CreateBin =20,
        DeleteBin =21,
        UpdateBin = 22,
        FreeStockCount =23,
        BillOfMaterial =24,
        TransitTransfer =25,
        CreateSplitSticker =26,
        AllocateOrder =27,
        AllocateOrderItem =28,
        DisassembleBillOfMaterial =29,
        /// <summary>
        /// PackLabelPrint jumps to 36; values 30 to 35 have no member.
        /// </summary>
        PackLabelPrint =36,
        // The same types under the names the services and the app use
        Receipt = StockCount,
        SalesOrderAllocation = SalesOrder,
        Synchronisation = SalesOrderPick,
        OrderPick = SalesOrderPick,
        SOPicked = SalesOrderPick,
        PieceQtyPick = SalesOrderPick,
        Despatch = SalesOrderDespatch,
        DespatchSalesOrder = SalesOrderDespatch,
        SODespatch = SalesOrderDespatch
    }
}
