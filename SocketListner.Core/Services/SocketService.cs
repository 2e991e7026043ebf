/*
 * Keeps a Socket.IO link to the payment server, enrolls each configured printer token once
 * connected, and hands every payment_confirmed event to a printing or POS handler on a worker
 * task. ConnectSocket and Connect build the same socket from SettingsUtil settings through
 * CreateOptions and CreateUri, attach their handlers, and only then open the manager, because
 * AutoConnect is off. Connect differs by reporting enrollment results and failures through a
 * SocketCallBack, while ConnectSocket only logs them. Both share the static socket and manager
 * fields with EnrollDevice and Disconnect, and both spin on the calling thread until the manager
 * is no longer OPENING.
 */
using Quobject.EngineIoClientDotNet.ComponentEmitter;
using Quobject.EngineIoClientDotNet.Client.Transports;
using Quobject.SocketIoClientDotNet.Client;
using System;
using System.Threading.Tasks;
using System.Collections.Immutable;
using SocketListner.Core.Util;
using SocketListner.Core.Entity;
using SocketListner.Core.Models;
using Newtonsoft.Json.Linq;
using static SocketListner.Core.Enum.Constant;

namespace SocketListner.Core.Services
{
    /// <summary>
    /// Static holder for one Socket.IO connection to the payment server; each connect call closes
    /// and replaces the previous socket and manager.
    /// </summary>
    public static class SocketService
    {
        /// <summary>
        /// EnrollDevice emits on this socket and Disconnect closes it, and the field is not cleared
        /// afterwards.
        /// </summary>
        private static Socket socket;
        /// <summary>
        /// The manager whose ReadyState the connect methods poll and whose Open call starts the
        /// connection.
        /// </summary>
        private static Manager manager;
        public static Settings settings;
        /// <summary>
        /// Connect to websocket
        /// </summary>
        public static void ConnectSocket()
        {
            try
            {
                // Runs first so the earlier socket is closed before this call overwrites the field
                // and loses its reference.
                Disconnect();
                // Settings are reread on every call; a null result makes CreateOptions throw,
                // which lands in the catch below and is only logged.
                Settings settings = SettingsUtil.GetSettings();
                IO.Options option = CreateOptions(settings);
                // CreateUri builds its own options internally, but these options, with AutoConnect
                // off, are the ones the socket actually uses.
                socket = IO.Socket(CreateUri(settings), option);
                manager = socket.Io();

                // Enrollment waits for the connect event, which also fires after each
                // reconnection, so the tokens are sent again every time; the three events handled
                // next are the replies this code listens for.
                socket.On(Socket.EVENT_CONNECT, () =>
                {
                    EnrollDevice();
                });

                socket.On("deviceEnrolled", (data) =>
                {
                    Log.Write(eMessageType.Information, string.Format("Device: {0} enrolled!", data?.ToString()));
                });

                socket.On("enrollDevice_error", (data) =>
                {
                    Log.Write(eMessageType.Error, string.Format("Device: {0} not enrolled! because: ", data?.ToString()));
                });

                socket.On("enrollDevice_authentication_error", (data) =>
                {
                    Log.Write(eMessageType.Error, string.Format("Enroll device authentication error.Device token: {0}Error: ", data?.ToString()));
                });

                socket.On(Socket.EVENT_CONNECT_ERROR, (err) =>
                {
                    Log.Write(eMessageType.Error, "Socket connection error: " + err?.ToString());
                });

                socket.On(Socket.EVENT_CONNECT_TIMEOUT, (err) =>
                {
                    Log.Write(eMessageType.Error, "Socket timeput connection error: " + err?.ToString());
                });

                socket.On(Socket.EVENT_DISCONNECT, (err) =>
                {
                    Log.Write(eMessageType.Error, "Socket disconnected: " + err?.ToString());
                });

                socket.On(Socket.EVENT_RECONNECT_ERROR, (err) =>
                {
                    Log.Write(eMessageType.Error, "Recconection error: " + err?.ToString());
                });

                socket.On(Socket.EVENT_RECONNECT_FAILED, (err) =>
                {
                    Log.Write(eMessageType.Error, "Recconection failed: " + err?.ToString());
                });

                socket.On("payment_confirmed", (data) =>
                {
                    // Parsed from the event data's JSON text, and the result picks the route: a
                    // present layout goes to PrintingService, a missing one to PosService.
                    PaymentObject paymentObj = Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentObject>(data.ToString());

                    if (paymentObj.printingModel != null)
                    {
                        // The work runs on a thread-pool task so the socket's event handler
                        // returns without waiting for printing.
                        Task.Run(() =>
                        {
                            PrintingService.ProcessData(paymentObj);
                        });
                    }
                    else
                    {
                        Task.Run(() =>
                        {
                            PosService.ProcessData(paymentObj);
                        });
                    }
                });
                // Connecting starts only now that every handler is attached.
                manager.Open();
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged and swallowed, so the caller gets no
                // exception.
                Log.Write(eMessageType.Error, "Socket connection error: " + ex);
            }

            // Block main thread while opening a websocket
            while (manager != null && manager.ReadyState.ToString() == "OPENING")
            {
            }
        }

        /// <summary>
        /// Enroll the device on the server using the token
        /// </summary>
        public static void EnrollDevice()
        {
            // Does nothing until a connect call has created a socket.
            if (socket != null)
            {
                Settings settings = SettingsUtil.GetSettings();
                if (settings != null && settings.PrinterSettings != null)
                {
                    // Sends one enrollDevice emit per printer entry, so with two entries two
                    // tokens are sent and up to two deviceEnrolled replies can arrive.
                    foreach (PrinterSettings printerSettings in settings.PrinterSettings)
                    {
                        socket.Emit("enrollDevice", JObject.FromObject(new { deviceToken = printerSettings.Token }));
                    }
                }
            }
        }

