/*
 * Declares awaitable reads of internal areas, either as a sequence or one by identifier; another
 * method narrows the sequence by user identifier.
 */
using Galdetia.Common.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IInternalAreasService
    {
        Task<IEnumerable<InternalAreaDTO>> GetInternalAreasAsync();
        Task<InternalAreaDTO> GetInternalAreaByIdAsync(long internalAreaId);
        Task<IEnumerable<InternalAreaDTO>> GetInternalAreasByUserIdAsync(long userId);
    }
}
