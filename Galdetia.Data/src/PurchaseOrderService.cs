/*
 * Reads purchase orders, their outstanding lines and suppliers from the data context and turns
 * entities and views into DTOs, using AutoMapper projection or inline selects. The barcode lookup
 * matches an order by numeric ID or document number and then counts its outstanding lines. Line
 * retrieval picks one of four views from two server settings, then either returns every line or
 * keeps only lines in the user's warehouses. Settings and user are set only by the three-argument
 * constructor, and line retrieval reads both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using Galdetia.Common.DTO;
using Galdetia.Common.Interfaces;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;

namespace Galdetia.Data.Services
{
    public class PurchaseOrderService : BaseService
    {
        private BSMUser _user;
        private ServerSettingsDTO _settings;

        /// <summary>
        /// Leaves _settings and _user null, so GetPurchaseOrderLinesForIdAsync would throw a
        /// NullReferenceException on an instance built here.
        /// </summary>
        public PurchaseOrderService(IServiceProvider serviceProvider): base(serviceProvider)
        {
            
        }

        public PurchaseOrderService(IServiceProvider serviceProvider, ServerSettingsDTO settings, BSMUser user): base(serviceProvider)
        {
            _settings = settings;
            _user = user;
        }

        public  async Task<PurchaseOrderDTO> GetPurchaseOrderFromBarcodeAsync(string barcode)
        {
            long parsedId;
            // The parse result is ignored; a non-numeric barcode such as "ABC" leaves parsedId at
            // 0, so the ID clause can then only match an order whose ID is 0.
            long.TryParse(barcode, out parsedId);

            // Pads to ten characters so a scan of "1234" also matches the stored document number
            // "0000001234"; barcodes of ten or more characters stay unchanged.
            var paddedReference = barcode.PadLeft(10, '0');
            
            // The inner join drops orders with no matching supplier account. Without an ordering,
            // if several orders match, which one is returned is not fixed, and null is returned
            // when none match.
            var order = await (from po in DataContext.POPOrderReturn
                join sa in DataContext.PLSupplierAccount on po.SupplierID equals sa.PLSupplierAccountID
                where po.POPOrderReturnID == parsedId || po.DocumentNo == barcode || po.DocumentNo == paddedReference  select new PurchaseOrderDTO
                {
                    ID = po.POPOrderReturnID,
                    DocumentNo = po.DocumentNo,
                    SupplierAccountID = sa.PLSupplierAccountID,
                    SupplierAccountName = sa.SupplierAccountName,
                    SupplierAccountNumber = sa.SupplierAccountNumber,
                    SupplierDocumentNo = po.SupplierDocumentNo,
                    WarehouseID = po.WarehouseID
                }
                ).FirstOrDefaultAsync();

            // ID is a long, so this is null only when no order was found; the method then returns
            // null.
            if (order?.ID != null)
            {
                // Counts only rows in the outstanding details view, not every line of the order.
                order.NoOfLines = await DataContext.BSMOutstandingPODetailsVw.CountAsync(x => x.POPOrderReturnID == order.ID);
            }

            return order;
        }

        public Task<List<POLineDTO>> GetPurchaseOrderLinesForIdAsync(long orderId)
        {
            // The two settings choose the view: goods-holding or plain, and stock items only or
            // stock plus text items. The user's AllWarehouses flag then chooses whether to filter
            // by warehouse.
            if (_settings.HoldGoodsRecevedForPutAway)
            {
                if (_settings.AllowTextItemReceipts)
                {
                    if (_user.AllWarehouses)
                    {
                        return GetPOLinesForAllWarehousesAsync(DataContext.BSMGoodsHoldingPOPExpectedStockAndTextItemsvW, orderId);
                    }

                    return GetPOLinesForUserWarehouseAsync(DataContext.BSMGoodsHoldingPOPExpectedStockAndTextItemsvW, orderId, _user.ID);
                    
                }
                
                if (_user.AllWarehouses)
                {
                    return GetPOLinesForAllWarehousesAsync(DataContext.BSMGoodsHoldingPOPExpectedStockItemsVw, orderId);
                }
                
                return GetPOLinesForUserWarehouseAsync(DataContext.BSMGoodsHoldingPOPExpectedStockItemsVw, orderId, _user.ID);

            }
            else
            {
                if (_settings.AllowTextItemReceipts)
                {
                    if (_user.AllWarehouses)
                    {
                        return GetPOLinesForAllWarehousesAsync(DataContext.BSMPOPExpectedStockAndTextItems, orderId);
                    }
                
                    return GetPOLinesForUserWarehouseAsync(DataContext.BSMPOPExpectedStockAndTextItems, orderId, _user.ID);

                }
                
                if (_user.AllWarehouses)
                {
                    return GetPOLinesForAllWarehousesAsync(DataContext.BSMPOPExpectedStockItems, orderId);
                }
                
                return GetPOLinesForUserWarehouseAsync(DataContext.BSMPOPExpectedStockItems, orderId, _user.ID);
            }
        }

        /// <summary>
        /// The IPOPOrderReturnLine constraint supplies POPOrderReturnID and WarehouseID, so one
        /// query serves each of the four views.
        /// </summary>
        private Task<List<POLineDTO>> GetPOLinesForAllWarehousesAsync<T>(DbSet<T> lines, long orderId) where T : class, IPOPOrderReturnLine
        {
            return lines.Where(x => x.POPOrderReturnID == orderId).ProjectTo<POLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }

        /// <summary>
        /// The join keeps only lines whose warehouse is linked to the user; if the user has the
        /// same warehouse linked twice, its lines come back twice.
        /// </summary>
        private Task<List<POLineDTO>> GetPOLinesForUserWarehouseAsync<T>(DbSet<T> lines, long orderId, long userId) where T : class, IPOPOrderReturnLine
        {
            return (from i in lines
                join uw in DataContext.BSMUserWarehouse on i.WarehouseID equals uw.WarehouseID
                where i.POPOrderReturnID == orderId && uw.UserID == userId
                select i).ProjectTo<POLineDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }
        
        public Task<List<PurchaseOrderDTO>> GetPurchaseOrdersBySupplierIdAsync(long supplierId)
        {
            // The ordering runs after projection, so it sorts on the DTO's DocumentDate, newest
            // first.
            return DataContext.BSMOutstandingPOsVw.Where(p => p.PLSupplierAccountID == supplierId)
                .ProjectTo<PurchaseOrderDTO>(Mapper.ConfigurationProvider)
                .OrderByDescending(x => x.DocumentDate).ToListAsync();
        }

        /// <summary>
        /// Returns null for an unknown ID. Unlike the barcode lookup, it leaves the line count
        /// unset.
        /// </summary>
        public Task<PurchaseOrderDTO> GetPurchaseOrderByIdAsync(long poId)
        {
            return DataContext.POPOrderReturn.Where(p => p.POPOrderReturnID == poId)
                .ProjectTo<PurchaseOrderDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();
        }

        public Task<List<SupplierDTO>> GetPurchaseOrderSuppliersAsync()
        {
            //this could be distinct but this table is expected to
            //grow much bigger
            return (DataContext.BSMOutstandingPOsVw.GroupBy(x => new { x.PLSupplierAccountID, x.SupplierAccountName, x.SupplierAccountNumber}).OrderBy(o => o.Key.SupplierAccountName).Select(s => new SupplierDTO
            {
                ID = s.Key.PLSupplierAccountID,
                SupplierAccountName = s.Key.SupplierAccountName,
                SupplierAccountNumber = s.Key.SupplierAccountNumber
            })).ToListAsync();
        }
        
        public Task<List<SupplierDTO>> GetAllSuppliersAsync()
        {
            // Covers every supplier account, including those with no outstanding orders, sorted by
            // name.
            return (DataContext.PLSupplierAccount.ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider).OrderBy(o => o.SupplierAccountName)).ToListAsync();
        }
    }
}
