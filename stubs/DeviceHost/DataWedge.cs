// Part of the device stand-in (no type of the app's own): the device's scanning service, DataWedge. It
// takes the commands apps broadcast to it (the profiles they set up, enable, suspend and resume the
// scanner) and, for each barcode read, broadcasts to the app on top the intent its profile asks for. Its
// profiles and state are the device's: they outlast the app, as on a device.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Galdetia.Common.Constants;

namespace DeviceHost
{
    public sealed class DataWedge : BroadcastReceiver
    {
        private const string DeliveryBroadcast = "2";
        private const string LabelType = "LABEL-TYPE-CODE128";

        private static DataWedge _instance;

        private readonly Dictionary<string, Profile> _profiles = new Dictionary<string, Profile>();
        private bool _enabled = true;
        private bool _suspended;

        private DataWedge()
        {
        }

        /// <summary>
        /// The device's DataWedge, listening for the commands apps broadcast to it from now on.
        /// </summary>
        public static DataWedge Start(Context context)
        {
            if (_instance == null)
            {
                _instance = new DataWedge();
                context.RegisterReceiver(_instance, new IntentFilter(DataWedgeConstants.ACTION_DATAWEDGE));
            }
            return _instance;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.GetBundleExtra(DataWedgeConstants.SET_CONFIG) is Bundle config)
            {
                SetConfig(config);
            }
            _enabled = intent.GetBooleanExtra(DataWedgeConstants.ENABLE_DATAWEDGE, _enabled);
            switch (intent.GetStringExtra(DataWedgeConstants.SCANNER_INPUT_PLUGIN))
            {
                case DataWedgeConstants.SCANNER_SUSPEND_PLUGIN:
                    _suspended = true;
                    break;
                case DataWedgeConstants.SCANNER_RESUME_PLUGIN:
                    _suspended = false;
                    break;
            }
        }

        /// <summary>
        /// Reads a barcode for the app of the package: the intent its profile's INTENT plugin names is
        /// broadcast with the scan's source, data and label type. Answers why nothing was sent, or null.
        /// </summary>
        public string Scan(Context context, string packageName, string data)
        {
            if (!_enabled)
            {
                return "DataWedge is disabled";
            }
            if (_suspended)
            {
                return "the scanner is suspended";
            }
            Profile profile = _profiles.Values.FirstOrDefault(p => p.Enabled && p.Packages.Contains(packageName));
            if (profile == null || !profile.Plugins.TryGetValue(DataWedgeConstants.PLUGIN_NAME_INTENT, out Bundle intentParams)
                || intentParams.GetString(DataWedgeConstants.KEY_INTENT_OUTPUT_ENABLED) != "true")
            {
                return "no profile of " + packageName + " sends scans as intents";
            }
            if (intentParams.GetString(DataWedgeConstants.KEY_INTENT_DELIVERY) != DeliveryBroadcast)
            {
                return "the profile's intent delivery is not a broadcast";
            }

            var scan = new Intent(intentParams.GetString(DataWedgeConstants.KEY_INTENT_ACTION));
            scan.PutExtra(DataWedgeConstants.KEY_INTENT_SOURCE, "scanner");
            scan.PutExtra(DataWedgeConstants.KEY_INTENT_DATA, data);
            scan.PutExtra(DataWedgeConstants.KEY_INTENT_LABEL_TYPE, LabelType);
            context.SendBroadcast(scan);
            return null;
        }

        /// <summary>
        /// Creates the named profile when it is missing and applies the config's settings: enabled,
        /// the apps it serves, and one plugin's parameters.
        /// </summary>
        private void SetConfig(Bundle config)
        {
            string name = config.GetString(DataWedgeConstants.KEY_PROFILE_NAME);
            if (!_profiles.TryGetValue(name, out Profile profile))
            {
                profile = new Profile();
                _profiles.Add(name, profile);
            }
            if (config.GetString(DataWedgeConstants.KEY_PROFILE_ENABLED) is string enabled)
            {
                profile.Enabled = enabled == "true";
            }
            foreach (Bundle app in config.GetParcelableArray(DataWedgeConstants.KEY_APP_LIST)?.OfType<Bundle>() ?? Enumerable.Empty<Bundle>())
            {
                profile.Packages.Add(app.GetString(DataWedgeConstants.KEY_PACKAGE_NAME));
            }
            if (config.GetBundle(DataWedgeConstants.KEY_PLUGIN_CONFIG) is Bundle plugin)
            {
                profile.Plugins[plugin.GetString(DataWedgeConstants.KEY_PLUGIN_NAME)] = plugin.GetBundle(DataWedgeConstants.KEY_PARAM_LIST);
            }
        }

        private sealed class Profile
        {
            public bool Enabled { get; set; }

            public HashSet<string> Packages { get; } = new HashSet<string>();

            public Dictionary<string, Bundle> Plugins { get; } = new Dictionary<string, Bundle>();
        }
    }
}
