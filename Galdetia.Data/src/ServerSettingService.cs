using Galdetia.Common.DTO;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AutoMapper.QueryableExtensions;

namespace Galdetia.Data.Services
{
    /// <summary>
    /// Represents a service class for managing server settings.
    /// </summary>
    public class ServerSettingService : BaseService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerSettingService"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public ServerSettingService(IServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        /// <summary>
        /// Retrieves the server settings asynchronously.
        /// </summary>
        /// <returns>The server settings.</returns>
        public Task<ServerSettingsDTO> GetAsync()
        {
            // Takes the first settings row as projected by the mapper; returns null when the table
            // is empty, and callers such as ScanService read it without a null check.
            return DataContext.BSMSetting.ProjectTo<ServerSettingsDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }
    }
}
