using Newtonsoft.Json;
using SocketListner.Core.Models;
using System;
using System.IO;

namespace SocketListner.Core.Util
{
    /// <summary>
    /// Keeps the settings as one JSON file, settings.json, beside the program.
    /// </summary>
    public static class SettingsUtil
    {
        private static readonly string settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");

        /// <summary>
        /// The saved settings, or null when nothing is saved yet.
        /// </summary>
        public static Settings GetSettings()
        {
            if (!File.Exists(settingsPath))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<Settings>(File.ReadAllText(settingsPath));
        }

        public static void SaveSettings(string json)
        {
            File.WriteAllText(settingsPath, json);
        }
    }
}
