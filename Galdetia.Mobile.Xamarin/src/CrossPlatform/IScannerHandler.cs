namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    /// <summary>
    /// The device's scanner, as App and the view models drive it. A platform handler reports
    /// each scan as the "SCANNER_INPUT_RESULT" message (MessagingCenter, sender object, ScanResult).
    /// </summary>
    public interface IScannerHandler
    {
        void EnableDataWedge(bool enable);
        void RegisterReceivers();
        void UnregisterReceivers();
        void ResumeScanner();
        void SuspendScanner();
    }
}
