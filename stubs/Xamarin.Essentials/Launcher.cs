// Stand-in for Xamarin.Essentials.Launcher: opens a URI in whatever app takes its scheme. This
// machine's apps are listed in _schemes (a browser: http and https); opening one is logged, as logcat
// would show the system starting that app.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        private static readonly ISet<string> _schemes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "http", "https" };

        public static Task<bool> CanOpenAsync(string uri)
        {
            return Task.FromResult(_schemes.Contains(new Uri(uri).Scheme));
        }

        public static Task<bool> TryOpenAsync(Uri uri)
        {
            if (!_schemes.Contains(uri.Scheme))
            {
                return Task.FromResult(false);
            }

            Console.Error.WriteLine("I/ActivityManager: START u0 {act=android.intent.action.VIEW dat=" + uri + "}");
            return Task.FromResult(true);
        }
    }
}
