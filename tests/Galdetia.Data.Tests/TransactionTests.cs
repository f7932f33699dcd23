using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galdetia.Common.DTO;
using Galdetia.Data.Models;
using Galdetia.Data.Services;
using Xunit;

namespace Galdetia.Data.Tests
{
    /// <summary>
    /// Batches of handheld transactions.
    /// </summary>
    public class TransactionTests
    {
        /// <summary>
        /// One batch, "B1", through its whole life; each count asserted depends on the steps before
        /// it.
        /// </summary>
        [Fact]
        public async Task BatchIsRecordedListedConfirmedAndDeleted()
        {
            using var db = new TestDatabase();
            var transactions = new TransactionService(db.Services);

            var first = await transactions.InsertAsync(new TransactionDTO { BatchReference = "B1", StockItemID = 100, BinItemID = 1000, Quantity = 2 });
            await transactions.InsertListAsync(new List<TransactionDTO> { new TransactionDTO { BatchReference = "B1", StockItemID = 101, BinItemID = 1002, Quantity = 3 } });
            // This adds no line. The three quantities asserted below are the first insert (updated
            // by ID), the listed insert and the new bin-1001 line.
            await transactions.UpsertTransaction(new TransactionDTO { BatchReference = "B1", BinItemID = 1000, Quantity = 5 });
            // The entry with an ID updates that line to 6, and the other adds a line for bin 1001;
            // both entries come back.
            var upserted = await transactions.UpsertListAsync(new List<TransactionDTO>
            {
                new TransactionDTO { ID = first.ID, Quantity = 6 },
                new TransactionDTO { BatchReference = "B1", StockItemID = 100, BinItemID = 1001, Quantity = 1 },
            });

            // A Reference left unset is filled with today's short date.
            Assert.Equal(DateTime.Today.ToShortDateString(), first.Reference);
            Assert.Equal(2, upserted.Count);
            Assert.Equal(new decimal?[] { 6, 3, 1 }, (await transactions.GetBatchAsync("B1")).Select(t => t.Quantity));
            Assert.Equal(3, transactions.GetBatchPagedAsync("B1").Count());
            Assert.Equal(3, transactions.GetBatchActivityPagedAsync("B1").ToList().Count);
            Assert.Equal(3, await transactions.GetNumberOfLinesByBatchAsync("B1"));
            // Confirming returns the 3 lines changed, and GetNumberOfLinesByBatchAsync no longer
            // counts confirmed lines.
            Assert.Equal(3, await transactions.UpdateBatchAsync("B1", true));
            Assert.Equal(0, await transactions.GetNumberOfLinesByBatchAsync("B1"));
            Assert.Equal(3, await transactions.UpdateBatchesAsync(new List<string> { "B1" }, false));
            Assert.Equal(3, await transactions.UpdateBatchDetailsAsync("B1", new DateTime(2024, 5, 1), 4, 9));
            await transactions.UpdateTransactionPhoto(new TransactionPhotoDTO { BSMTransactionID = (long)first.ID, Photo = new byte[] { 1 } });
            var photo = db.Context.BSMTransactionPhoto.Single();
            Assert.Equal(((long)first.ID, 1), (photo.BSMTransactionID, photo.Photo.Length));
            db.NextRequest();
            // This clears 1 of the 3 lines, so the batch delete that follows counts only the other
            // 2.
            Assert.Equal(1, await transactions.ClearOutDeviceTransactionsAsync(1001, "B1"));
            Assert.Equal(2, await transactions.DeleteBatchesAsync(new[] { "B1" }));
            Assert.Empty(await transactions.GetBatchActivityAsync("B1"));
        }

        /// <summary>
        /// A second scan of the same sticker, order line and allocation updates the open
        /// transaction instead of adding one. The quantity is replaced (3), not added (5), in both
        /// the transaction and its sticker link.
        /// </summary>
        [Fact]
        public async Task SplitStickerScansMergeIntoTheOpenTransaction()
        {
            using var db = new TestDatabase();
            var transactions = new TransactionService(db.Services);
            TransactionDTO Scan(decimal quantity) => new TransactionDTO { BatchReference = "P1", StockItemID = 101, BinItemID = 1002, SalesOrderLineID = 4202, SOPAllocationLineID = 5002, BSMSplitStockStickerID = 5, Quantity = quantity };

            var created = await transactions.InsertAsync(Scan(2));
            var merged = await transactions.InsertAsync(Scan(3));

            Assert.Equal(created.ID, merged.ID);
            Assert.Equal(3, db.Context.BSMTransaction.Single().Quantity);
            Assert.Equal(3, db.Context.BSMTransactionSplitSticker.Single().Quantity);
        }

        /// <summary>
        /// Only transaction 10's sticker link is deleted. The sticker's picked 5 drops by that
        /// link's 4 to 1, while transaction 99's link keeps its 1.
        /// </summary>
        [Fact]
        public async Task DeletingOneTransactionReleasesItsOwnStickers()
        {
            using var db = new TestDatabase();
            db.Seed(new BSMTransaction { ID = 10, BatchReference = "B" }, new BSMTransaction { ID = 99, BatchReference = "B" },
                new BSMSplitStockSticker { ID = 5, ItemID = 101, QuantityPicked = 5, PickedBatchReference = "B" },
                new BSMTransactionSplitSticker { ID = 1, BSMTransactionID = 10, BSMSplitStockStickerID = 5, BatchReference = "B", Quantity = 4 },
                new BSMTransactionSplitSticker { ID = 10, BSMTransactionID = 99, BSMSplitStockStickerID = 5, BatchReference = "B", Quantity = 1 });

            await new TransactionService(db.Services).DeleteBatchByIDAsync(10);

            Assert.Equal(new[] { true, false }, db.Context.BSMTransactionSplitSticker.OrderBy(s => s.ID).Select(s => s.Deleted));
            Assert.Equal(1, db.Context.BSMSplitStockSticker.Single().QuantityPicked);
            Assert.True(db.Context.BSMTransaction.Single(t => t.ID == 10).Deleted);
        }
    }
}
