using System;
using System.IO;
using System.Linq;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Microsoft.EntityFrameworkCore;

namespace Galdetia.Data.Context
{
    /// <summary>
    /// The ERP's tables and views as the data services read them. Queries are not tracked unless
    /// they ask with AsTracking(), which the services do before they change a loaded row. The
    /// server chooses the database provider.
    /// </summary>
    public class GaldetiaDataContext : DbContext
    {
        public GaldetiaDataContext(DbContextOptions<GaldetiaDataContext> options) : base(options)
        {
            // With tracking off by default, changes to a row loaded without AsTracking() are not
            // seen by SaveChanges and are never written.
            ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
        }

        /// <summary>
        /// Each set maps by default to a table or view named exactly like its property. Renaming a
        /// property changes the object it reads, so odd casings such as "vW" are kept.
        /// </summary>
        public DbSet<AllocationBalance> AllocationBalance { get; set; }
        public DbSet<BSMAnalysis> BSMAnalysis { get; set; }
        public DbSet<BSMBarcode> BSMBarcode { get; set; }
        public DbSet<BSMBinItemBarcode> BSMBinItemBarcode { get; set; }
        public DbSet<BSMBinItemVw> BSMBinItemVw { get; set; }
        public DbSet<BSMCollectionBay> BSMCollectionBay { get; set; }
        public DbSet<BSMDespatchSignatures> BSMDespatchSignatures { get; set; }
        public DbSet<BSMDespatchVw> BSMDespatchVw { get; set; }
        public DbSet<BSMDriver> BSMDriver { get; set; }
        public DbSet<BSMDriverOrder> BSMDriverOrder { get; set; }
        public DbSet<BSMExternal> BSMExternal { get; set; }
        public DbSet<BSMGoodsHoldingPOPExpectedStockAndTextItemsvW> BSMGoodsHoldingPOPExpectedStockAndTextItemsvW { get; set; }
        public DbSet<BSMGoodsHoldingPOPExpectedStockItemsVw> BSMGoodsHoldingPOPExpectedStockItemsVw { get; set; }
        public DbSet<BSMInternalArea> BSMInternalArea { get; set; }
        public DbSet<BSMInternalAreasUser> BSMInternalAreasUser { get; set; }
        public DbSet<BSMLocationVw> BSMLocationVw { get; set; }
        public DbSet<BSMLockedOrdersVw> BSMLockedOrdersVw { get; set; }
        public DbSet<BSMNominalAnalysisUsers> BSMNominalAnalysisUsers { get; set; }
        public DbSet<BSMOrderLineDespatchVw> BSMOrderLineDespatchVw { get; set; }
        public DbSet<BSMOrderReturn> BSMOrderReturn { get; set; }
        public DbSet<BSMOutstandingPODetailsVw> BSMOutstandingPODetailsVw { get; set; }
        public DbSet<BSMOutstandingPOsVw> BSMOutstandingPOsVw { get; set; }
        public DbSet<BSMPOPExpectedStockAndTextItems> BSMPOPExpectedStockAndTextItems { get; set; }
        public DbSet<BSMPOPExpectedStockItems> BSMPOPExpectedStockItems { get; set; }
        public DbSet<BSMPalletContentVw> BSMPalletContentVw { get; set; }
        public DbSet<BSMRemovableBins> BSMRemovableBins { get; set; }
        public DbSet<BSMRequireScan> BSMRequireScan { get; set; }
        public DbSet<BSMSOCollection> BSMSOCollection { get; set; }
        public DbSet<BSMSOCollectionStatus> BSMSOCollectionStatus { get; set; }
        public DbSet<BSMSOCollectionVw> BSMSOCollectionVw { get; set; }
        public DbSet<BSMSODespatchLinesVw> BSMSODespatchLinesVw { get; set; }
        public DbSet<BSMSOPAllocationLine> BSMSOPAllocationLine { get; set; }
        public DbSet<BSMSOPAllocationVw> BSMSOPAllocationVw { get; set; }
        public DbSet<BSMSOPPicked> BSMSOPPicked { get; set; }
        public DbSet<BSMSOPartialDespatchLinesVw> BSMSOPartialDespatchLinesVw { get; set; }
        public DbSet<BSMSalesOrderTraceableLineVw> BSMSalesOrderTraceableLineVw { get; set; }
        public DbSet<BSMSalesOrdersLiveVw> BSMSalesOrdersLiveVw { get; set; }
        public DbSet<BSMSetting> BSMSetting { get; set; }
        public DbSet<BSMSplitStockItem> BSMSplitStockItem { get; set; }
        public DbSet<BSMSplitStockSticker> BSMSplitStockSticker { get; set; }
        public DbSet<BSMStockListVw> BSMStockListVw { get; set; }
        public DbSet<BSMStockVw> BSMStockVw { get; set; }
        public DbSet<BSMTraceableTransaction> BSMTraceableTransaction { get; set; }
        public DbSet<BSMTransaction> BSMTransaction { get; set; }
        public DbSet<BSMTransactionPhoto> BSMTransactionPhoto { get; set; }
        public DbSet<BSMTransactionSplitSticker> BSMTransactionSplitSticker { get; set; }
        public DbSet<BSMUser> BSMUser { get; set; }
        public DbSet<BSMUserToken> BSMUserToken { get; set; }
        public DbSet<BSMUserWarehouse> BSMUserWarehouse { get; set; }
        public DbSet<BSMUserWarehouseVw> BSMUserWarehouseVw { get; set; }
        public DbSet<BSMWriteOffCategoryVw> BSMWriteOffCategoryVw { get; set; }
        public DbSet<BinItem> BinItem { get; set; }
        public DbSet<CustDeliveryAddress> CustDeliveryAddress { get; set; }
        public DbSet<InternalArea> InternalArea { get; set; }
        public DbSet<PLSupplierAccount> PLSupplierAccount { get; set; }
        public DbSet<POPOrderReturn> POPOrderReturn { get; set; }
        public DbSet<SLCustomerAccount> SLCustomerAccount { get; set; }
        public DbSet<SOPAllocationLine> SOPAllocationLine { get; set; }
        public DbSet<SOPDespatchReceipt> SOPDespatchReceipt { get; set; }
        public DbSet<SOPOrderReturn> SOPOrderReturn { get; set; }
        public DbSet<SOPOrderReturnLine> SOPOrderReturnLine { get; set; }
        public DbSet<StockItem> StockItem { get; set; }
        public DbSet<StockItemSupplier> StockItemSupplier { get; set; }
        public DbSet<StockItemUnit> StockItemUnit { get; set; }
        public DbSet<Unit> Unit { get; set; }
        public DbSet<Warehouse> Warehouse { get; set; }
        public DbSet<WarehouseItem> WarehouseItem { get; set; }

