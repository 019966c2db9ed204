/*
 * Sends a UTF-8 text over UDP to the directed broadcast address of one local address and reports
 * every datagram that arrives on the bound socket. The constructor computes the broadcast
 * endpoint, binds an ephemeral local port and starts the receive thread at once, so replies can
 * arrive from the first Send onward. Stop closes the socket, and the thread then ends through the
 * exception that Receive throws. Dispose only sets the volatile _disposed flag that silences
 * events; the socket stays open.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// UDP client bound to one local address: Send broadcasts a text to the subnet of that
    /// address (local | ~mask) on the given port, and each datagram that comes back raises
    /// DataReceived, until Stop.
    /// </summary>
    public class BroadcastClient : IDisposable
    {
        readonly UdpClient _udp;
        readonly IPEndPoint _broadcast;
        volatile bool _disposed;

        public event EventHandler DataReceived;

        public BroadcastClient(IPAddress localAddress, IPAddress mask, int port)
        {
            byte[] local = localAddress.GetAddressBytes();
            byte[] m = mask.GetAddressBytes();
            for (int i = 0; i < local.Length; i++)
                local[i] = (byte)(local[i] | ~m[i]);
            _broadcast = new IPEndPoint(new IPAddress(local), port);
            // Port 0 lets the system pick the local port, and replies come back to that port.
            _udp = new UdpClient(new IPEndPoint(localAddress, 0)) { EnableBroadcast = true };
            new Thread(Receive) { IsBackground = true, Name = "BroadcastClient " + localAddress }.Start();
        }

        public Encoding Encoding { get { return Encoding.UTF8; } }

        public void Send(string message)
        {
            byte[] data = Encoding.GetBytes(message);
            _udp.Send(data, data.Length, _broadcast);
        }

        public void Stop()
        {
            _udp.Close();
        }

        public void Dispose()
        {
            _disposed = true;
        }

        void Receive()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    // Blocks until a datagram arrives; from receives the sender's endpoint.
                    byte[] data = _udp.Receive(ref from);
                    EventHandler handler = DataReceived;
                    // With no handler, or after Dispose, the datagram is dropped and the loop
                    // keeps receiving.
                    if (handler == null || _disposed)
                        continue;
                    try
                    {
                        handler(this, new RcppCommDataReceivedEventArgs { Data = data, Encoding = Encoding, EndPoint = from });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                // Stop closed the socket.
            }
        }
    }
}
