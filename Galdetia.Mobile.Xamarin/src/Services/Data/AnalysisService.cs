/*
 * Reads analysis records from api/analysis by record id, by user id or all at once, returning the
 * repository's GET task unawaited so callers await it and see its exceptions.
 */
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class AnalysisService : BaseService, IAnalysisService
    {
        public Task<AnalysisDTO> GetAnalysisByIdAsync(long id)
        {
            var url = GetUri("api/analysis", null, id);
            return GenericRepository.GetAsync<AnalysisDTO>(url);
        }

        public Task<IEnumerable<AnalysisDTO>> GetAnalysisByUserIdAsync(long userId)
        {
            var url = GetUri("api/analysis", "user", userId);
            return GenericRepository.GetAsync<IEnumerable<AnalysisDTO>>(url);
        }

        public Task<IEnumerable<AnalysisDTO>> GetAllAnalysisAsync()
        {
            // The cast gives the null an object type, so the call binds to the id-taking GetUri
            // overload rather than leaving the compiler to choose among overloads for an untyped
            // null.
            var url = GetUri("api/analysis", null, (object)null);
            return GenericRepository.GetAsync<IEnumerable<AnalysisDTO>>(url);
        }
    }
}
