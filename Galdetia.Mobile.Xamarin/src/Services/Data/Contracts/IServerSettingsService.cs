/*
 * Declares awaitable reads of the server settings DTO and of a DateTime from the server.
 */
using System;
using System.Threading.Tasks;
using Galdetia.Common.DTO;

namespace Galdetia.Mobile.Xamarin.Services.Data.Contracts
{
    public interface IServerSettingsService
    {
        Task<ServerSettingsDTO> GetSettingsAsync();
        Task<DateTime> GetServerDateTimeAsync();
    }
}
