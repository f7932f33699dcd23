/*
 * Configures an Android barcode-scanning service through broadcast intents and tracks the
 * scanner's reported status. The constructor subscribes a DataWedgeBroadcastReceiver to status
 * changes, registers it with the main activity for several intent actions, and then sends three
 * SET_CONFIG commands that create and set up the app's profile. Every command goes out through one
 * of four SendDataWedgeIntentWithExtra overloads, which differ only in how the extra is attached.
 * ScannerStatus is changed only by the receiver's event, and SuspendScanner and ResumeScanner read
 * it to decide whether to send anything. Failures while registering or sending are logged, not
 * thrown.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Galdetia.Common.Constants;
using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Droid.Broadcasts;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(Galdetia.Mobile.Xamarin.Droid.Opticon.DataWedgeHandler))]

namespace Galdetia.Mobile.Xamarin.Droid.Opticon
{
    /// <summary>
    /// The assembly attribute above lets Xamarin.Forms create this class as the implementation of
    /// its interfaces, so the constructor and its broadcasts run whenever that dependency is first
    /// built.
    /// </summary>
    public class DataWedgeHandler : IDataWedgeHandler, IScannerHandler, IDisposable
    {
        /// <summary>
        /// This is a constant false, so the three keyed overloads never add SEND_RESULT; only
        /// SuspendScanner and ResumeScanner request it, through their own extras.
        /// </summary>
        public static bool RequestSendResult => false;

        /// <summary>
        /// Opticon scanner status
        /// </summary>
        public ScannerStatus ScannerStatus { get; private set; }

        /// <summary>
        /// Opticon broadcast receiver
        /// </summary>
        private DataWedgeBroadcastReceiver _broadcastReceiver;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataWedgeHandler()
        {
            Initialize();
        }

        /// <summary>
        /// Called to initialize Broadcast receiver, register it and create its profile.
        /// </summary>
        private void Initialize()
        {
            _broadcastReceiver = new DataWedgeBroadcastReceiver();
            // The handler is attached before the receiver is registered, so a status broadcast
            // that arrives as soon as registration finishes still updates ScannerStatus.
            _broadcastReceiver.OnScannerStatusChanged += OnScannerStatusChange;
            // The receiver is registered before CreateProfile sends any command, so broadcasts
            // sent back afterwards on the filtered actions can reach it.
            RegisterReceivers();
            CreateProfile();
        }

        public void RegisterReceivers()
        {
            // One filter covers notifications, command results, the scan output action from
            // DataWedgeConstants and two further actions, so a single receiver handles all of
            // them.
            IntentFilter intentFilter = new IntentFilter();
            intentFilter.AddAction("com.symbol.datawedge.api.NOTIFICATION_ACTION");
            intentFilter.AddAction("com.symbol.datawedge.api.RESULT_ACTION");
            intentFilter.AddCategory(Intent.CategoryDefault);
            intentFilter.AddAction(DataWedgeConstants.INTENT_FILTER_ACTION);
            intentFilter.AddAction("com.welvivel.drarador.xamarin.service.ACTION");
            intentFilter.AddAction("com.symbol.datawedge.api.ACTION");


            try
            {
                // If MainActivity.Instance is not yet set, the exception is caught below and the
                // receiver stays unregistered without any retry.
                MainActivity.Instance.RegisterReceiver(_broadcastReceiver, intentFilter);

            }
            catch (Exception e)
            {
                Log.Error(AppInfo.PackageName, "Register receivers error: " + e.Message);
            }
        }

        public void UnregisterReceivers()
        {
            try
            {
                // The handler object is not cleared here, so RegisterReceivers can be called again
                // afterwards to resume receiving.
                MainActivity.Instance.UnregisterReceiver(_broadcastReceiver);


            }
            catch (Exception e)
            {
                Log.Error(AppInfo.PackageName, "Unregister receivers error: " + e.Message);
            }
        }

        /// <summary>
        /// Creates Android scanner profile.
        /// </summary>
        private void CreateProfile()
        {
            Bundle profileConfig = new Bundle();
            profileConfig.PutString("PROFILE_NAME", "DraradorMobileDWProfile");
            profileConfig.PutString("PROFILE_ENABLED", "true");
            profileConfig.PutString("CONFIG_MODE", "CREATE_IF_NOT_EXIST");

            Bundle barcodeConfig = new Bundle();
            barcodeConfig.PutString("PLUGIN_NAME", "BARCODE");
            barcodeConfig.PutString("RESET_CONFIG", "true");
            Bundle barcodeProps = new Bundle();
            barcodeProps.PutString("KEYSTROKE_OUTPUT", "false");
            barcodeConfig.PutBundle("PARAM_LIST", barcodeProps);
            profileConfig.PutBundle("PLUGIN_CONFIG", barcodeConfig);
            Bundle appConfig = new Bundle();
            appConfig.PutString("PACKAGE_NAME", AppInfo.PackageName);
            appConfig.PutStringArray("ACTIVITY_LIST", new string[] { "*" });
            profileConfig.PutParcelableArray("APP_LIST",
                new Bundle[] { appConfig });
            profileConfig.Remove("PLUGIN_CONFIG");


            // At this point PLUGIN_CONFIG has been removed, so this first SET_CONFIG carries only
            // the profile name, enabled flag, CREATE_IF_NOT_EXIST mode and an APP_LIST matching
            // every activity ("*") of this package.
            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                "com.symbol.datawedge.api.SET_CONFIG",
                profileConfig);

            Bundle ResultB; // ResultB Broadcast Configuration
            ResultB = new Bundle();
            ResultB.PutString("PLUGIN_NAME", "INTENT");
            ResultB.PutString("RESET_CONFIG", "true");
            Bundle intentProps = new Bundle();
            intentProps.PutString("intent_output_enabled", "true");
            intentProps.PutString("intent_action", DataWedgeConstants.INTENT_FILTER_ACTION);
            intentProps.PutString("intent_delivery", "2");
            ResultB.PutBundle("PARAM_LIST", intentProps);
            // PutBundle replaces the earlier PLUGIN_CONFIG value, so each send carries exactly one
            // plugin config alongside the same profile and app settings.
            profileConfig.PutBundle("PLUGIN_CONFIG", ResultB);

            // This second send sets up intent output on DataWedgeConstants.INTENT_FILTER_ACTION,
            // the same action the receiver filter listens for, which is how scanned data reaches
            // the receiver.
            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                "com.symbol.datawedge.api.SET_CONFIG",
                profileConfig);

            Bundle ResultV; // ResultV Broadcast Configuration
            ResultV = new Bundle();
            ResultV.PutString("PLUGIN_NAME", "KEYSTROKE");
            ResultV.PutString("RESET_CONFIG", "true");
            Bundle keystrokeProps = new Bundle();
            keystrokeProps.PutString("keystroke_output_enabled", "false");
            ResultV.PutBundle("PARAM_LIST", keystrokeProps);
            profileConfig.PutBundle("PLUGIN_CONFIG", ResultV);

            // The third send turns keystroke output off, so scans arrive only through the intent
            // plugin configured just before.
            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                "com.symbol.datawedge.api.SET_CONFIG",
                profileConfig);
        }

        /// <summary>
        /// Requests DataWedge information.
        /// </summary>
        public void RegisterDataWedgeStatus()
        {
            // An empty string is used as the extra's value, because the status query needs only
            // the key to be present.
            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                    "com.symbol.datawedge.api.GET_DATAWEDGE_STATUS", string.Empty);
        }

        /// <summary>
        /// Enables DataWedge.
        /// </summary>
        public void EnableDataWedge(bool enable)
        {
            // The flag is attached as a boolean extra, so passing false sends the same command
            // with the service turned off.
            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                    "com.symbol.datawedge.api.ENABLE_DATAWEDGE", enable);
        }

        /// <summary>
        /// Set on scanner status change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="statusArgs"></param>
        private void OnScannerStatusChange(object sender, ScannerStatus statusArgs)
        {
            // This is the only place ScannerStatus is written, so it keeps its initial value until
            // RegisterScannerStatusChange has run and a notification has arrived.
            ScannerStatus = statusArgs;
        }

        /// <summary>
        /// Registers for scanner status changes
        /// </summary>
        public void RegisterScannerStatusChange()
        {
            // The application name and SCANNER_STATUS type name the notification stream to
            // register for; UnregisterScannerStatusChange must send the same pair to undo it.
            Bundle extras = new Bundle();
            extras.PutString("com.symbol.datawedge.api.APPLICATION_NAME", AppInfo.PackageName);
            extras.PutString("com.symbol.datawedge.api.NOTIFICATION_TYPE", "SCANNER_STATUS");

            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                "com.symbol.datawedge.api.REGISTER_FOR_NOTIFICATION", extras);
        }

        /// <summary>
        /// Unregisters for status changes
        /// </summary>
        public void UnregisterScannerStatusChange()
        {
            System.Console.WriteLine("UnregisterScannerStatus() invoked");

            Bundle extras = new Bundle();
            extras.PutString("com.symbol.datawedge.api.APPLICATION_NAME", AppInfo.PackageName);
            extras.PutString("com.symbol.datawedge.api.NOTIFICATION_TYPE", "SCANNER_STATUS");

            SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                "com.symbol.datawedge.api.UNREGISTER_FOR_NOTIFICATION", extras);
        }

        /// <summary>
        /// Suspends the scanner
        /// </summary>
        public void SuspendScanner()
        {
            // The check prevents sending a suspend while the scanner reports another state, such
            // as already suspended. Because ScannerStatus is not changed here, calling this twice
            // before a notification arrives sends the command twice.
            if (ScannerStatus == ScannerStatus.Waiting || ScannerStatus == ScannerStatus.Unknown)
            {
                // These pairs go out as separate top-level string extras, not nested in a Bundle,
                // and SEND_RESULT is set here even though RequestSendResult is false.
                Dictionary<string, string> extras = new Dictionary<string, string>();
                extras.Add("com.symbol.datawedge.api.SCANNER_INPUT_PLUGIN", "SUSPEND_PLUGIN");
                extras.Add("SEND_RESULT", "true");
                extras.Add("COMMAND_IDENTIFIER", "DRARADOR_XAMARIN_SUSPEND_SCANNER");

                SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                    extras);
            }
        }

        /// <summary>
        /// Resumes the scanner
        /// </summary>
        public void ResumeScanner()
        {
            // This mirrors SuspendScanner. Unknown is accepted in both methods, so with an unknown
            // status either command is always sent.
            if (ScannerStatus == ScannerStatus.Suspended || ScannerStatus == ScannerStatus.Unknown)
            {
                Dictionary<string, string> extras = new Dictionary<string, string>();
                extras.Add("com.symbol.datawedge.api.SCANNER_INPUT_PLUGIN", "RESUME_PLUGIN");
                extras.Add("SEND_RESULT", "true");
                extras.Add("COMMAND_IDENTIFIER", "DRARADOR.XAMARIN_RESUME_SCANNER");

                SendDataWedgeIntentWithExtra("com.symbol.datawedge.api.ACTION",
                    extras);
            }
        }

        /// <summary>
        /// Sends DataWedge intent with extra.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="extraKey"></param>
        /// <param name="extras"></param>
        private void SendDataWedgeIntentWithExtra(string action, string extraKey, Bundle extras)
        {
            Intent dwIntent = new Intent();
            dwIntent.SetAction(action);
            // The whole Bundle becomes the value of the single extra key, which is how SET_CONFIG
            // and REGISTER_FOR_NOTIFICATION receive nested settings.
            dwIntent.PutExtra(extraKey, extras);
            if (RequestSendResult)
                dwIntent.PutExtra("SEND_RESULT", "true");

            // Like every overload, this catches any exception, including a missing
            // MainActivity.Instance, and only logs its message, so callers cannot tell whether the
            // broadcast went out.
            try
            {
                MainActivity.Instance.SendBroadcast(dwIntent);

            }
            catch (Exception ex)
            {
                Log.Error(AppInfo.PackageName, ex.Message);
            }
        }

        /// <summary>
        /// Sends DataWedge intent with extra value.
        /// </summary>
        /// <param name="action">Action name.</param>
        /// <param name="extraKey">Intent extra key.</param>
        /// <param name="extraValue">Intent extra value.</param>
        private void SendDataWedgeIntentWithExtra(string action, string extraKey,
            string extraValue)
        {
            Intent dwIntent = new Intent();
            dwIntent.SetAction(action);
            dwIntent.PutExtra(extraKey, extraValue);
            if (RequestSendResult)
                dwIntent.PutExtra("SEND_RESULT", "true");

            try
            {
                MainActivity.Instance.SendBroadcast(dwIntent);

            }
            catch (Exception ex)
            {
                Log.Error(AppInfo.PackageName, ex.Message);
            }
        }

        /// <summary>
        /// Sends DataWedge intent with a boolean extra value.
        /// </summary>
        private void SendDataWedgeIntentWithExtra(string action, string extraKey, bool extraValue)
        {
            Intent dwIntent = new Intent();
            dwIntent.SetAction(action);
            // The value travels as a boolean extra, not the string "true" or "false" used by the
            // Bundle-based settings.
            dwIntent.PutExtra(extraKey, extraValue);
            if (RequestSendResult)
                dwIntent.PutExtra("SEND_RESULT", "true");

            try
            {
                MainActivity.Instance.SendBroadcast(dwIntent);
            }
            catch (Exception ex)
            {
                Log.Error(AppInfo.PackageName, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other overloads, this one has no wrapping key: each dictionary entry becomes
        /// its own string extra on the intent, and an empty dictionary sends the action alone.
        /// </summary>
        private void SendDataWedgeIntentWithExtra(string action, Dictionary<string, string> extras)
        {
            Intent dwIntent = new Intent();
            dwIntent.SetAction(action);
            foreach (KeyValuePair<string, string> pair in extras)
            {
                dwIntent.PutExtra(pair.Key, pair.Value);
            }

            if (RequestSendResult)
                dwIntent.PutExtra("SEND_RESULT", "true");

            try
            {
                MainActivity.Instance.SendBroadcast(dwIntent);

            }
            catch (Exception ex)
            {
                Log.Error(AppInfo.PackageName, ex.Message);
            }
        }

        /// <summary>
        /// Dispose only detaches the status handler and drops the reference; it does not unregister
        /// the receiver from the activity. Call UnregisterReceivers first, because this method
        /// clears the field that UnregisterReceivers passes to the activity.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // On a second Dispose the field is already null, so the NullReferenceException
                // thrown here is swallowed by the empty catch.
                _broadcastReceiver.OnScannerStatusChanged -= OnScannerStatusChange;

            }
            catch
            {
            }
            finally
            {
                // Running in finally means the reference is cleared even when detaching the
                // handler fails.
                _broadcastReceiver = null;
            }
        }
    }
}
