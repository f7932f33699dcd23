// Stands in for SQL Server, the ERP database server the data layer was written for. The given SQL
// is SQL Server dialect; SQLite takes its [bracket] quoting and case-insensitive names, and this
// file adds what it lacks: a getdate() function and the schema name dbo for the database itself.
// The ERP's views are plain tables here; ViewTriggers.sql keeps those that jobs read back after
// writing in step with the writes.
using System;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Galdetia.Data.Sqlite
{
    public static class GaldetiaSqliteExtensions
    {
        /// <summary>
        /// Opens the given database file with SQLite, preparing each connection as SQL Server's
        /// dialect needs it.
        /// </summary>
        public static DbContextOptionsBuilder UseGaldetiaSqlite(this DbContextOptionsBuilder optionsBuilder, string databaseFile)
        {
            var connectionString = new SqliteConnectionStringBuilder { DataSource = databaseFile }.ToString();
            return optionsBuilder.UseSqlite(connectionString).AddInterceptors(new SqlServerDialectInterceptor());
        }

        /// <summary>
        /// Adds, where missing, the triggers that make the view tables follow the app's writes,
        /// as the ERP computes those views from the tables.
        /// </summary>
        public static void CreateViewTriggers(this DatabaseFacade database)
        {
            using (var reader = new StreamReader(typeof(GaldetiaSqliteExtensions).Assembly.GetManifestResourceStream("Galdetia.Data.Sqlite.ViewTriggers.sql")))
            {
                database.ExecuteSqlRaw(reader.ReadToEnd());
            }
        }
    }

    /// <summary>
    /// Prepares every connection as it opens.
    /// </summary>
    public class SqlServerDialectInterceptor : DbConnectionInterceptor
    {
        private const int SQLITE_DBCONFIG_MAINDBNAME = 1000;

        // SQLite keeps the pointer to the schema name, so the text lives for the whole process.
        private static readonly IntPtr _dboName = Marshal.StringToCoTaskMemUTF8("dbo");

        public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData)
        {
            Prepare((SqliteConnection)connection);
        }

        public override Task ConnectionOpenedAsync(DbConnection connection, ConnectionEndEventData eventData, CancellationToken cancellationToken = default)
        {
            Prepare((SqliteConnection)connection);
            return Task.CompletedTask;
        }

        /// <summary>
        /// getdate() gives the local clock, as SQL Server's does. The database is named dbo as well
        /// as main, so [dbo].[X] and dbo.X.Column reach the same tables as X: an attached copy
        /// would not do for dbo.X.Column, which SQLite matches only against tables read through
        /// dbo.
        /// </summary>
        private static void Prepare(SqliteConnection connection)
        {
            connection.CreateFunction("getdate", () => DateTime.Now);
            SQLitePCL.raw.sqlite3_db_config(connection.Handle, SQLITE_DBCONFIG_MAINDBNAME, SQLitePCL.utf8z.FromIntPtr(_dboName));
        }
    }
}
