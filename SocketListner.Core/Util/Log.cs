using Newtonsoft.Json;
using SocketListner.Core.Entity;
using System;
using System.IO;
using static SocketListner.Core.Enum.Constant;

namespace SocketListner.Core.Util
{
    /// <summary>
    /// Appends each entry as one JSON line to SocketListner.log beside the program; the socket's and
    /// the printing threads write at once, so writes are serialized.
    /// </summary>
    public static class Log
    {
        private static readonly string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SocketListner.log");
        private static readonly object writeLock = new object();

        public static void Write(eMessageType messageType, string message)
        {
            var logItem = new LogItem() { RecordedAt = DateTime.Now, MessageType = messageType, Message = message };
            lock (writeLock)
            {
                File.AppendAllText(logPath, JsonConvert.SerializeObject(logItem) + Environment.NewLine);
            }
        }

        public static void Write(Exception exception)
        {
            Write(eMessageType.Error, exception.ToString());
        }
    }
}
