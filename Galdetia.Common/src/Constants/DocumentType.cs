/*
 * Document kinds with explicit values 0 to 9; SalesOrder (0) is the default, so an unset field
 * reads as a sales order.
 */
namespace Galdetia.Common.Constants
{
    public enum DocumentType
    {
        SalesOrder =0,
        SalesReturn =1,
        ProFormaInvoice =2,
        Quotation=3,
        RepeatTemplate =4,
        TaxOnlyInvoice =5,
        TaxOnlyCreditNote =6,
        TEmailOrder =7,
        Invoice = 8,
        CreditNote =9
    }
}
