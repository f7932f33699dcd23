namespace Galdetia.Data.Services
{
    using AutoMapper.QueryableExtensions;
    using Galdetia.Common.DTO;
    using Galdetia.Data.Models;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Driver Service containes all the functionality related to Driver
    /// </summary>
    /// <seealso cref="Galdetia.Data.Services.BaseService" />
    public class DriverService : BaseService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverService"/> class.
        /// </summary>
        /// <param name="serviceProvider">Service provider</param>
        public DriverService(System.IServiceProvider serviceProvider)
            : base(serviceProvider) { }
        #endregion

        #region GetDriverById
        /// <summary>
        /// Gets the driver by identifier asynchronous.
        /// </summary>
        /// <param name="driverId">The driver identifier.</param>
        /// <returns>Return driver DTO</returns>
        public Task<DriverDTO> GetDriverByIdAsync(long driverId)
        {
            // Deleted != true also keeps drivers whose Deleted flag is null. A deleted or missing
            // driver gives null.
            return this.DataContext.BSMDriver.Where(a => a.Deleted != true && a.ID == driverId).ProjectTo<DriverDTO>(this.Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }


        #endregion

        #region GetAllDriversAsync
        /// <summary>
        /// Gets the list of all active drivers asynchronously.
        /// </summary>
        /// <returns>Return list of active drivers</returns>
        public Task<List<DriverDTO>> GetAllDriversAsync()
        {
            // Same deletion filter as lookup by ID, so nullable-flag drivers count as active. No
            // order is applied, so the database decides the row order.
            return this.DataContext.BSMDriver.Where(a => a.Deleted != true).ProjectTo<DriverDTO>(this.Mapper.ConfigurationProvider).ToListAsync();
        }
        #endregion
    }
}
