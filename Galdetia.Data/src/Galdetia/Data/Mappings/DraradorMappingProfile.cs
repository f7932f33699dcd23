/*
 * Registers AutoMapper maps from data-layer entities and database views to the shared DTOs, and
 * back again through ReverseMap on most of them. AutoMapper pairs members by name unless a
 * ForMember gives a source, so most maps need no setup; the ForMember calls rename keys, convert
 * types or derive values, such as a bin item's Qty being its confirmed plus unconfirmed stock (3 +
 * 2 gives 5) and a collection view's DocumentNo losing its leading zeros. The maps take effect
 * only once this profile is added to a mapper configuration, and several source types share one
 * DTO, so the types passed to Map choose the pair.
 */
using AutoMapper;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;

namespace Galdetia.Data.Mappings
{
    public class DraradorMappingProfile : Profile
    {
        public DraradorMappingProfile()
        {
            //server common start
            CreateMap<BSMUser, UserDTO>()
               .ReverseMap();
            CreateMap<BSMWriteOffCategoryVw, WriteOffReasonDTO>()
              .ReverseMap();
            CreateMap<BSMUserToken, TokenDTO>()
               .ReverseMap();
            // A null ScanBinLabel on the setting becomes the default value of its underlying type,
            // so the DTO never receives null from this member.
            CreateMap<BSMSetting, ServerSettingsDTO>()
               .ForMember(d => d.ScanBinLabel, opt => opt.MapFrom(src => src.ScanBinLabel.GetValueOrDefault()))
               .ReverseMap();
            //server common end

            //DraradorDataService related start

            //Stock
            CreateMap<StockItem, StockItemDTO>()
               .ReverseMap();
            // The view's StockName fills Name, and the rest of StockItemDTO is matched by member
            // name.
            CreateMap<BSMStockVw, StockItemDTO>()
               .ForMember(d => d.Name, opt => opt.MapFrom(src => src.StockName))
               .ReverseMap();
            CreateMap<BSMStockListVw, StockItemDTO>()
               .ReverseMap();
            CreateMap<BSMStockListExtendedVw, StockItemDTO>()
               .ReverseMap();
            // The extended stock list view maps to both the stock and the bin DTO, so its rows can
            // be shaped either way.
            CreateMap<BSMStockListExtendedVw, BinItemDTO>()
              .ReverseMap();

            //Bin
            CreateMap<BinItem, BinItemDTO>()
               .ForMember(d => d.Qty, opt => opt.MapFrom(src => src.ConfirmedQtyInStock + src.UnconfirmedQtyInStock))
               .ReverseMap();

            // Stock views and bin item views both map onto BinStockDTO by member name.
            CreateMap<BSMStockVw, BinStockDTO>()
               .ReverseMap();
            CreateMap<BSMBinItemVw, BinStockDTO>()
               .ReverseMap();
            CreateMap<BSMStockVw, BinStockDTO>()
               .ReverseMap();

            //Units
            CreateMap<Unit, UnitDTO>()
               .ReverseMap();
            CreateMap<BSMBarcode, BarcodeDTO>()
              .ReverseMap();
            // Both internal area types map to InternalAreaDTO, so mapping back from the DTO
            // resolves to whichever entity type is named as the destination.
            CreateMap<BSMInternalArea, InternalAreaDTO>()
             .ReverseMap();
            CreateMap<InternalArea, InternalAreaDTO>()
            .ReverseMap();

            //Locations
            CreateMap<Warehouse, WarehouseDTO>()
               .ReverseMap();
            CreateMap<WarehouseItem, WarehouseItemDTO>()
               .ReverseMap();
            // The user warehouse view and the location view also produce WarehouseDTO, matched by
            // member name.
            CreateMap<BSMUserWarehouseVw, WarehouseDTO>()
               .ReverseMap();
            CreateMap<BSMLocationVw, WarehouseDTO>()
               .ReverseMap();
            //Analysis
            CreateMap<BSMAnalysis, AnalysisDTO>()
               .ReverseMap();

            //Transactions
            CreateMap<BSMTransaction, TransactionDTO>()
               .ForMember(d => d.WarehouseToID, opt => opt.MapFrom(src => src.WarehouseIDTo))
               .ReverseMap();

            //Drivers
            CreateMap<BSMDriver, DriverDTO>()
               .ForMember(d => d.DriverName, opt => opt.MapFrom(src => src.Driver))
               .ReverseMap();
            CreateMap<BSMTransactionPhoto, TransactionPhotoDTO>()
               .ReverseMap();
            // Same-type maps let Map copy one DTO's members onto another instance, such as a new
            // copy of a stock line.
            CreateMap<TransactionStockItemDTO, TransactionStockItemDTO>();
            CreateMap<TransactionActivityDTO, TransactionActivityDTO>();
            // A bin change is sent back with the levels the transaction now holds.
            CreateMap<BSMTransaction, BinItemDTO>()
               .ForMember(d => d.TransactionID, opt => opt.MapFrom(src => src.ID));

            //Sales Order
            CreateMap<SalesOrderDTO, SalesOrderDespatchDTO>()
               .ReverseMap();
            CreateMap<BSMSOPAllocationVw, SOLineDTO>()
               .ReverseMap();
            // The explicit cast converts the view's DespatchConfirmed to the decimal the DTO
            // holds.
            CreateMap<BSMSODespatchLinesVw, SODespatchLineDTO>()
               .ForMember(d => d.DespatchConfirmed, opt => opt.MapFrom(src => (decimal)src.DespatchConfirmed))
               .ReverseMap();
            CreateMap<BSMSOPartialDespatchLinesVw, SODespatchLineDTO>()
               .ReverseMap();

            //Despatch Pallet
            CreateMap<BSMPalletContentVw, PalletDTO>()                
                .ConstructUsing(src => new PalletDTO(src.BSMPalletID, src.StockItemID, null))
                .ForMember(d => d.PalletStatus, opt => opt.MapFrom(src => src.BSMProductionTypeID))
                .ReverseMap();
            // As with the PalletDTO map, PalletStatus comes from the production type ID, not from
            // a same-named member.
            CreateMap<BSMPalletContentVw, PalletContentDTO>()
               .ForMember(d => d.PalletStatus, opt => opt.MapFrom(src => src.BSMProductionTypeID))
               .ReverseMap();

            //Traceability
            CreateMap<BSMSalesOrderTraceableLineVw, TraceableLineDTO>()
               .ReverseMap();

            //Collection
            CreateMap<BSMSOCollectionVw, CollectionDTO>()
               .ForMember(d => d.DocumentNo, opt => opt.MapFrom(src => src.DocumentNo.TrimStart('0')))
               .ReverseMap();
            // Unlike the collection view map, this one copies DocumentNo unchanged, so 000123
            // keeps its zeros here but becomes 123 through the view.
            CreateMap<BSMSOCollection, CollectionDTO>()
               .ReverseMap();
            CreateMap<BSMCollectionBay, CollectionBayDTO>()
               .ReverseMap();

            //Goods Holding
            CreateMap<POPOrderReturn, PurchaseOrderDTO>()
               .ForMember(d => d.ID, opt => opt.MapFrom(src => src.POPOrderReturnID))
               .ForMember(d => d.SupplierAccountID, opt => opt.MapFrom(src => src.SupplierID))
               .ReverseMap();
            // The supplier's PLSupplierAccountID becomes the DTO's ID; the other members are
            // matched by name.
            CreateMap<PLSupplierAccount, SupplierDTO>()
              .ForMember(d => d.ID, opt => opt.MapFrom(src => src.PLSupplierAccountID))
              .ReverseMap();

            // A null NoOfItems is reported as 0 lines, so NoOfLines is never null; ID and
            // SupplierAccountID are renamed from the view's own key columns.
            CreateMap<BSMOutstandingPOsVw, PurchaseOrderDTO>()
               .ForMember(d => d.ID, opt => opt.MapFrom(src => src.POPOrderReturnID))
               .ForMember(d => d.SupplierAccountID, opt => opt.MapFrom(src => src.PLSupplierAccountID))
               .ForMember(d => d.NoOfLines, opt => opt.MapFrom(src => src.NoOfItems ?? 0))
               .ReverseMap();
            // This view, the expected stock items view and the two expected item types below all
            // fill POLineDTO, each taking BinItemID explicitly from its same-named member.
            CreateMap<BSMGoodsHoldingPOPExpectedStockAndTextItemsvW, POLineDTO>()
               .ForMember(d => d.BinItemID, opt => opt.MapFrom(src => src.BinItemID))
               .ReverseMap();
            CreateMap<BSMGoodsHoldingPOPExpectedStockItemsVw, POLineDTO>()
              .ForMember(d => d.BinItemID, opt => opt.MapFrom(src => src.BinItemID))
              .ReverseMap();
            CreateMap<BSMPOPExpectedStockAndTextItems, POLineDTO>()
               .ForMember(d => d.BinItemID, opt => opt.MapFrom(src => src.BinItemID))
               .ReverseMap();
            CreateMap<BSMPOPExpectedStockItems, POLineDTO>()
               .ForMember(d => d.BinItemID, opt => opt.MapFrom(src => src.BinItemID))
               .ReverseMap();

            //BSMExternalVw
            CreateMap<BSMExternal, ExternalDTO>()
               .ReverseMap();

            //Receipt
            CreateMap<SOPDespatchReceipt, DespatchReceiptDTO>()
               .ReverseMap();

            //SLCustomerAccount
            CreateMap<SLCustomerAccount, CustomerDTO>()
               .ReverseMap();

            //SplitItem
            CreateMap<BSMSplitStockItem, SplitItemDTO>()
               .ReverseMap();

            //DraradorDataService related end
        }
    }

}
