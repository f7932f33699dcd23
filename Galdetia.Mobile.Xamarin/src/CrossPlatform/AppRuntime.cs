using System;
using Galdetia.Common.Constants;
using Xamarin.Essentials;

namespace Galdetia.Mobile.Xamarin.CrossPlatform
{
    /// <summary>
    /// Facts about the device and the installed app, read once on first use.
    /// </summary>
    public static class AppRuntime
    {
        private const string DeviceIdKey = "DeviceId";

        public static readonly Lazy<string> APP_VERSION = new Lazy<string>(() => AppInfo.VersionString);

        /// <summary>
        /// A make the enum doesn't name gives the default make.
        /// </summary>
        public static readonly Lazy<DeviceMake> DEVICE_MAKE = new Lazy<DeviceMake>(() =>
            Enum.TryParse(DeviceInfo.Manufacturer, true, out DeviceMake make) ? make : default(DeviceMake));

        /// <summary>
        /// Made on the first start and kept in the app's preferences, so the server sees one id
        /// per installation.
        /// </summary>
        public static readonly Lazy<string> DEVICE_ID = new Lazy<string>(() =>
        {
            var deviceId = Preferences.Get(DeviceIdKey, null);
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = Guid.NewGuid().ToString("N");
                Preferences.Set(DeviceIdKey, deviceId);
            }
            return deviceId;
        });
    }
}
