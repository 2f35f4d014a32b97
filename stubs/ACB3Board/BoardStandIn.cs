// Stand-in for the ACB3 board, a device that is not here. It listens on 127.0.0.1 on a free port, reads
// request frames ("cmd" or "cmd,args") and answers each command from a table that its user fills: "OK"
// where the table has no entry, nothing where the entry is null. It keeps the arguments it last received
// for each command. Its frames are the driver's with the ends the other way round.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using HDevIoLib;

namespace ACB3Board
    {
    public class BoardStandIn : IDisposable
        {
        #region variables

        private TcpListener m_Listener;
        private ConcurrentBag<TcpClient> m_Clients = new ConcurrentBag<TcpClient>();
        private ConcurrentDictionary<int, string> m_Replies = new ConcurrentDictionary<int, string>();
        private ConcurrentDictionary<int, string> m_Received = new ConcurrentDictionary<int, string>();

        #endregion

        public BoardStandIn()
            {
            m_Listener = new TcpListener(IPAddress.Loopback, 0);
            m_Listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            }

        #region Properties

        public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Command number to the reply text; null: no answer.
        /// </summary>
        public ConcurrentDictionary<int, string> Replies { get { return m_Replies; } }

        /// <summary>
        /// Command number to the arguments last received with it ("" for none).
        /// </summary>
        public ConcurrentDictionary<int, string> Received { get { return m_Received; } }

        #endregion

        public void Dispose()
            {
            m_Listener.Stop();
            foreach (TcpClient client in m_Clients)
                client.Close();
            }

        private void Accept()
            {
            try
                {
                while (true)
                    {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    m_Clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
            catch (SocketException) { } // stopped
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
            }

        private void Serve(TcpClient client)
            {
            string request;
            try
                {
                DevAPI link = new DevAPI(client.GetStream());
                link.RxFrameStart = (byte)'\\';
                link.TxFrameStart = (byte)'\\';
                link.RxFrameEnd = 0;
                link.TxFrameEnd = 13;
                link.PostAmbleSize = 2;

                while (link.ReceiveFrame(out request))
                    {
                    int comma = request.IndexOf(',');
                    int cmd = int.Parse(comma < 0 ? request : request.Substring(0, comma), CultureInfo.InvariantCulture);
                    m_Received[cmd] = comma < 0 ? "" : request.Substring(comma + 1);

                    string reply;
                    if (!m_Replies.TryGetValue(cmd, out reply))
                        reply = "OK";
                    if (reply != null)
                        link.SendFrame(reply);
                    }
                }
            catch (IOException) { } // closed
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
            client.Close();
            }
        }
    }
