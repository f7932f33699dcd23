using System;
using System.IO;
using DeviceHost;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.General;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xunit;

// Xamarin.Forms and the app keep their state in statics: one app runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galdetia.Mobile.Tests.Harness
{
    /// <summary>
    /// The app started on the stand-in device (DeviceHost's Handheld) with preferences of its own,
    /// driven by DeviceHost's commands ("tap LOGIN", "type 1 1234", "scan CODE", ...).
    /// </summary>
    public sealed class TestDevice : IDisposable
    {
        private readonly string _preferences = Path.Combine(Path.GetTempPath(), "galdetia-prefs-" + Guid.NewGuid().ToString("N") + ".json");

        /// <summary>
        /// With a server the device is set up for it, as Settings saves it: its URL, and the user
        /// when one is named.
        /// </summary>
        public TestDevice(GaldetiaServer server = null, string userName = null)
        {
            Preferences.FilePath = _preferences;
            if (server != null)
            {
                Preferences.Set(AppSettings.ServerUrlKey, server.Url);
            }
            if (userName != null)
            {
                Preferences.Set(AppSettings.DeviceUserKey, JsonConvert.SerializeObject(new UserDTO { UserName = userName }));
            }
            Handheld = new Handheld(preferencesFile: _preferences);
        }

        /// <summary>
        /// The app set up for the server and its user signed in, on the main menu.
        /// </summary>
        public static TestDevice SignedIn(GaldetiaServer server, string userName = "ann", string pin = "1234")
        {
            var device = new TestDevice(server, userName);
            Assert.Contains("=== Main Menu ===", device.Do("type 1 " + pin));
            return device;
        }

        public Handheld Handheld { get; }

        /// <summary>
        /// Runs the commands in turn and answers the screen after the last.
        /// </summary>
        public string Do(params string[] commands)
        {
            string screen = commands.Length == 0 ? Handheld.Screen() : null;
            foreach (string command in commands)
            {
                screen = Handheld.Execute(command);
            }
            return screen;
        }

        /// <summary>
        /// A setting as the app stored it (AppSettings' keys).
        /// </summary>
        public string Setting(string key)
        {
            return Preferences.Get(key, null);
        }

        public void Dispose()
        {
            Handheld.Dispose();
            File.Delete(_preferences);
        }
    }
}
