/*
 * Reads the single settings row and the current date, both through the base class's data context
 * and date helper.
 */
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace Galdetia.Data.Services
{
    public class BSMSettingService : BaseService
    {
        public BSMSettingService(IServiceProvider serviceProvider) : base(serviceProvider)
        { }

        public async Task<BSMSetting> GetAsync()
        {
            // Takes the first row in the table, or null if the table is empty.
            return await DataContext.BSMSetting.FirstOrDefaultAsync();
        }

        public async Task<DateTime> GetServerDateAsync()
        {
            return await this.GetDateTimeAsync();
        }
    }
}
