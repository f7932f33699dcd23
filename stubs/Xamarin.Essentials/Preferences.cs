// Stand-in for Xamarin.Essentials.Preferences: the app's key/value settings, kept between starts in
// a JSON file. The file is the property FilePath when set, else the APP_PREFERENCES_FILE
// environment variable, else preferences.json in a folder named after the package under the
// user's local application data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly object _lock = new object();

        private static string _filePath;

        public static string FilePath
        {
            get => _filePath
                ?? Environment.GetEnvironmentVariable("APP_PREFERENCES_FILE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppInfo.PackageName, "preferences.json");
            set => _filePath = value;
        }

        public static string Get(string key, string defaultValue)
        {
            lock (_lock)
            {
                return Load().TryGetValue(key, out string value) ? value : defaultValue;
            }
        }

        public static void Set(string key, string value)
        {
            lock (_lock)
            {
                Dictionary<string, string> values = Load();
                values[key] = value;
                Save(values);
            }
        }

        public static void Remove(string key)
        {
            lock (_lock)
            {
                Dictionary<string, string> values = Load();
                if (values.Remove(key))
                {
                    Save(values);
                }
            }
        }

        private static Dictionary<string, string> Load()
        {
            string path = FilePath;
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        private static void Save(Dictionary<string, string> values)
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
    }
}
