/*
 * Fetches every company from api/companies in one GET; unlike most sibling services the method
 * awaits the repository call itself before returning its result.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    public class CompanyService : BaseService, ICompanyService
    {
        public async Task<IEnumerable<CompanyDTO>> GetAllCompaniesAsync()
        {
            var url = GetUri("api/companies");
            return await GenericRepository.GetAsync<IEnumerable<CompanyDTO>>(url);
        }
    }
}
