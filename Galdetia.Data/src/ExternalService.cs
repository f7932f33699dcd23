namespace Galdetia.Data.Services
{
    using AutoMapper.QueryableExtensions;
    using Galdetia.Common.DTO;
    using Galdetia.Data.Models;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// External Service contains all the functionality related to external settings
    /// </summary>
    /// <seealso cref="Galdetia.Data.Services.BaseService" />
    public class ExternalService : BaseService
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalService"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public ExternalService(IServiceProvider serviceProvider)
            : base(serviceProvider) { }

        #endregion

        #region GetExternalSettings
        /// <summary>
        /// Gets the external settings.
        /// </summary>
        /// <returns>List of External settings</returns>
        public async Task<List<ExternalDTO>> GetExternalSettings()
        {
            // Returns every settings row with no filter or order; the upsert below only ever edits
            // the first row.
            return await this.DataContext.BSMExternal.ProjectTo<ExternalDTO>(this.Mapper.ConfigurationProvider).ToListAsync();
        }

        #endregion

        #region GetExternalSettingsById
        /// <summary>
        /// Gets the external settings by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>External Setting to get</returns>
        public async Task<ExternalDTO> GetExternalSettingsById(long id)
        {
            // Gives null when no row has this ID.
            return await this.DataContext.BSMExternal.Where(x => x.ID == id).ProjectTo<ExternalDTO>(this.Mapper.ConfigurationProvider).FirstOrDefaultAsync();
        }

        #endregion

        #region GetExternalSettingsByEosId
        /// <summary>
        /// Gets the external settings by eos identifier.
        /// </summary>
        /// <param name="eosId">The eos identifier.</param>
        /// <returns>External settings with the given EOS id</returns>
        public async Task<List<ExternalDTO>> GetExternalSettingsByEosId(string eosId)
        {
            // More than one row may share an EOS id, hence a list rather than a single result.
            return await this.DataContext.BSMExternal.Where(x => x.EOSId == eosId).ProjectTo<ExternalDTO>(this.Mapper.ConfigurationProvider).ToListAsync();
        }

        #endregion

        #region UpsertExternalSettings
        /// <summary>
        /// Upserts the external settings.
        /// </summary>
        /// <param name="extSettings">The ext settings.</param>
        /// <returns>True if any change was saved</returns>
        public async Task<bool> UpsertExternalSettings(ExternalDTO extSettings)
        {
            // Settings are treated as a single record: the first row found, in whatever order the
            // database returns it, is the one updated.
            var extSetting = await this.DataContext.BSMExternal.AsTracking().FirstOrDefaultAsync();

            // A null input changes nothing, and the save below then returns false.
            if (extSetting != null && extSettings != null)
            {
                // Only these fields are copied, so the row's ID and any other columns keep their
                // stored values.
                extSetting.EOSId = extSettings.EosId;
                extSetting.Item = extSettings.Item;
                extSetting.PartShip = extSettings.PartShip;
                extSetting.NoPONoInv = extSettings.NoPONoInv;
                extSetting.HoldPick = extSettings.HoldPick;
                extSetting.Spare1 = extSettings.Spare1;
                extSetting.Spare2 = extSettings.Spare2;
                extSetting.Spare3 = extSettings.Spare3;
            }
            else if (extSetting == null && extSettings != null)
            {
                // With no existing row, the input is mapped to a new entity and added as the first
                // settings row.
                var newExtSetting = this.Mapper.Map<BSMExternal>(extSettings);

                if (newExtSetting != null)
                {
                    this.DataContext.BSMExternal.Add(newExtSetting);
                }
            }

            // False can also mean the values sent matched those stored, since an update with no
            // real change saves nothing.
            return await this.DataContext.SaveChangesAsync() > 0;
        }

        #endregion

        #region InsertExternalSettings
        /// <summary>
        /// Method used to insert settings
        /// </summary>
        /// <param name="extSettings">Contains parameter for setting  to be insert</param>
        /// <returns>Boolean value</returns>
        public async Task<bool> InsertExternalSettings(ExternalDTO extSettings)
        {
            // Unlike the upsert, this always adds a row, so calling it twice stores two settings
            // rows.
            if (extSettings != null )
            {
                var newExtSetting = this.Mapper.Map<BSMExternal>(extSettings);

                if (newExtSetting != null)
                {
                    this.DataContext.BSMExternal.Add(newExtSetting);
                }
            }

            // False when the input is null or nothing was saved.
            return await this.DataContext.SaveChangesAsync() > 0;
        }

        #endregion
    }
}
