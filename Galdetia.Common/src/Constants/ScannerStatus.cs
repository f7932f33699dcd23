namespace Galdetia.Common.Constants
{
    /// <summary>
    /// Implicit values in declared order; Unknown comes first so that it is the default until a
    /// status has been reported.
    /// </summary>
    public enum ScannerStatus
    {
        Unknown,
        WAITING, //Waiting for trigger
        SCANNING,  //Scanning in progress
        IDLE, // Scanner is enabled but not scanning(e.g.between periodic scans)
        DISABLED,  //Scanner is disabled
        Suspended, // Scanner input suspended by this app until it is resumed
        Waiting = WAITING
    }
}
