/*
 * Scanner connection and run states, implicitly numbered 0 to 3 in declared order.
 */
namespace Galdetia.Common.Constants
{
    public enum OpticonScannerStatus
    {
        CONNECTED,
        DISCONNECTED,
        STARTED,
        STOPPED
    }
}
