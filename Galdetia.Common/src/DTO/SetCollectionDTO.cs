/*
 * Carries collection details for one order: document number, parcel count, customer, bay code and
 * optional ID, string order ID, user and optional despatch receipt ID.
 */
namespace Galdetia.Common.DTO
{
    public class SetCollectionDTO
    {
        public string DocumentNo { get; set; }
        public long NumberOfParcels { get; set; }
        public string CustomerAccountName { get; set; }
        public string CollectionBayCode { get; set; }
        public long? CollectionBayId { get; set; }
        public string SalesOrderId { get; set; }
        public string UserName { get; set; }
        public long? SOPDespatchReceiptId { get; set; }
    }
}
