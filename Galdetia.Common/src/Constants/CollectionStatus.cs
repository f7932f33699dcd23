namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Collection statuses, numbered as the collection status table: a collection starts at 1 and
    /// becomes 2 once it is signed for.
    /// </summary>
    public enum CollectionStatus
    {
        PendingCollection = 1,
        INPROGRESS = PendingCollection,
        CANCELLED = 3
    }
}
