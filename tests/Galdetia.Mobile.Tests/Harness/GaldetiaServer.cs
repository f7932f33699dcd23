using System;
using Galdetia.Data.Models;
using Galdetia.Tests;

namespace Galdetia.Mobile.Tests.Harness
{
    /// <summary>
    /// Galdetia.Api in this process, on a free port of 127.0.0.1 (Url), over a temporary database
    /// that starts empty; a test seeds what its job needs.
    /// </summary>
    public sealed class GaldetiaServer : GaldetiaServerBase
    {
        public GaldetiaServer() : base(true)
        {
        }

        public BSMUser SeedUser(long id = 1, string userName = "ann", string pin = "1234", bool allWarehouses = true, long defaultWarehouseId = 0)
        {
            var user = new BSMUser { ID = id, UserName = userName, PIN = pin, AllWarehouses = allWarehouses, DefaultWarehouseID = defaultWarehouseId };
            Seed(user);
            return user;
        }

        /// <summary>
        /// The settings row, every setting off unless set here.
        /// </summary>
        public BSMSetting SeedSettings(Action<BSMSetting> set = null)
        {
            var settings = new BSMSetting { ID = 1 };
            set?.Invoke(settings);
            Seed(settings);
            return settings;
        }

        /// <summary>
        /// A warehouse, as the locations view lists it, and among the user's when a user is given.
        /// </summary>
        public void SeedWarehouse(long id, string name, long? userId = null)
        {
            Seed(new Warehouse { WarehouseID = id, Name = name });
            Execute($"INSERT INTO BSMLocationVw (WarehouseID, Name) VALUES ({id}, {name})");
            if (userId != null)
            {
                Execute($"INSERT INTO BSMUserWarehouseVw (UserID, WarehouseID, Name) VALUES ({userId}, {id}, {name})");
            }
        }
    }
}
