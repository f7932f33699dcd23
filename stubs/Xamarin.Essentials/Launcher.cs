// Stand-in for Xamarin.Essentials.Launcher: opens a URI in whatever app takes its scheme. This
// machine's apps are listed in Schemes (a browser: http and https); opening one raises Opened,
// which a device host shows.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static ISet<string> Schemes { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "http", "https" };

        public static event EventHandler<Uri> Opened;

        public static Task<bool> CanOpenAsync(string uri)
        {
            return Task.FromResult(Schemes.Contains(new Uri(uri).Scheme));
        }

        public static Task<bool> TryOpenAsync(Uri uri)
        {
            if (!Schemes.Contains(uri.Scheme))
            {
                return Task.FromResult(false);
            }

            Opened?.Invoke(null, uri);
            return Task.FromResult(true);
        }
    }
}
