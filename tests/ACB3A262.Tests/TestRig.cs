using System;
using System.Net;
using System.Net.Sockets;
using ACB3Board;
using HDevIoLib;
using Torvomex.ACB3A262;

namespace ACB3A262.Tests
    {
    /// <summary>
    /// The driver as a test-rig program joins it: a DevAPI link to the board stand-in, ACB3_A262 on it, parameter set 103.
    /// </summary>
    internal sealed class TestRig : IDisposable
        {
        public readonly BoardStandIn Board = new BoardStandIn();
        public readonly TcpClient Client = new TcpClient();
        public readonly DevAPI Link;
        public readonly ACB3_A262 Acb3;

        /// <summary>
        /// The connection must exist before DevAPI takes its stream. Set 103 decides the limits and
        /// defaults that every test relies on.
        /// </summary>
        public TestRig()
            {
            Client.Connect(IPAddress.Loopback, Board.Port);
            Link = new DevAPI(Client.GetStream());
            Acb3 = new ACB3_A262(Link);
            Acb3.Parameters = new ACB3_Parameters_103();
            }

        public void Dispose()
            {
            // The client is closed before the board goes, so the link is down before its peer.
            Client.Close();
            Board.Dispose();
            }
        }
    }
