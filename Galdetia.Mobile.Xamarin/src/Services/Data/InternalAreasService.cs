using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Base;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data
{
    /// <summary>
    /// Each method hands back the repository's task without awaiting it, so no extra async state
    /// machine is built per call.
    /// </summary>
    public class InternalAreasService : BaseService, IInternalAreasService
    {
        /// <summary>
        /// Nothing in the app calls this, and the server has no route for it.
        /// </summary>
        public Task<IEnumerable<InternalAreaDTO>> GetInternalAreasAsync()
        {
            throw new NotImplementedException();
        }

        public Task<InternalAreaDTO> GetInternalAreaByIdAsync(long internalAreaId)
        {
            // Same route prefix as the user lookup below; only the second argument, null here and
            // "user" there, tells the two requests apart.
            var url = GetUri("api/internalareas", null, internalAreaId);
            return GenericRepository.GetAsync<InternalAreaDTO>(url);
        }

        public Task<IEnumerable<InternalAreaDTO>> GetInternalAreasByUserIdAsync(long userId)
        {
            var url = GetUri("api/internalareas", "user", userId);
            return GenericRepository.GetAsync<IEnumerable<InternalAreaDTO>>(url);
        }
    }
}
