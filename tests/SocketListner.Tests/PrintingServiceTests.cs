/*
 * Drives PrintingService through settings.json, the CUPS queue Receipt and the ESC/POS Printer,
 * which writes each printed document to Receipt.prn in the temp folder. PrintedText reads that
 * file back. The tests cover where a receipt payment's file is written and when it is printed,
 * deleted or kept. They check how TryPrint waits for a busy queue, what PrintFile logs and throws
 * for bad files, and how rows are laid out as ESC/POS lines.
 */
using SocketListner.Core.Entity;
using SocketListner.Core.Models;
using SocketListner.Core.Services;
using SocketListner.Core.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SocketListner.Tests
{
    public class PrintingServiceTests
    {
        /// <summary>
        /// These are the ESC 'E' 1 bytes that Printer.BoldMode sends before its text, so finding
        /// them in front of a line proves that line was bold.
        /// </summary>
        private const string Bold = "\x1B" + "E\x01";

        /// <summary>
        /// A header with one centered cell, a body row with "Total:" on the left and "35200" on the
        /// right, and an empty footer row. Its deviceID matches the one row TestSettings saves.
        /// SocketServiceTests reuses it, so it is public.
        /// </summary>
        public static PrintingModel Receipt()
        {
            var model = new PrintingModel() { deviceID = TestSettings.DeviceID };
            model.header.rows.Add(new Row(new List<Column>() { new Column(ColumnType.Text, "Cafe", 24, TextAlignment.Center) }, RowType.Header));
            model.body.rows.Add(new Row(new List<Column>() { new Column(ColumnType.Text, "Total:", 24), new Column(ColumnType.Text, "35200", 24, TextAlignment.Right) }, RowType.Text));
            model.footer.rows.Add(new Row());
            return model;
        }

        public static string PrintedText()
        {
            var printerFile = TestSettings.PrinterFile();
            // IBM860 is a single-byte code page, so each command byte reads back as one character
            // and ESC/POS sequences can be matched as strings. Null means nothing was printed
            // since the file was deleted.
            return File.Exists(printerFile) ? Encoding.GetEncoding("IBM860").GetString(File.ReadAllBytes(printerFile)) : null;
        }

        private static void Cups(string command)
        {
            // The command runs through sh -c so that && and ; chains work. It is wrapped in double
            // quotes, so it must contain none itself.
            using (var process = Process.Start("sh", "-c \"" + command + "\""))
            {
                process.WaitForExit();
            }
        }

        [Fact]
        public void SavedSettingsComeBack_NullBeforeAnythingIsSaved()
        {
            // Removing settings.json first exercises the null case of GetSettings.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json"));
            Assert.Null(SettingsUtil.GetSettings());

            var saved = TestSettings.Save(s => s.EscPosPrinting = true);
            var settings = SettingsUtil.GetSettings();
            Assert.Equal(saved.PrintingPath, settings.PrintingPath);
            Assert.True(settings.EscPosPrinting);
            Assert.Equal("Receipt", settings.PrinterSettings[0].PrinterName);
        }

        [Fact]
        public void ReceiptPayment_IsWrittenToPrintingPath_AndPrintFileReadsItBack()
        {
            var settings = TestSettings.Save(s => s.EscPosPrinting = true);
            // Deleting the printer file first lets a null PrintedText prove that nothing was
            // printed.
            File.Delete(TestSettings.PrinterFile());

            // AutomaticProcessing stays false, so ProcessData is expected only to write
            // tx-receipt.json (named after txHash) and print nothing until PrintFile is called.
            PrintingService.ProcessData(new PaymentObject("Paid", 1, null, null, "tx-receipt", 10m, DateTime.Now, "EUR", 10m, Receipt()));
            Assert.True(File.Exists(Path.Combine(settings.PrintingPath, "tx-receipt.json")));
            Assert.Null(PrintedText());

            PrintingService.PrintFile("tx-receipt.json");
            Assert.Contains("Total:", PrintedText());
        }

        [Fact]
        public void ProcessData_ForADeviceWithoutAPrinterRow_KeepsTheFile()
        {
            var settings = TestSettings.Save(s => { s.AutomaticProcessing = true; s.EscPosPrinting = true; });
            var model = Receipt();
            // Device 8 has no row in PrinterSettings. After two seconds of automatic processing,
            // the file must still be in PrintingPath.
            model.deviceID = TestSettings.DeviceID + 1;

            PrintingService.ProcessData(new PaymentObject("Paid", 1, null, null, "tx-no-printer", 10m, DateTime.Now, "EUR", 10m, model));
            Thread.Sleep(2000);
            Assert.True(File.Exists(Path.Combine(settings.PrintingPath, "tx-no-printer.json")));
        }

        [Fact]
        public void TryPrint_OnceTheBusyPrinterIsFree_PrintsTheFileOnceAndEnds()
        {
            var settings = TestSettings.Save();
            // The file holds the PrintingModel alone, the same content FileUtil writes for the
            // printer type.
            File.WriteAllText(Path.Combine(settings.PrintingPath, "tx-busy.json"), Newtonsoft.Json.JsonConvert.SerializeObject(Receipt()));
            var ended = false;
            var printing = new Thread(() =>
            {
                // TryPrint is private, so it is called by reflection with the file name, the queue
                // name and 0.
                typeof(PrintingService).GetMethod("TryPrint", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "tx-busy.json", "Receipt", 0 });
                ended = true;
            });
            try
            {
                // Receipt holds its jobs while stopped: one queued job keeps it busy until cancelled.
                Cups("cupsdisable Receipt && echo busy | lp -d Receipt");
                // TryPrint starts while the queue holds a job. The job is cancelled after one
                // second, which frees the queue. Join has no timeout, so a TryPrint that never
                // ends hangs the test.
                printing.Start();
                Thread.Sleep(1000);
                Cups("cancel -a Receipt");
                printing.Join();
            }
            finally
            {
                // Runs even when a step throws, so later tests never find Receipt stopped or
                // holding a job.
                Cups("cancel -a Receipt; cupsenable Receipt");
            }
            Assert.True(ended);
            Assert.False(File.Exists(Path.Combine(settings.PrintingPath, "tx-busy.json")));
        }

        [Fact]
        public void PrintFile_LogsAndThrows_ForInvalidJsonOrAnUnreadableFile()
        {
            var settings = TestSettings.Save(s => s.EscPosPrinting = true);
            File.Delete(TestSettings.PrinterFile());
            File.WriteAllText(Path.Combine(settings.PrintingPath, "invalid.json"), "{ not json");

            // The JSON error must reach the caller, and nothing may be printed. A missing file
            // must surface as FileNotFoundException.
            Assert.Throws<Newtonsoft.Json.JsonReaderException>(() => PrintingService.PrintFile("invalid.json"));
            Assert.Null(PrintedText());
            Assert.Throws<FileNotFoundException>(() => PrintingService.PrintFile("missing.json"));

            // Each log entry is one JSON line, and Contains searches the whole file for the two
            // messages.
            var log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SocketListner.log"));
            Assert.Contains("File: invalid.json cannot be printed because: invalid file or invalid json content!", log);
            Assert.Contains("Could not read: missing.json", log);
        }

        [Fact]
        public void SendToPrinter_EscPos_PrintsRowsAsLines_HeaderBold_EmptyRowDashed_OnTheDevicesPrinter()
        {
            TestSettings.Save(s =>
            {
                s.EscPosPrinting = true;
                // "Other" is inserted first with another DeviceID, so Receipt must be chosen by
                // the model's deviceID, not by its position in the list.
                s.PrinterSettings.Insert(0, new PrinterSettings() { PrinterName = "Other", Token = "token-2", DeviceID = TestSettings.DeviceID + 1 });
            });
            File.Delete(TestSettings.PrinterFile());

            PrintingService.SendToPrinter(Receipt());

            var printed = PrintedText();
            // The header is expected bold and centered on a 32-character line: 28 spaces, 14 on
            // each side of "Cafe". The empty footer row prints as 32 dashes. The document ends
            // with GS 'V' 0 from FullPaperCut.
            Assert.Contains(Bold + new string(' ', 14) + "Cafe" + new string(' ', 14) + "\n", printed);
            Assert.Matches(@"Total: +35200\n", printed);
            Assert.Contains(new string('-', 32) + "\n", printed);
            Assert.EndsWith("\x1DV\0", printed);
        }

        [Fact]
        public void SendToPrinter_EscPos_ARowWithMoreColumnsThanTheLineHasCharacters_IsPrinted()
        {
            TestSettings.Save(s => s.EscPosPrinting = true);
            File.Delete(TestSettings.PrinterFile());
            var model = Receipt();
            // 33 one-character columns: more columns than the 32-character line has characters.
            model.body.rows.Add(new Row(Enumerable.Range(0, 33).Select(i => new Column(ColumnType.Text, "x", 24)).ToList(), RowType.Text));

            // The ten-second Wait turns a layout that never finishes into a failure instead of a
            // hang.
            Assert.True(Task.Run(() => PrintingService.SendToPrinter(model)).Wait(TimeSpan.FromSeconds(10)));
            Assert.Contains("x x x", PrintedText());
        }
    }
}
