// Replaces Xamarin.Essentials' Preferences off a phone: the served package throws outside one.
// Values are kept in a file under the user's local application data, so they survive a restart.
namespace Xamarin.Essentials
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Stores simple key/value settings of the app.
    /// </summary>
    public static class Preferences
    {
        private static readonly object Lock = new object();

        /// <summary>
        /// Gets or sets the file that holds the values.
        /// </summary>
        public static string FilePath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "BTReader", "preferences.txt");

        /// <summary>
        /// Gets the stored string, or the default when the key has none.
        /// </summary>
        public static string Get(string key, string defaultValue)
        {
            return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Gets the stored number, or the default when the key has none.
        /// </summary>
        public static int Get(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
        }

        /// <summary>
        /// Stores a string.
        /// </summary>
        public static void Set(string key, string value)
        {
            lock (Lock)
            {
                var values = Read();
                values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllLines(FilePath, values.Select(v => $"{v.Key}={Uri.EscapeDataString(v.Value ?? string.Empty)}"));
            }
        }

        /// <summary>
        /// Stores a number.
        /// </summary>
        public static void Set(string key, int value)
        {
            Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private static Dictionary<string, string> Read()
        {
            lock (Lock)
            {
                if (!File.Exists(FilePath))
                {
                    return new Dictionary<string, string>();
                }

                return File.ReadAllLines(FilePath)
                    .Select(line => line.Split(new[] { '=' }, 2))
                    .Where(parts => parts.Length == 2)
                    .ToDictionary(parts => parts[0], parts => Uri.UnescapeDataString(parts[1]));
            }
        }
    }
}
