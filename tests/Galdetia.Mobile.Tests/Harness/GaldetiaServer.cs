using System;
using System.IO;
using System.Linq;
using System.Net;
using Galdetia.Data.Context;
using Galdetia.Data.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Galdetia.Mobile.Tests.Harness
{
    /// <summary>
    /// Galdetia.Api in this process, on a free port of 127.0.0.1 (Url), over a temporary database
    /// that starts empty; a test seeds what its job needs.
    /// </summary>
    public sealed class GaldetiaServer : WebApplicationFactory<Program>
    {
        private readonly string _database = Path.Combine(Path.GetTempPath(), "galdetia-mobile-" + Guid.NewGuid().ToString("N") + ".db");

        public GaldetiaServer()
        {
            UseKestrel(options => options.Listen(IPAddress.Loopback, 0));
            StartServer();
            Url = Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        }

        public string Url { get; }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("Database", _database).UseSetting("ServerName", "Depot server");
        }

        public void Seed(params object[] entities)
        {
            using (var scope = Services.CreateScope())
            {
                var context = scope.ServiceProvider.GetRequiredService<GaldetiaDataContext>();
                context.AddRange(entities);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// For the views and the tables that only raw SQL reads.
        /// </summary>
        public void Execute(FormattableString sql)
        {
            using (var scope = Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<GaldetiaDataContext>().Database.ExecuteSql(sql);
            }
        }

        /// <summary>
        /// What the query reads from the database.
        /// </summary>
        public T Query<T>(Func<GaldetiaDataContext, T> query)
        {
            using (var scope = Services.CreateScope())
            {
                return query(scope.ServiceProvider.GetRequiredService<GaldetiaDataContext>());
            }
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

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            SqliteConnection.ClearAllPools();
            File.Delete(_database);
        }
    }
}
