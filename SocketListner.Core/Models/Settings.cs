/*
 * Program settings read through SettingsUtil, where Address and Port form the socket URI and each
 * PrinterSettings token is enrolled after connecting.
 */
using System.Collections.Generic;

namespace SocketListner.Core.Models
{
    public class Settings
    {
        public string Address { get; set; }
        public int Port { get; set; }
        public string Token { get; set; }
        public string Path { get; set; }
        public string PrintingPath { get; set; }
        public string PrinterName { get; set; }
        public bool AutomaticProcessing { get; set; }
        public bool EscPosPrinting { get; set; }
        public List<PrinterSettings> PrinterSettings { get; set; }
    }
}
