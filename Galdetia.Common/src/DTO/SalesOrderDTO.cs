/*
 * Carries a sales order header: order, warehouse and customer identifiers, document number, date,
 * customer names, line counts, unpicked and back-order figures, status, despatch flags and a
 * signature. Four properties carry DraradorGridColumn, and SalesOrderDespatchDTO extends this
 * class.
 */
using System;
using Galdetia.Common.Constants;
using Galdetia.Common.Attributes;

namespace Galdetia.Common.DTO
{
    public class SalesOrderDTO
    {

        public long SOPOrderReturnId { get; set; }
        public long? WarehouseId { get; set; }

        public long CustomerId { get; set; }
        private string _documentNumber;
        [DraradorGridColumn("Doc. No", "DocumentNumber",ColumnType.Text, true, true, 3)]
        public string DocumentNumber
        {
            get
            {
                return _documentNumber;
            }
            set
            {
                // Leading zeros are stripped on set: "000123" is stored as "123", an all-zero
                // "0000" becomes an empty string, and null stays null through the null-conditional
                // call.
                _documentNumber = value?.TrimStart('0');
            }
        }

        /// <summary>
        /// Unlike the other grid columns, this one also passes the format text dd/MM/yy.
        /// </summary>
        [DraradorGridColumn("Date", "OrderDate", ColumnType.Date, true, true, 3, "dd/MM/yy")]
        public DateTime OrderDate { get; set; }
        public string RaisedBy { get; set; }
        public string CustomerAccount { get; set; }

        [DraradorGridColumn("Customer", "CustomerAccountShortName", ColumnType.Text, true, true, 4)]
        public string CustomerAccountShortName { get; set; }

        public string CustomerName { get; set; }

        [DraradorGridColumn("Lines", "NoOfLines", ColumnType.Number, true, true, 2)]
        public int NoOfLines { get; set; }

        public decimal Unpicked { get; set; }

        public int BackOrder { get; set; }

        public long DocumentStatusId { get; set; }

        public bool PartShip { get; set; }

        public bool IsFullyDespatched { get; set; }

        public int TotalLines { get; set; }

        public byte[] Signature { get; set; }
    }
}
