/*
 * One printer entry, and SocketService emits its Token when enrolling devices.
 */
namespace SocketListner.Core.Models
{
    public class PrinterSettings
    {
        public string PrinterName { get; set; }
        public string Token { get; set; }
        public int DeviceID { get; set; }
    }
}
