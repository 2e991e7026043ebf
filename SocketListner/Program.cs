using SocketListner.Core.Services;
using System;
using System.Windows.Forms;

namespace SocketListner
{
    static class Program
    {
        /// <summary>
        /// Connects to the payment server, shows the Settings window and disconnects when it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            SocketService.ConnectSocket();
            Application.Run(new SettingsForm());
            SocketService.Disconnect();
        }
    }
}
