/*
 * Builds a pallet DTO for one pallet and stock item from the BSMPalletContentVw view. The first
 * matching row fills the pallet fields, and every matching row becomes an entry in its content
 * list.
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
    public class PalletService : BaseService
    {
        public PalletService(IServiceProvider serviceProvider) : base(serviceProvider) { }

        public async Task<PalletDTO> GetPalletEntity(long palletId ,long stockItemId)
        {
            var pallet = await DataContext.BSMPalletContentVw.Where(p => p.BSMPalletID == palletId && p.StockItemID == stockItemId)
                .ProjectTo<PalletDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
            // Returning early skips the second query when the view has no rows for this pair.
            if (pallet == null)
                return null;
            
            // This runs only after the first query completes, because one DbContext cannot run two
            // operations at once; three view rows give a list of three.
            pallet.PalletContentList = await GetPalletContentListByPalletIdAndStockItemId(palletId, stockItemId);
            return pallet;
        }
        private Task<List<PalletContentDTO>> GetPalletContentListByPalletIdAndStockItemId(long palletId , long stockItemId)
        {
            return DataContext.BSMPalletContentVw.Where(p => p.BSMPalletID == palletId && p.StockItemID == stockItemId)
                .ProjectTo<PalletContentDTO>(Mapper.ConfigurationProvider).ToListAsync();
        }
    }
}
