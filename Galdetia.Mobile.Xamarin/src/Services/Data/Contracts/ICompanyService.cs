/*
 * Declares one awaitable call returning a sequence of company DTOs.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface ICompanyService
    {
        Task<IEnumerable<CompanyDTO>> GetAllCompaniesAsync();
    }
}
