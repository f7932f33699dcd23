using System;
using System.IO;
using System.Linq;
using System.Net;
using Galdetia.Data.Context;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Galdetia.Tests
{
    /// <summary>
    /// Galdetia.Api in this process over a temporary database file that starts empty, and the
    /// helpers that seed and read that database through the data context. Each test project that
    /// starts the server links this file.
    /// </summary>
    public abstract class GaldetiaServerBase : WebApplicationFactory<Program>
    {
        private readonly string _database = Path.Combine(Path.GetTempPath(), "galdetia-test-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>
        /// With kestrel the server listens on a free port of 127.0.0.1 (Url), for clients that send
        /// through their own HttpClient; without, it runs in memory once first used.
        /// </summary>
        protected GaldetiaServerBase(bool kestrel)
        {
            if (kestrel)
            {
                UseKestrel(options => options.Listen(IPAddress.Loopback, 0));
                StartServer();
                Url = Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            }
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

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            SqliteConnection.ClearAllPools();
            File.Delete(_database);
        }
    }
}
