/*
 * Queries supplier and stock item data, keeping to preferred supplier rows and matching text by
 * substring with SQL LIKE. Each method returns its query Task unawaited, so the caller does the
 * awaiting; lists come back as DTOs.
 */
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Galdetia.Common.DTO;
using AutoMapper.QueryableExtensions;

namespace Galdetia.Data.Services
{
    public class GoodsHoldingService : BaseService
    {
        public GoodsHoldingService(IServiceProvider serviceProvider) : base(serviceProvider) { }

        /// <summary>
        /// Returns the stock code of the item's preferred supplier, or null when no supplier row is
        /// preferred; with several preferred rows and no OrderBy, the database decides which comes
        /// first.
        /// </summary>
        public Task<string> GetSupplierCodeByItemIdAsync(long itemId)
        {
            var x = DataContext.StockItemSupplier
                .Where(s => s.ItemID == itemId && s.Preferred == true)
                .Select(s => s.SupplierStockCode)
                .FirstOrDefaultAsync();

            return x;
        }

        public Task<List<SupplierDTO>> GetSuppliersByNameAsync(string name)
        {
            // The name is wrapped as %name%, so "ace" matches any account name containing it;
            // sorting is done on the projected DTO name.
            var x = DataContext.PLSupplierAccount
                .Where(s => EF.Functions.Like(s.SupplierAccountName, string.Format("%{0}%", name)))
                .ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider)
                .OrderBy(x => x.SupplierAccountName)
                .ToListAsync();

            return x;
        }

        public Task<List<StockItemDTO>> GetStockItemsBySupplierCodeAsync(string supplierCode)
        {
            var x = DataContext.StockItem
                .Where(x => x.StockItemStatusID == 0)
                .Join(DataContext.StockItemSupplier.Where(x => x.Preferred == true),
                  si => si.ItemID,
                  sis => sis.ItemID,
                  (si, sis) => new { si, sis })
                .Where(h => EF.Functions.Like(h.sis.SupplierStockCode, string.Format("%{0}%", supplierCode)))
                .GroupBy(h => new { h.si.ItemID, h.si.Code, h.si.Name }, (h) => h.si)
                .Select(g => new StockItemDTO()
                {
                    ItemID = g.Key.ItemID,
                    Code = g.Key.Code,
                    Name = g.Key.Name,
                })
                .ToListAsync();

            return x;
        }
    }
}
