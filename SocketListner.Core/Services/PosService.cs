using SocketListner.Core.Entity;
using SocketListner.Core.Util;
using SocketListner.Core.Utils;
using static SocketListner.Core.Enum.Constant;

namespace SocketListner.Core.Services
{
    /// <summary>
    /// Hands payments without a receipt layout to the point of sale as a file in Path.
    /// </summary>
    public static class PosService
    {
        public static void ProcessData(PaymentObject paymentObject)
        {
            var fileName = FileUtil.WriteFile(paymentObject, FileUtil.FileType.pos);
            if (fileName != null)
            {
                Log.Write(eMessageType.Information, "File: " + fileName + " was handed to the point of sale!");
            }
        }
    }
}
