/*
 * A log record pairing a recording time and an eMessageType level with the message text.
 */
using System;
using static SocketListner.Core.Enum.Constant;

namespace SocketListner.Core.Entity
{
    public class LogItem
    {
        public DateTime RecordedAt { get; set; }
        public eMessageType MessageType { get; set; }
        public string Message { get; set; }
    }
}
