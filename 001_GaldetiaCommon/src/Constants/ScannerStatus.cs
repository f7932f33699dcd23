namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Implicit values 0 to 3 in declared order.
    /// </summary>
    public enum ScannerStatus
    {
        WAITING, //Waiting for trigger
        SCANNING,  //Scanning in progress
        IDLE, // Scanner is enabled but not scanning(e.g.between periodic scans)
        DISABLED  //Scanner is disabled
    }
}
