using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// A lot or serial recorded against a handheld transaction.
    /// </summary>
    public class BSMTraceableTransaction
    {
        public long ID { get; set; }
        /// <summary>
        /// BSMTransactionID may be null. BatchReference is the other link back to the batch the row
        /// came in with.
        /// </summary>
        public long? BSMTransactionID { get; set; }
        public string BatchReference { get; set; }
        public bool Deleted { get; set; }
        public bool Confirmed { get; set; }
        /// <summary>
        /// BatchNumber and SerialNumber are both plain strings, and either may be empty.
        /// </summary>
        public string BatchNumber { get; set; }
        public long BinItemID { get; set; }
        /// <summary>
        /// ExpDate here is a DateTime?, whereas BSMTransaction holds its ExpDate as a string.
        /// </summary>
        public DateTime? ExpDate { get; set; }
        public decimal Quantity { get; set; }
        public DateTime? SellByDate { get; set; }
        public string SerialNumber { get; set; }
        public long StockItemID { get; set; }
        public long TraceableItemID { get; set; }
    }
}
