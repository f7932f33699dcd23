-- The ERP's views that jobs read back after writing are plain tables here, seeded with the ERP's side;
-- these triggers keep the seeded rows in step with the tables the app writes.

-- BSMSOPAllocationVw.QuantityPicked counts the live picks: type 10, not deleted, not posted.
CREATE TRIGGER IF NOT EXISTS BSMTransactionPickInserted AFTER INSERT ON BSMTransaction
WHEN NEW.TransactionTypeID = 10 AND NOT NEW.Deleted AND NOT NEW.Posted
BEGIN
    UPDATE BSMSOPAllocationVw SET QuantityPicked = QuantityPicked + IFNULL(NEW.Quantity, 0) WHERE SOPAllocationLineID = NEW.SOPAllocationLineID;
END;
CREATE TRIGGER IF NOT EXISTS BSMTransactionPickDeleted AFTER DELETE ON BSMTransaction
WHEN OLD.TransactionTypeID = 10 AND NOT OLD.Deleted AND NOT OLD.Posted
BEGIN
    UPDATE BSMSOPAllocationVw SET QuantityPicked = QuantityPicked - IFNULL(OLD.Quantity, 0) WHERE SOPAllocationLineID = OLD.SOPAllocationLineID;
END;
CREATE TRIGGER IF NOT EXISTS BSMTransactionPickUpdated AFTER UPDATE ON BSMTransaction
BEGIN
    UPDATE BSMSOPAllocationVw SET QuantityPicked = QuantityPicked - IFNULL(OLD.Quantity, 0)
    WHERE SOPAllocationLineID = OLD.SOPAllocationLineID AND OLD.TransactionTypeID = 10 AND NOT OLD.Deleted AND NOT OLD.Posted;
    UPDATE BSMSOPAllocationVw SET QuantityPicked = QuantityPicked + IFNULL(NEW.Quantity, 0)
    WHERE SOPAllocationLineID = NEW.SOPAllocationLineID AND NEW.TransactionTypeID = 10 AND NOT NEW.Deleted AND NOT NEW.Posted;
END;

-- BSMDespatchVw.DriverID is the order's BSMDriverOrder driver.
CREATE TRIGGER IF NOT EXISTS BSMDriverOrderInserted AFTER INSERT ON BSMDriverOrder
BEGIN
    UPDATE BSMDespatchVw SET DriverID = NEW.DriverID WHERE SOPOrderReturnID = NEW.SOPOrderReturnID;
END;
CREATE TRIGGER IF NOT EXISTS BSMDriverOrderUpdated AFTER UPDATE OF DriverID ON BSMDriverOrder
BEGIN
    UPDATE BSMDespatchVw SET DriverID = NEW.DriverID WHERE SOPOrderReturnID = NEW.SOPOrderReturnID;
END;

-- BSMSOCollectionVw shows the BSMSOCollection row's status, bay and its code, parcels, printed name and dates.
CREATE TRIGGER IF NOT EXISTS BSMSOCollectionUpdated AFTER UPDATE ON BSMSOCollection
BEGIN
    UPDATE BSMSOCollectionVw SET SalesOrderID = NEW.SalesOrderID, BSMSOCollectionStatusID = NEW.BSMSOCollectionStatusID,
        BSMCollectionBayID = NEW.BSMCollectionBayID, CollectionBayCode = (SELECT Code FROM BSMCollectionBay WHERE ID = NEW.BSMCollectionBayID),
        NumberOfParcels = NEW.NumberOfParcels, PrintedName = NEW.PrintedName, Signature = NEW.Signature, DespatchReceiptID = NEW.DespatchReceiptID,
        SOPDespatchReceiptID = NEW.SOPDespatchReceiptID, PreparedBy = NEW.PreparedBy, CreatedDate = NEW.CreatedDate, LastUpdated = NEW.LastUpdated,
        CollectedDate = NEW.CollectedDate
    WHERE ID = NEW.ID;
END;
