using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    /// <summary>
    /// Reads analyses from the server by analysis id, by user id, or all at once.
    /// </summary>
    public interface IAnalysisService
    {
        Task<AnalysisDTO> GetAnalysisByIdAsync(long id);
        Task<IEnumerable<AnalysisDTO>> GetAnalysisByUserIdAsync(long userId);
        Task<IEnumerable<AnalysisDTO>> GetAllAnalysisAsync();
    }
}
