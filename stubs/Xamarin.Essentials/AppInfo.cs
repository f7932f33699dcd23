// Stand-in for Xamarin.Essentials.AppInfo: the app's package name and version. Off a device each
// comes from a setting: the property when set, else the APP_PACKAGE_NAME (APP_VERSION)
// environment variable, else the name (version) of the program that runs.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        private static string _packageName;

        public static string PackageName
        {
            get => _packageName
                ?? Environment.GetEnvironmentVariable("APP_PACKAGE_NAME")
                ?? Assembly.GetEntryAssembly()?.GetName().Name;
            set => _packageName = value;
        }

        private static string _versionString;

        public static string VersionString
        {
            get => _versionString
                ?? Environment.GetEnvironmentVariable("APP_VERSION")
                ?? Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
            set => _versionString = value;
        }
    }
}
