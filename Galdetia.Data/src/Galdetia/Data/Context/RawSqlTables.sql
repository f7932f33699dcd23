-- The ERP tables that only the data layer's raw SQL reads, with the columns it reads.
CREATE TABLE Stocktake (StocktakeID bigint NOT NULL PRIMARY KEY, WarehouseID bigint NOT NULL, StocktakeStatusID bigint NOT NULL, DateTimeCreated datetime NOT NULL);
CREATE TABLE StocktakeCountSheetItem (StocktakeCountSheetItemID bigint NOT NULL PRIMARY KEY, StocktakeID bigint NOT NULL, BinItemID bigint NOT NULL, RecordedQuantityInStock decimal(18, 5) NOT NULL DEFAULT 0, ActualQuantityEntered decimal(18, 5) NULL, ActualQuantityInStock decimal(18, 5) NOT NULL DEFAULT 0, DiscrepancyNarrative nvarchar(255) NULL);
CREATE TABLE POPReceiptReturnLine (POPReceiptReturnLineID bigint NOT NULL PRIMARY KEY, BinItemID bigint NULL);
CREATE TABLE TraceableBinItem (TraceableBinItemID bigint NOT NULL PRIMARY KEY, BinItemID bigint NOT NULL);
CREATE TABLE MovementBalance (MovementBalanceID bigint NOT NULL PRIMARY KEY, BinItemID bigint NOT NULL);
CREATE TABLE MFGIssue (MFGIssueID bigint NOT NULL PRIMARY KEY, BinItemID bigint NOT NULL);
CREATE TABLE StocktakeLiveBinItem (StocktakeLiveBinItemID bigint NOT NULL PRIMARY KEY, BinItemID bigint NOT NULL);
