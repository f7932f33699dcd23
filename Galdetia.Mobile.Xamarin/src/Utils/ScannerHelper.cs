/*
 * Checks whether an expected version string matches the version of the running app.
 */
using System;

using Galdetia.Common.Constants;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.Data.Contracts;
using Autofac;



using Galdetia.Mobile.Xamarin.CrossPlatform;
using Polly;
using Galdetia.Mobile.Xamarin.Bootstrap;
using Galdetia.Mobile.Xamarin.Services.Data;

namespace Galdetia.Mobile.Xamarin.Utils
{
    public static class ScannerHelper
    {
        internal static bool IsVersionValid(string expectedVersion)
        {
            try
            {
                // Any exception raised while reading the app version is swallowed, and the method
                // falls through to false.
                var myVersion = AppRuntime.APP_VERSION.Value;
                // Null or blank input fails. Otherwise the trimmed text must equal the app version
                // exactly, compared ordinally and case-sensitively.
                return !string.IsNullOrWhiteSpace(expectedVersion) && expectedVersion.Trim() == myVersion;
            }
            catch { }

            return false;
        }
    }
}
