// Stand-in for Xamarin.Essentials.DeviceInfo: the device's manufacturer. Off a device it comes from
// a setting: the property when set, else the DEVICE_MANUFACTURER environment variable, else
// "unknown".
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        private static string _manufacturer;

        public static string Manufacturer
        {
            get => _manufacturer
                ?? Environment.GetEnvironmentVariable("DEVICE_MANUFACTURER")
                ?? "unknown";
            set => _manufacturer = value;
        }
    }
}
