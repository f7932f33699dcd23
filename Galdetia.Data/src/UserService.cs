/*
 * Looks up users through the inherited data context and mapper: by PIN as a projected DTO that
 * skips deleted rows, or by ID as the entity. Each lookup returns the first match, or null.
 */
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;
using System;

namespace Galdetia.Data.Services {
    public class UserService : BaseService {
        public UserService(IServiceProvider serviceProvider) : base(serviceProvider) {
        }

        /// <summary>
        /// The filter runs on the projected DTOs, so UserDTO must carry mapped PIN and Deleted
        /// members.
        /// </summary>
        public Task<UserDTO> GetUserAsync(string pin) {
            return DataContext.BSMUser.
                ProjectTo<UserDTO>(Mapper.ConfigurationProvider).
                FirstOrDefaultAsync(u => u.PIN == pin && !u.Deleted);
        }

        /// <summary>
        /// Unlike the PIN lookup, this one also returns deleted users.
        /// </summary>
        public Task<BSMUser> GetUserByIdAsync(long id) {
            return DataContext.BSMUser.
                FirstOrDefaultAsync(u => u.ID == id);
        }
    }
}
