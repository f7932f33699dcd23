using System;
using System.IO;
using System.Linq;
using AutoMapper;
using Galdetia.Data.Context;
using Galdetia.Data.Mappings;
using Galdetia.Data.Models;
using Galdetia.Data.Sqlite;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// A temporary database file with the schema, seeded with a small world, and the services the
    /// data services resolve (context, mapper, cache) in one scope, as the server gives a request.
    /// World: warehouses 1 Main and 2 Annex; items 100 WIDGET and 101 BOLT; warehouse items 10
    /// (1, 100), 11 (2, 100) and 12 (1, 101); bins 1000 A1 (item 100 in Main, 5 + 2 in stock, 1
    /// allocated), 1001 B1 (item 100 in Annex, 3) and 1002 A2 (item 101 in Main, empty); barcode
    /// 5012345678900 for item 100, a pack of 6; user 1 (PIN 1234) works in Main only, user 2 (PIN
    /// 9999) in every warehouse.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        private static readonly IMapper _mapper = new MapperConfiguration(cfg => cfg.AddProfile<DraradorMappingProfile>()).CreateMapper();
        private readonly string _file = Path.Combine(Path.GetTempPath(), "galdetia-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly ServiceProvider _root;
        private readonly IServiceScope _scope;

        public TestDatabase()
        {
            var services = new ServiceCollection();
            services.AddDbContext<GaldetiaDataContext>(o => o.UseGaldetiaSqlite(_file));
            services.AddSingleton(_mapper);
            services.AddMemoryCache();
            _root = services.BuildServiceProvider();
            _scope = _root.CreateScope();
            GaldetiaDataContext.EnsureSchema(Context);
            Seed(new BSMSetting { ID = 1, UseGS1 = true },
                new BSMUser { ID = 1, PIN = "1234" }, new BSMUser { ID = 2, PIN = "9999", AllWarehouses = true },
                new BSMUserWarehouse { UserID = 1, WarehouseID = 1 },
                new Warehouse { WarehouseID = 1, Name = "Main" }, new Warehouse { WarehouseID = 2, Name = "Annex" },
                new StockItem { ItemID = 100, Code = "WIDGET", Name = "Widget" }, new StockItem { ItemID = 101, Code = "BOLT", Name = "Bolt" },
                new BSMStockListVw { ItemID = 100, Code = "WIDGET", Name = "Widget" }, new BSMStockListVw { ItemID = 101, Code = "BOLT", Name = "Bolt" },
                new WarehouseItem { WarehouseItemID = 10, WarehouseID = 1, ItemID = 100 },
                new WarehouseItem { WarehouseItemID = 11, WarehouseID = 2, ItemID = 100 },
                new WarehouseItem { WarehouseItemID = 12, WarehouseID = 1, ItemID = 101 },
                new BinItem { BinItemID = 1000, ItemID = 100, WarehouseItemID = 10, BinName = "A1", ConfirmedQtyInStock = 5, UnconfirmedQtyInStock = 2, QuantityAllocatedSOP = 1, AllocationPriority = 1 },
                new BinItem { BinItemID = 1001, ItemID = 100, WarehouseItemID = 11, BinName = "B1", ConfirmedQtyInStock = 3, AllocationPriority = 1 },
                new BinItem { BinItemID = 1002, ItemID = 101, WarehouseItemID = 12, BinName = "A2", AllocationPriority = 2 },
                new BSMStockVw { ItemID = 100, Code = "WIDGET", StockName = "Widget", BinItemID = 1000, BinName = "A1", WarehouseID = 1, WarehouseItemID = 10, BinQtyInStock = 7, Allocated = 1 },
                new BSMStockVw { ItemID = 100, Code = "WIDGET", StockName = "Widget", BinItemID = 1001, BinName = "B1", WarehouseID = 2, WarehouseItemID = 11, BinQtyInStock = 3 },
                new BSMStockVw { ItemID = 101, Code = "BOLT", StockName = "Bolt", BinItemID = 1002, BinName = "A2", WarehouseID = 1, WarehouseItemID = 12 },
                new BSMBinItemVw { BinItemID = 1000, BinName = "A1", ItemID = 100, WarehouseID = 1, WarehouseItemID = 10, BinQtyInStock = 7, AllocationPriority = 1 },
                new BSMBinItemVw { BinItemID = 1001, BinName = "B1", ItemID = 100, WarehouseID = 2, WarehouseItemID = 11, BinQtyInStock = 3, AllocationPriority = 1 },
                new BSMBinItemVw { BinItemID = 1002, BinName = "A2", ItemID = 101, WarehouseID = 1, WarehouseItemID = 12, AllocationPriority = 2 },
                new BSMBarcode { ID = 1, ItemID = 100, GTIN = "5012345678900", Multiplier = 6 });
        }

        public IServiceProvider Services => _scope.ServiceProvider;

        public GaldetiaDataContext Context => Services.GetRequiredService<GaldetiaDataContext>();

        /// <summary>
        /// User 1, who works in warehouse Main only.
        /// </summary>
        public BSMUser User => Context.BSMUser.Single(u => u.ID == 1);

        /// <summary>
        /// Inserts each row into the table of its type with plain SQL, so views and keyless tables
        /// are seeded the same way. A key left at 0 is given by the database.
        /// </summary>
        public void Seed(params object[] rows)
        {
            foreach (var row in rows)
            {
                var entityType = Context.Model.FindEntityType(row.GetType());
                var properties = entityType.GetProperties().Where(p => !(p.IsPrimaryKey() && 0L.Equals(p.PropertyInfo.GetValue(row)))).ToList();
                var sql = $"INSERT INTO \"{entityType.GetTableName()}\" ({string.Join(", ", properties.Select(p => "\"" + p.GetColumnName() + "\""))}) "
                    + $"VALUES ({string.Join(", ", properties.Select((p, i) => "@p" + i))})";
                Context.Database.ExecuteSqlRaw(sql, properties.Select((p, i) => new SqliteParameter("@p" + i, p.PropertyInfo.GetValue(row) ?? DBNull.Value)));
            }
        }

        /// <summary>
        /// Forgets the rows the context tracks, as the next request starts with a new context.
        /// </summary>
        public void NextRequest()
        {
            Context.ChangeTracker.Clear();
        }

        public void Sql(string sql)
        {
            Context.Database.ExecuteSqlRaw(sql);
        }

        public void Dispose()
        {
            _scope.Dispose();
            _root.Dispose();
            SqliteConnection.ClearAllPools();
            File.Delete(_file);
        }
    }
}
