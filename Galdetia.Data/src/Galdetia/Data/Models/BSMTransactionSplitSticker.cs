using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// The quantity of a split sticker used by a handheld transaction.
    /// </summary>
    public class BSMTransactionSplitSticker
    {
        public long ID { get; set; }
        public long BSMTransactionID { get; set; }
        public long BSMSplitStockStickerID { get; set; }
        public string BatchReference { get; set; }
        /// <summary>
        /// Quantity is the part of the sticker this transaction used, so one sticker can appear in
        /// several rows.
        /// </summary>
        public decimal Quantity { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// Deleted, Despatched and Printed are independent flags.
        /// </summary>
        public bool Despatched { get; set; }
        public bool Printed { get; set; }
        public long SOPOrderReturnLineID { get; set; }
        public long SOPOrderAllocationLineID { get; set; }
        public DateTime? LastUpdated { get; set; }
    }
}
