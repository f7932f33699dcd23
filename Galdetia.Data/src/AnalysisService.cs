/*
 * Reads analysis records and write-off reasons from the data context and returns them as DTOs.
 * Three queries use the mapper's configuration through ProjectTo, so the mapping becomes part of
 * the SQL rather than running on loaded entities. The per-user query builds its DTOs by hand
 * instead.
 */
using AutoMapper.QueryableExtensions;
using Galdetia.Common.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Galdetia.Data.Models;

namespace Galdetia.Data.Services
{
    public class AnalysisService : BaseService
    {
        public AnalysisService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {

        }

        /// <summary>
        /// FirstOrDefaultAsync returns null when no analysis with this ID exists or when the only
        /// match is marked deleted.
        /// </summary>
        public Task<AnalysisDTO> GetAnalysisByIdAsync(long analysisId)
        {
            return DataContext.BSMAnalysis
                .Where(a => a.Deleted != true && a.ID == analysisId)
                .ProjectTo<AnalysisDTO>(Mapper.ConfigurationProvider)
                .FirstOrDefaultAsync();
        }

        public Task<List<AnalysisDTO>> GetAllAnalysisAsync()
        {
            return DataContext.BSMAnalysis
                .Where(a => a.Deleted != true)
                .ProjectTo<AnalysisDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }

        /// <summary>
        /// This query has no deleted filter, so every row of the view is returned.
        /// </summary>
        public Task<List<WriteOffReasonDTO>> GetAllWriteOffReasonsAsync()
        {
            return DataContext.BSMWriteOffCategoryVw
                .ProjectTo<WriteOffReasonDTO>(Mapper.ConfigurationProvider)
                .ToListAsync();
        }

        /// <summary>
        /// Inner join with the user link table, so an analysis appears once for each link row that
        /// ties it to this user. Only ID and Description are filled, and a null description becomes
        /// "Default".
        /// </summary>
        public Task<List<AnalysisDTO>> GetAnalysisByUserIdAsync(long userId)
        {
            return DataContext.BSMAnalysis.Join(
                DataContext.BSMNominalAnalysisUsers,
                o => o.ID,
                i => i.AnalysisID,
                (a, au) => new { Analysis = a, AnalysisUser = au })
                .Where(x => x.Analysis.Deleted == false && x.AnalysisUser.UserID == userId)
                .Select(x => new AnalysisDTO()
                {
                    ID = x.Analysis.ID,
                    Description = x.Analysis.Description ?? "Default"
                })
                .ToListAsync();
        }

    }
}
