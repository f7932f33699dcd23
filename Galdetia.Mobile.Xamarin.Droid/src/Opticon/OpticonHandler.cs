using System;
using Android.Runtime;
using Com.Extbcr.Scannersdk;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Xamarin.Forms;

[assembly: Dependency(typeof(Galdetia.Mobile.Xamarin.Droid.Opticon.OpticonHandler))]

namespace Galdetia.Mobile.Xamarin.Droid.Opticon
{
    /// <summary>
    /// The scanner handler of the other device make: the scanner SDK's barcode manager, reached by its
    /// class name, with this handler as its event listener. Each read goes to the pages as the
    /// "SCANNER_INPUT_RESULT" message, as the DataWedge receiver sends a scan, unless the page on top
    /// has suspended the scanner.
    /// </summary>
    public class OpticonHandler : Java.Lang.Object, IOpticonHandler, IEventListener
    {
        private const string ScanSource = "scanner";

        private readonly IntPtr _barcodeManagerClass;

        private readonly IntPtr _barcodeManager;

        private bool _suspended;

        public OpticonScannerStatus ScannerStatus { get; private set; }

        public OpticonHandler()
        {
            _barcodeManagerClass = JNIEnv.FindClass(JniName(OpticonConstants.BarcodeManager));
            _barcodeManager = JNIEnv.NewObject(_barcodeManagerClass,
                JNIEnv.GetMethodID(_barcodeManagerClass, "<init>", "(Landroid/content/Context;)V"), new JValue(MainActivity.Instance.Handle));
            RegisterReceivers();
        }

        /// <summary>
        /// This make has no DataWedge: the SDK's scanner is on while a listener is added.
        /// </summary>
        public void EnableDataWedge(bool enable)
        {
        }

        public void RegisterReceivers()
        {
            CallBarcodeManager("addListener");
        }

        public void UnregisterReceivers()
        {
            CallBarcodeManager("removeListener");
        }

        public void SuspendScanner()
        {
            _suspended = true;
        }

        public void ResumeScanner()
        {
            _suspended = false;
        }

        public void OnReadData(BarcodeData data)
        {
            if (!_suspended)
            {
                MessagingCenter.Send<object, ScanResult>(this, "SCANNER_INPUT_RESULT", new ScanResult(ScanSource, data.Text, data.CodeName));
            }
        }

        public void OnConnect()
        {
            ScannerStatus = OpticonScannerStatus.CONNECTED;
        }

        public void OnDisconnect()
        {
            ScannerStatus = OpticonScannerStatus.DISCONNECTED;
        }

        public void OnStart()
        {
            ScannerStatus = OpticonScannerStatus.STARTED;
        }

        public void OnStop()
        {
            ScannerStatus = OpticonScannerStatus.STOPPED;
        }

        public void OnTimeout()
        {
        }

        public void OnImgBuffer(byte[] p0, int p1)
        {
        }

        private unsafe void CallBarcodeManager(string method)
        {
            JValue* parms = stackalloc JValue[1];
            parms[0] = new JValue(Handle);
            JNIEnv.CallVoidMethod(_barcodeManager,
                JNIEnv.GetMethodID(_barcodeManagerClass, method, "(L" + JniName(OpticonConstants.EventListener) + ";)V"), parms);
        }

        private static string JniName(string className)
        {
            return className.Replace('.', '/');
        }
    }
}
