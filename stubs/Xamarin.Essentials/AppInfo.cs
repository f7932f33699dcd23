// Stand-in for Xamarin.Essentials.AppInfo: the app's package name and version. The package name is the
// Android stand-in's Application.Context's, as on a device, once the host has made that context; else
// (and for the version) it comes from a setting: the APP_PACKAGE_NAME (APP_VERSION) environment
// variable, else the name (version) of the program that runs.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => Android.App.Application.Context?.PackageName
            ?? Environment.GetEnvironmentVariable("APP_PACKAGE_NAME")
            ?? Assembly.GetEntryAssembly()?.GetName().Name;

        public static string VersionString => Environment.GetEnvironmentVariable("APP_VERSION")
            ?? Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
    }
}
