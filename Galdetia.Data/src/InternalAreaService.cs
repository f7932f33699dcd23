/*
 * Reads internal areas and maps them to InternalAreaDTO through AutoMapper projection, so only
 * mapped columns are queried. The by-user lookup reads the BSM area and area-user link sets, not
 * the InternalArea set the other two methods read.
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
    public class InternalAreaService : BaseService
    {
        public InternalAreaService(IServiceProvider serviceProvider) : base(serviceProvider) { }

        public Task<List<InternalAreaDTO>> GetInternalAreasAsync()
        {
            return
                DataContext.InternalArea.ProjectTo<InternalAreaDTO>(Mapper.ConfigurationProvider).OrderBy(o => o.InternalAreaName).ToListAsync();
        }

        /// <summary>
        /// Resolves to null when no area has the given ID.
        /// </summary>
        public Task<InternalAreaDTO> GetInternalAreaByIdAsync(long internalAreaId)
        {
            return
                DataContext.InternalArea
                    .Where(x => x.InternalAreaID == internalAreaId)
                    .Select(a => a)
                    .ProjectTo<InternalAreaDTO>(Mapper.ConfigurationProvider)
                    .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Returns the areas linked to the user in no set order; an area linked to the same user
        /// twice would appear twice.
        /// </summary>
        public Task<List<InternalAreaDTO>> GetInternalAreasByUserIdAsync(long userId)
        {
            return
                DataContext.BSMInternalArea.Join(
                    DataContext.BSMInternalAreasUser, 
                    ia => ia.InternalAreaID,
                    iau => iau.InternalAreaID, 
                    (ia, iau) => new { ia, iau })
                .Where(y => y.iau.UserID == userId)
                .Select(f => f.ia)
                .ProjectTo<InternalAreaDTO>(Mapper.ConfigurationProvider).ToListAsync();

        }
    }
}
