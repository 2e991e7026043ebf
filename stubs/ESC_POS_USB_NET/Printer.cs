// Stand-in for the ESC-POS-USB-NET package (not served by NuGet here): the members SocketListner
// calls. Each call appends its ESC/POS command bytes; PrintDocument hands them to the device,
// which here is the file <printerName>.prn in the temp folder, written anew for each document.
using System.Collections.Generic;
using System.IO;
using System.Text;
using ESC_POS_USB_NET.Enums;

namespace ESC_POS_USB_NET.Enums
{
    public enum Fonts
    {
        FontA = 0
    }
}

namespace ESC_POS_USB_NET.Printer
{
    public class Printer
    {
        private const byte ESC = 0x1B;
        private const byte GS = 0x1D;
        private const byte LF = 0x0A;

        private readonly string printerName;
        private readonly Encoding encoding;
        private readonly List<byte> buffer = new List<byte>();

        public Printer(string printerName, string codePage)
        {
            this.printerName = printerName;
            encoding = Encoding.GetEncoding(codePage);
        }

        public void BoldMode(string value)
        {
            buffer.AddRange(new byte[] { ESC, (byte)'E', 1 });
            AppendLine(value);
            buffer.AddRange(new byte[] { ESC, (byte)'E', 0 });
        }

        public void NormalWidth()
        {
            buffer.AddRange(new byte[] { GS, (byte)'!', 0 });
        }

        public void Font(string value, Fonts font)
        {
            buffer.AddRange(new byte[] { ESC, (byte)'M', (byte)font });
            AppendLine(value);
        }

        public void FullPaperCut()
        {
            buffer.AddRange(new byte[] { GS, (byte)'V', 0 });
        }

        public void PrintDocument()
        {
            File.WriteAllBytes(Path.Combine(Path.GetTempPath(), printerName + ".prn"), buffer.ToArray());
            buffer.Clear();
        }

        private void AppendLine(string value)
        {
            buffer.AddRange(encoding.GetBytes(value));
            buffer.Add(LF);
        }
    }
}
