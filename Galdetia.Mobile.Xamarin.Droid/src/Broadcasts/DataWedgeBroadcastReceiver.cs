using System;
using Android.Content;
using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Xamarin.Forms;

namespace Galdetia.Mobile.Xamarin.Droid.Broadcasts
{
    /// <summary>
    /// Takes what the scanning service broadcasts to the app: each scan (the profile's intent action)
    /// goes to the pages as the "SCANNER_INPUT_RESULT" message, and a scanner status notification
    /// raises OnScannerStatusChanged. The app's own commands and the service's replies to them reach
    /// this receiver too (its filter has their actions) and are ignored.
    /// </summary>
    public class DataWedgeBroadcastReceiver : BroadcastReceiver
    {
        public event EventHandler<ScannerStatus> OnScannerStatusChanged;

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == DataWedgeConstants.INTENT_FILTER_ACTION)
            {
                var result = new ScanResult(
                    intent.GetStringExtra(DataWedgeConstants.KEY_INTENT_SOURCE) ?? intent.GetStringExtra(DataWedgeConstants.KEY_INTENT_SOURCE_LEGACY),
                    intent.GetStringExtra(DataWedgeConstants.KEY_INTENT_DATA) ?? intent.GetStringExtra(DataWedgeConstants.KEY_INTENT_DATA_LEGACY),
                    intent.GetStringExtra(DataWedgeConstants.KEY_INTENT_LABEL_TYPE) ?? intent.GetStringExtra(DataWedgeConstants.KEY_INTENT_LABEL_TYPE_LEGACY));

                MessagingCenter.Send<object, ScanResult>(this, "SCANNER_INPUT_RESULT", result);
            }
            else if (intent.Action == DataWedgeConstants.ACTION_RESULT_NOTIFICATION)
            {
                var notification = intent.GetBundleExtra(DataWedgeConstants.RESULT_NOTIFICATION);

                // The service's statuses (WAITING, SCANNING, IDLE, DISABLED) are ScannerStatus members;
                // the others it reports (CONNECTED, DISCONNECTED) are not statuses of scanning.
                if (notification?.GetString(DataWedgeConstants.KEY_RESULT_NOTIFICATION_TYPE) == DataWedgeConstants.KEY_VALUE_SCANNER_STATUS
                    && Enum.TryParse(notification.GetString(DataWedgeConstants.KEY_VALUE_NOTIFICATION_STATUS), out ScannerStatus status))
                {
                    OnScannerStatusChanged?.Invoke(this, status);
                }
            }
        }
    }
}
