/*
 * Stores and looks up access tokens in the BSMUserToken table, with a memory cache keyed by the
 * token string in front of it. SaveAsync inserts an active token and caches the entity for one
 * minute. GetActiveTokenAsync reads the cache only when asked to and otherwise queries rows that
 * are still active. DeactivateTokenAsync loads a tracked row, clears IsActive, saves, and then
 * evicts the cache entry. Lookups filter on IsActive alone and never compare ExpiryDate.
 */
namespace Galdetia.Data.Services
{
    using Galdetia.Common.DTO;
    using Galdetia.Common.Exceptions;
    using Galdetia.Data.Models;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.Extensions.Caching.Memory;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    public class TokenService : BaseService
    {
        public TokenService(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        public Task<BSMUserToken> GetActiveTokenAsync(string accessToken, bool useCache = false)
        {
            // A cache hit is final: a cached null or inactive token returns null without querying
            // the database. A miss, or useCache false, falls through to the query.
            if (useCache && Cache.TryGetValue(accessToken, out BSMUserToken token))
            {
                if(token == null || !token.IsActive)
                { 
                    return Task.FromResult<BSMUserToken>(null);
                }

                return Task.FromResult(token);
            }

            // AsTracking makes later edits to the returned entity persist on SaveChangesAsync,
            // which DeactivateTokenAsync depends on.
            return DataContext.BSMUserToken.
                Where(x => x.IsActive && x.Token == accessToken).
                AsTracking().
                FirstOrDefaultAsync();
        }

        public Task<BSMUserToken> GetActiveTokenByUserAndDeviceAsync(long userId, string deviceId)
        {
            return DataContext.BSMUserToken.
                   Where(x => x.IsActive && x.UserID == userId && x.DeviceID == deviceId).
                   FirstOrDefaultAsync();
        }

        public async Task<bool> SaveAsync(UserDTO user, string accessToken, DateTime? expiryDate, string deviceId)
        {
            var token = new BSMUserToken
            {
                UserID = user.Id,
                Token = accessToken,
                DeviceID = deviceId,
                IsActive = true,
                ExpiryDate = expiryDate
            };

            DataContext.BSMUserToken.Add(token);
            var result = await DataContext.SaveChangesAsync();
            if(result == 0)
            { 
                return false;
            }

            // The cache is filled only after the insert succeeds. Its absolute expiry is one
            // minute from now, local time.
            Cache.Set(accessToken, token, new DateTimeOffset(DateTime.Now.AddMinutes(1)));
            return true;
        }

        public async Task<TokenDTO> DeactivateTokenAsync(string accessToken)
        {
            // The cache is not passed here, so the entity comes from the tracked query and the
            // flag change below is saved.
            var tokenModel = await GetActiveTokenAsync(accessToken);
            if (tokenModel == null)
            {
                throw new EntityNotFoundException(accessToken);
            }
            
            tokenModel.IsActive = false;
            tokenModel.ModifiedDate = DateTime.Now;
            // The cache entry is removed only when the update saved. Otherwise the method returns
            // null.
            var result = await DataContext.SaveChangesAsync() > 0;
            if(result)
            {
                Cache.Remove(accessToken);
            }
            
            return result ? Mapper.Map<TokenDTO>(tokenModel) : null;
        }
    }
}
