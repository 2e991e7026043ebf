using Newtonsoft.Json;
using SocketListner.Core.Models;
using SocketListner.Core.Util;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// Every test shares settings.json beside the test assembly and the static socket.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SocketListner.Tests
{
    /// <summary>
    /// Saves settings with fresh Path and Printing Path folders and one row for the CUPS printer Receipt.
    /// </summary>
    static class TestSettings
    {
        public const int DeviceID = 7;

        public static Settings Save(Action<Settings> change = null)
        {
            var settings = new Settings()
            {
                Address = "http://127.0.0.1",
                Port = int.Parse(Environment.GetEnvironmentVariable("PAYMENT_SERVER_PORT") ?? "3000"),
                Path = NewFolder(),
                PrintingPath = NewFolder(),
                PrinterSettings = new List<PrinterSettings>() { new PrinterSettings() { PrinterName = "Receipt", Token = "token-1", DeviceID = DeviceID } }
            };
            change?.Invoke(settings);
            SettingsUtil.SaveSettings(JsonConvert.SerializeObject(settings));
            return settings;
        }

        /// <summary>
        /// Where the ESC/POS stand-in writes what it prints on Receipt.
        /// </summary>
        public static string PrinterFile()
        {
            return Path.Combine(Path.GetTempPath(), "Receipt.prn");
        }

        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "SocketListner.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