        // The results of raw queries: no table stands behind them.
        public DbSet<StockTakeItemDto> StockTakeDTO { get; set; }
        /// <summary>
        /// The closed generic types count as separate entity types, one for each type argument.
        /// </summary>
        public DbSet<PrimitiveDto<DateTime>> BasicDateTimeDto { get; set; }
        public DbSet<PrimitiveDto<decimal>> BasicDecimalDto { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Views and the tables only read through joins have no key.
            foreach (Type keyless in new[]
            {
                typeof(AllocationBalance), typeof(BSMBinItemBarcode), typeof(BSMBinItemVw),
                typeof(BSMDespatchVw), typeof(BSMGoodsHoldingPOPExpectedStockAndTextItemsvW), typeof(BSMGoodsHoldingPOPExpectedStockItemsVw),
                typeof(BSMInternalAreasUser), typeof(BSMLocationVw), typeof(BSMLockedOrdersVw),
                typeof(BSMNominalAnalysisUsers), typeof(BSMOrderLineDespatchVw), typeof(BSMOutstandingPODetailsVw),
                typeof(BSMOutstandingPOsVw), typeof(BSMPOPExpectedStockAndTextItems), typeof(BSMPOPExpectedStockItems),
                typeof(BSMPalletContentVw), typeof(BSMRemovableBins), typeof(BSMRequireScan),
                typeof(BSMSOCollectionVw), typeof(BSMSODespatchLinesVw), typeof(BSMSOPAllocationLine),
                typeof(BSMSOPAllocationVw), typeof(BSMSOPartialDespatchLinesVw), typeof(BSMSalesOrderTraceableLineVw),
                typeof(BSMSalesOrdersLiveVw), typeof(BSMStockListVw), typeof(BSMStockVw),
                typeof(BSMUserWarehouse), typeof(BSMUserWarehouseVw), typeof(BSMWriteOffCategoryVw),
                typeof(StockItemSupplier), typeof(StockItemUnit),
            })
            {
                // Keyless types can be queried but not tracked, so SaveChanges cannot insert,
                // update or delete them.
                modelBuilder.Entity(keyless).HasNoKey();
            }

            // The settings row's columns that can't be null default to 0 (off), so one line makes a
            // working row: INSERT INTO BSMSetting (ID) VALUES (1).
            foreach (var property in modelBuilder.Entity<BSMSetting>().Metadata.GetProperties().Where(p => !p.IsNullable && !p.IsPrimaryKey()))
            {
                // For a bool or numeric column this is the type's default value, false or 0. That
                // lets an insert that sets only ID succeed.
                property.SetDefaultValue(Activator.CreateInstance(property.ClrType));
            }

            // ItemID does not match the Id or StockItemId key convention, so the key has to be
            // named here.
            modelBuilder.Entity<StockItem>().HasKey(s => s.ItemID);
            // InternalAreaID does not match the BSMInternalAreaId convention either.
            modelBuilder.Entity<BSMInternalArea>().HasKey(a => a.InternalAreaID);
            // ToView(null) maps this type to no table or view, so EnsureCreated creates nothing
            // for it. It can only be filled by raw SQL such as FromSqlRaw.
            modelBuilder.Entity<StockTakeItemDto>(e =>
            {
                // The stock-take SQL names these columns with ID in capitals.
                e.HasNoKey().ToView(null);
                e.Property(i => i.ItemId).HasColumnName("ItemID");
                e.Property(i => i.WarehouseId).HasColumnName("WarehouseID");
                e.Property(i => i.BinItemId).HasColumnName("BinItemID");
                e.Property(i => i.WarehouseItemId).HasColumnName("WarehouseItemID");
            });
            // These wrap a single scalar result from raw SQL. Like the stock-take DTO, they have
            // no table behind them.
            modelBuilder.Entity<PrimitiveDto<DateTime>>().HasNoKey().ToView(null);
            modelBuilder.Entity<PrimitiveDto<decimal>>().HasNoKey().ToView(null);
        }

        /// <summary>
        /// Creates the schema on an empty database: the tables of this model, with each view as a
        /// plain table, and then the ERP tables that only the raw SQL reads. A database that
        /// already has tables is left as it is.
        /// </summary>
        public static void EnsureSchema(GaldetiaDataContext context)
        {
            // EnsureCreated returns true only when it has just built the schema, so the script
            // runs at most once. If the script fails, a later call finds the model's tables,
            // returns false and does not run it again.
            if (context.Database.EnsureCreated())
            {
                // The resource name is the assembly's root namespace plus folder and file name.
                // Renaming or moving the .sql file breaks this lookup: the stream comes back null
                // and the StreamReader constructor throws.
                using (var reader = new StreamReader(typeof(GaldetiaDataContext).Assembly.GetManifestResourceStream("Galdetia.Data.Context.RawSqlTables.sql")))
                {
                    // The whole file is sent as one command, so it cannot use client-side batch
                    // separators between statements.
                    context.Database.ExecuteSqlRaw(reader.ReadToEnd());
                }
            }
        }
    }
}
