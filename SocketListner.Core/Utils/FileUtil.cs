using Newtonsoft.Json;
using SocketListner.Core.Entity;
using SocketListner.Core.Util;
using System;
using System.IO;

namespace SocketListner.Core.Utils
{
    /// <summary>
    /// Payment files: a receipt layout for printing in PrintingPath, or the whole payment for the
    /// point of sale in Path, each named after the payment's txHash.
    /// </summary>
    public static class FileUtil
    {
        public enum FileType
        {
            printer,
            pos
        }

        /// <summary>
        /// Writes &lt;txHash&gt;.json and returns its file name, or null when it could not be written.
        /// </summary>
        public static string WriteFile(PaymentObject paymentObject, FileType fileType)
        {
            try
            {
                var settings = SettingsUtil.GetSettings();
                var fileName = paymentObject.txHash + ".json";
                if (fileType == FileType.printer)
                {
                    File.WriteAllText(Path.Combine(settings.PrintingPath, fileName), JsonConvert.SerializeObject(paymentObject.printingModel));
                }
                else
                {
                    File.WriteAllText(Path.Combine(settings.Path, fileName), JsonConvert.SerializeObject(paymentObject));
                }
                return fileName;
            }
            catch (Exception e)
            {
                Log.Write(e);
                return null;
            }
        }

        public static void DeleteFile(string fileName)
        {
            File.Delete(Path.Combine(SettingsUtil.GetSettings().PrintingPath, fileName));
        }
    }
}
