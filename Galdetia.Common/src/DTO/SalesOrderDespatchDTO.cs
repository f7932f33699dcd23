/*
 * Extends a sales order header with despatch lines, transactions and carton, area, weight and
 * volume totals. It resolves a batch reference from a set value, the first despatch transaction or
 * a new GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galdetia.Common.Constants;

namespace Galdetia.Common.DTO
{
    public class SalesOrderDespatchDTO : SalesOrderDTO
    {
        public string BatchReference
        {
            get
            {
                if (!string.IsNullOrEmpty(_batchReference))
                {
                    return _batchReference;
                }
                // Transactions must be set before BatchReference is read while no reference is
                // stored, since Where on a null list throws ArgumentNullException.
                var despatchTransactions = Transactions.Where(t => t.TransactionTypeID == (long)TransactionType.SalesOrderDespatch).ToList();
                if (despatchTransactions.Any())
                {
                    _batchReference = despatchTransactions.First().BatchReference;
                }
                else
                {
                    // The result is cached, so repeat reads match; setting null or empty makes the
                    // next read resolve again.
                    _batchReference = Guid.NewGuid().ToString();
                }
                return _batchReference;
            }
            set
            {
                _batchReference = value;
            }
        }
        private string _batchReference;
        public List<TransactionDTO> Transactions { get; set; }
        public List<SODespatchLineDTO> Lines { get; set; }
        public decimal TotalCartons { get; set; }
        public decimal TotalSqauredMetres { get; set; }
        public decimal TotalWeight { get; set; }
        public decimal TotalCubicMeters { get; set; }
    }
}
