// Stand-in for the device side of Xamarin.Essentials' Preferences, for the stand-in device: the
// package's netstandard build throws on any host that is not a phone. Values are kept as text in a
// JSON file (PREFERENCES_FILE, else one in the user's local application data), so a restart finds
// them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static string FilePath =>
            Environment.GetEnvironmentVariable("PREFERENCES_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "G3InboundAPP", "preferences.json");

        public static string Get(string key, string defaultValue) =>
            Read().TryGetValue(key, out var value) ? value : defaultValue;

        public static int Get(string key, int defaultValue) =>
            Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

        public static void Set(string key, string value)
        {
            var values = Read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static void Set(string key, int value) => Set(key, value.ToString());

        private static Dictionary<string, string> Read() =>
            File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
    }
}
