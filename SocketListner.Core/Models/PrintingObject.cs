/*
 * Holds only a file name, with no other data attached.
 */
namespace SocketListner.Core.Models
{
    public class PrintingObject
    {
        public string fileName { get; set; }
    }
}
