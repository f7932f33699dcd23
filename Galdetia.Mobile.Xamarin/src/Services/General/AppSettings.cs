using System.Collections.Generic;
using Galdetia.Common.DTO;
using Galdetia.Mobile.Xamarin.Services.General.Contracts;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Galdetia.Mobile.Xamarin.Services.General
{
    /// <summary>
    /// Settings kept in the app's preferences; text is stored as it is, other values as JSON. Each value is read
    /// once and then served from memory; setting one writes it through.
    /// </summary>
    public class AppSettings : IAppSettings
    {
        public const string ServerUrlKey = "ServerUrlSetting";
        public const string ServerSettingsKey = "ServerSettings";
        public const string DeviceUserKey = "DeviceUser";
        public const string DeviceUserWarehousesKey = "DeviceUserWarehouses";
        public const string DarkModeKey = "DarkMode";
        public const string AccessTokenKey = "AccessToken";

        /// <summary>
        /// Holds each value once it is read or set; an entry stays here even when its value is null
        /// or default.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public string ServerUrlSetting
        {
            get => Get<string>(ServerUrlKey);
            set => Set(ServerUrlKey, value);
        }

        public ServerSettingsDTO ServerSettings
        {
            get => Get<ServerSettingsDTO>(ServerSettingsKey);
            set => Set(ServerSettingsKey, value);
        }

        public UserDTO DeviceUser
        {
            get => Get<UserDTO>(DeviceUserKey);
            set => Set(DeviceUserKey, value);
        }

        public List<WarehouseDTO> DeviceUserWarehouses
        {
            get => Get<List<WarehouseDTO>>(DeviceUserWarehousesKey);
            set => Set(DeviceUserWarehousesKey, value);
        }

        public bool DarkMode
        {
            get => Get<bool>(DarkModeKey);
            set => Set(DarkModeKey, value);
        }

        public string AccessToken
        {
            get => Get<string>(AccessTokenKey);
            set => Set(AccessTokenKey, value);
        }

        /// <summary>
        /// True only when both the server URL and the device user's name are non-blank; a user with
        /// no name counts as missing.
        /// </summary>
        public bool HasSettings => !string.IsNullOrWhiteSpace(ServerUrlSetting) && !string.IsNullOrWhiteSpace(DeviceUser?.UserName);

        private T Get<T>(string key)
        {
            if (!_values.TryGetValue(key, out var value))
            {
                // A key that is not stored comes back as null, which becomes default(T): null for
                // objects, false for DarkMode.
                var json = Preferences.Get(key, null);
                value = json == null ? default(T)
                    : typeof(T) == typeof(string) ? json
                    : JsonConvert.DeserializeObject<T>(json);
                // The default is cached too, so a missing key is not looked up in preferences
                // again.
                _values[key] = value;
            }

            // The cached instance itself is returned, so changing a returned list or object alters
            // the cache but not the stored value until it is set again.
            return (T)value;
        }

        private void Set<T>(string key, T value)
        {
            // The cache is updated first, so a read straight after the set sees the new value.
            _values[key] = value;

            if (value == null)
            {
                // Removing the key means a fresh read on a later run yields default(T).
                Preferences.Remove(key);
            }
            else
            {
                // Strings are stored as they are, with no JSON quotes; anything else, a bool
                // included, is stored as JSON text.
                Preferences.Set(key, value as string ?? JsonConvert.SerializeObject(value));
            }
        }
    }
}