        /// <summary>
        /// Uri for connection to socket
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static string CreateUri(Settings settings)
        {
            IO.Options options = CreateOptions(settings);
            // Port 80 is left out of the URI: Address A with port 80 gives "A", and with port 3000
            // gives "A:3000".
            if (options.Port == 80)
            {
                return string.Format("{0}", options.Hostname);
            }
            else
            {
                return string.Format("{0}:{1}", options.Hostname, options.Port);
            }
        }

        /// <summary>
        /// Settings for socket connection
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static IO.Options CreateOptions(Settings settings)
        {
            IO.Options options = new IO.Options();
            options.Port = settings.Port;
            options.Hostname = settings.Address;
            // ForceNew gives each connect call its own Manager instead of a cached one for the
            // same URI.
            options.ForceNew = true;
            options.Multiplex = true;

            options.Reconnection = true;
            // Equal minimum and maximum delays keep every reconnection attempt 10 seconds apart,
            // with no back-off.
            options.ReconnectionDelay = 10000;
            options.ReconnectionDelayMax = 10000;
            // WebSocket is listed first, and HTTP long polling is the other allowed transport.
            options.Transports = ImmutableList.Create<string>(WebSocket.NAME, Polling.NAME);
            // Opened by the connect calls once their handlers are on; opened at once, a fast
            // server's connect event can come before them and the printers are never enrolled.
            options.AutoConnect = false;
            return options;
        }

        /// <summary>
        /// Called in Form when we close app
        /// </summary>
        public static void Disconnect()
        {
            if (socket != null)
            {
                // Sends a disconnect event to the server before closing; when no socket exists
                // yet, nothing happens.
                socket.Emit("disconnect");
                socket.Close();
                socket.Disconnect();
            }
        }

        /// <summary>
        /// errorMessage is filled only for an authentication error, with "Invalid token", and other
        /// failures pass null.
        /// </summary>
        public delegate void SocketCallBack(bool connectionSucceded, string errorMessage = null);

        /// <summary>
        /// Does the same setup as ConnectSocket but reports through socketCallBack: true on
        /// deviceEnrolled, and false on enrollment errors, connect timeout, reconnect error or
        /// failure, and setup exceptions. Connect errors and generic socket errors are only logged.
        /// Because reconnection stays on and each printer gets its own reply, the callback can run
        /// many times per call, with both true and false.
        /// </summary>
        public static void Connect(SocketCallBack socketCallBack)
        {
            try
            {
                Disconnect();
                Settings settings = SettingsUtil.GetSettings();
                IO.Options option = CreateOptions(settings);
                socket = IO.Socket(CreateUri(settings), option);
                manager = socket.Io();

                socket.On(Socket.EVENT_CONNECT, () =>
                {
                    // Every event in this method is logged at Information level, errors included.
                    Log.Write(eMessageType.Information, "Event connect");
                    EnrollDevice();
                });

                socket.On("deviceEnrolled", (data) =>
                {
                    Log.Write(eMessageType.Information, "deviceEnrolled" + data?.ToString());
                    socketCallBack(true);
                });

                socket.On("enrollDevice_error", (err) =>
                {
                    Log.Write(eMessageType.Information, "enrollDevice_error" + err?.ToString());
                    socketCallBack(false);
                });

                socket.On("enrollDevice_authentication_error", (err) =>
                {
                    Log.Write(eMessageType.Information, "enrollDevice_authentication_error" + err?.ToString());
                    socketCallBack(false, "Invalid token");
                });

                socket.On(Socket.EVENT_CONNECT_ERROR, (err) =>
                {
                    Log.Write(eMessageType.Information, "EVENT_CONNECT_ERROR" + err?.ToString());
                });

                socket.On(Socket.EVENT_ERROR, (err) =>
                {
                    Log.Write(eMessageType.Information, "EVENT_ERROR" + err?.ToString());
                });

                socket.On(Socket.EVENT_CONNECT_TIMEOUT, (err) =>
                {
                    // A timeout is reported but not logged.
                    socketCallBack(false);
                });

                socket.On(Socket.EVENT_DISCONNECT, (err) =>
                {
                    Log.Write(eMessageType.Information, "EVENT_DISCONNECT" + err?.ToString());
                });

                socket.On(Socket.EVENT_RECONNECT_ERROR, (err) =>
                {
                    Log.Write(eMessageType.Information, "EVENT_RECONNECT_ERROR" + err?.ToString());
                    // Runs after each failed retry, every 10 seconds given the reconnection delay,
                    // for as long as reconnecting continues.
                    socketCallBack(false);
                });

                socket.On(Socket.EVENT_RECONNECT_FAILED, (err) =>
                {
                    Log.Write(eMessageType.Information, "EVENT_RECONNECT_FAILED" + err?.ToString());
                    socketCallBack(false);
                });

                socket.On("payment_confirmed", (data) =>
                {
                    PaymentObject paymentObj = Newtonsoft.Json.JsonConvert.DeserializeObject<PaymentObject>(data.ToString());

                    if (paymentObj.printingModel != null)
                    {
                        Task.Run(() =>
                        {
                            PrintingService.ProcessData(paymentObj);
                        });
                    }
                    else
                    {
                        Task.Run(() =>
                        {
                            PosService.ProcessData(paymentObj);
                        });
                    }
                });
                manager.Open();
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                // A setup failure reports false with no message after the exception is logged.
                socketCallBack(false);
            }

            // Block main thread while opening a websocket
            while (manager != null && manager.ReadyState.ToString() == "OPENING")
            {
            }
        }
    }
}
