/*
 * Runs SocketService against a payment server at the saved address and port. A known token is
 * reported enrolled and an unknown one refused. A posted payment reaches the program and ends
 * either as a point-of-sale file in Path or as a printed page. The server and socket answer
 * asynchronously, so the tests poll with WaitFor and Post. Each test disconnects in finally,
 * because the socket is static and shared.
 */
using Newtonsoft.Json;
using SocketListner.Core.Entity;
using SocketListner.Core.Models;
using SocketListner.Core.Services;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace SocketListner.Tests
{
    /// <summary>
    /// Against the payment server stand-in (stubs/payment-server), started by tests/run.sh with the
    /// token "token-1".
    /// </summary>
    public class SocketServiceTests
    {
        /// <summary>
        /// Polls every 100 ms and returns false after 30 seconds, so a condition that never comes
        /// true fails its Assert instead of hanging.
        /// </summary>
        private static bool WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>
        /// Posts the payment until the server has an enrolled device to send it to; returns the server's answer.
        /// </summary>
        private static string Post(Settings settings, PaymentObject payment)
        {
            using (var client = new WebClient())
            {
                var answer = "";
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Each try posts the payment again. The lambda stores every reply in answer, so
                // the reply that first lacks "sent":0 is the one returned.
                Assert.True(WaitFor(() => !(answer = client.UploadString(settings.Address + ":" + settings.Port + "/payments", JsonConvert.SerializeObject(payment))).Contains("\"sent\":0")));
                return answer;
            }
        }

        [Fact]
        public void Connect_ReportsEnrolledForAKnownToken_InvalidTokenForAnUnknownOne()
        {
            // Two rows carry two tokens. The test waits for two callbacks: "True " with an empty
            // or null message for token-1, and a refusal for the unknown token.
            TestSettings.Save(s => s.PrinterSettings.Add(new PrinterSettings() { PrinterName = "Receipt", Token = "unknown-token", DeviceID = 8 }));
            var results = new ConcurrentQueue<string>();
            try
            {
                // The callbacks may arrive on another thread, which is why they are collected in a
                // ConcurrentQueue.
                SocketService.Connect((connectionSucceded, errorMessage) => results.Enqueue(connectionSucceded + " " + errorMessage));
                Assert.True(WaitFor(() => results.Count >= 2));
                Assert.Contains("True ", results);
                Assert.Contains("False Invalid token", results);
            }
            finally
            {
                SocketService.Disconnect();
            }
        }

        [Fact]
        public void PaymentWithoutPrintingModel_IsWrittenToPathForThePointOfSale_ByTheLatestConnectionOnly()
        {
            var settings = TestSettings.Save();
            try
            {
                SocketService.ConnectSocket();
                // After two ConnectSocket calls, the server's answer must report exactly one
                // delivery. The payment has no printingModel, so it must appear as tx-pos.json in
                // Path.
                SocketService.ConnectSocket();
                Assert.Contains("\"sent\":1", Post(settings, new PaymentObject("Paid", 2, null, null, "tx-pos", 12.5m, DateTime.Now, "EUR", 12.5m, null)));
                var posFile = Path.Combine(settings.Path, "tx-pos.json");
                Assert.True(WaitFor(() => File.Exists(posFile)));
            }
            finally
            {
                SocketService.Disconnect();
            }
        }

        [Fact]
        public void PaymentWithPrintingModel_IsPrintedOnTheCupsPrinter_AndItsFileDeleted()
        {
            var settings = TestSettings.Save(s => s.AutomaticProcessing = true);
            // The test counts PDF files in HOME/PDF before posting. A new one shows that the
            // Receipt queue printed the job.
            var pdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Func<int> pdfCount = () => Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf").Length : 0;
            var printed = pdfCount();
            try
            {
                SocketService.ConnectSocket();
                Post(settings, new PaymentObject("Paid", 2, null, null, "tx-receipt", 10m, DateTime.Now, "EUR", 10m, PrintingServiceTests.Receipt()));
                Assert.True(WaitFor(() => pdfCount() > printed));
                // An empty PrintingPath shows the payment's file was deleted after printing.
                Assert.True(WaitFor(() => Directory.GetFiles(settings.PrintingPath).Length == 0));
            }
            finally
            {
                SocketService.Disconnect();
            }
        }
    }
}
