// Stand-in for Windows' System.Printing spooler assembly, which Mono lacks: the members
// SocketListner calls. A print queue's unfinished jobs are the ones CUPS lists (lpstat -o NAME).
using System.Collections.Generic;
using System.Diagnostics;

namespace System.Printing
{
    public class LocalPrintServer : IDisposable
    {
        public void Dispose()
        {
        }

        public PrintQueue GetPrintQueue(string printQueueName)
        {
            return new PrintQueue(printQueueName);
        }
    }

    public class PrintQueue : IDisposable
    {
        private readonly string name;

        public PrintQueue(string name)
        {
            this.name = name;
        }

        public void Dispose()
        {
        }

        public IEnumerable<string> GetPrintJobInfoCollection()
        {
            var startInfo = new ProcessStartInfo("lpstat", "-o \"" + name + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var lpstat = Process.Start(startInfo))
            {
                var jobs = lpstat.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                lpstat.WaitForExit();
                return jobs;
            }
        }
    }
}
