/*
 * Read-only queries over supplier accounts and stock-item supplier links, using the DataContext
 * and Mapper from BaseService. ProjectTo turns the AutoMapper mapping into part of the query, so
 * the database returns only the DTO columns. GetSuppliers returns an unexecuted IQueryable that
 * callers can extend. The other methods run their queries asynchronously and return lists or a
 * single value. Name and code searches wrap the input in % for a LIKE substring match, so % or _
 * in the input also act as wildcards.
 */
namespace Galdetia.Data.Services
{
    using AutoMapper.QueryableExtensions;
    using Galdetia.Common.DTO;
    using Galdetia.Data.Models;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    public class SupplierService : BaseService
    {
        public SupplierService(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        public IQueryable<SupplierDTO> GetSuppliers()
        {
            // The empty-name filter and the ordering are applied to the projected DTO, after
            // ProjectTo. Nothing runs until the caller enumerates the result.
            return DataContext.PLSupplierAccount.ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider).Where(x => x.SupplierAccountName != string.Empty).OrderBy(x => x.SupplierAccountName);
        }

        public Task<string> GetSupplierCodeByItemIdAsync(long itemId)
        {
            // Only the preferred supplier row counts. The result is null when the item has none.
            // With several preferred rows and no ordering, which code comes back is not fixed.
            return DataContext.StockItemSupplier.Where(s => s.ItemID == itemId && s.Preferred == true).Select(s => s.SupplierStockCode).FirstOrDefaultAsync();
        }

        public Task<List<SupplierDTO>> GetSuppliersByNameAsync(string name)
        {
            // A null name formats to "%%", which matches every non-null account name.
            return DataContext.PLSupplierAccount.
                Where(s => EF.Functions.Like(s.SupplierAccountName, string.Format("%{0}%", name))).
                ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider).
                OrderBy(x => x.SupplierAccountName).
                ToListAsync();
        }

        public Task<List<SupplierDTO>> GetSuppliersList()
        {
            // Unlike GetSuppliers, this keeps accounts with empty names and loads the whole list
            // into memory.
            return DataContext.PLSupplierAccount.
                ProjectTo<SupplierDTO>(Mapper.ConfigurationProvider).
                OrderBy(x => x.SupplierAccountName).
                ToListAsync();
        }

        public Task<List<StockItemDTO>> GetStockItemsBySupplierCodeAsync(string supplierCode)
        {
            // Active items (status 0) are joined to their preferred supplier rows and filtered by
            // a substring of the supplier code. Grouping on ItemID, Code and Name collapses
            // duplicates. For example, an item with two preferred rows whose codes both contain
            // "AB" yields one StockItemDTO rather than two.
            return DataContext.StockItem.Where(x => x.StockItemStatusID == 0).Join(
                                              DataContext.StockItemSupplier.Where(x => x.Preferred == true),
                                              si => si.ItemID,
                                              sis => sis.ItemID,
                                              (si, sis) => new { si, sis })
                                          .Where(h => EF.Functions.Like(h.sis.SupplierStockCode, String.Format("%{0}%", supplierCode)))
                                          .GroupBy(
                                              g => new
                                              {
                                                  g.si.ItemID,
                                                  g.si.Code,
                                                  g.si.Name
                                              },
                                              h => h.si
                            ).Select(g => new StockItemDTO
                            {
                                ItemID = g.Key.ItemID,
                                Code = g.Key.Code,
                                Name = g.Key.Name
                            }).ToListAsync();
        }
    }
}
