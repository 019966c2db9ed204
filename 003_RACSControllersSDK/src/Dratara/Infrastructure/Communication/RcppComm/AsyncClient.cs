using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// TCP client of one RCP terminal, messages framed as MessageFraming writes them.
    /// Connect returns at once; the client's own thread connects, raises Connected (or, after
    /// a one-second back-off, NotConnected) and then raises DataReceived once per message and
    /// Disconnected when the terminal drops the link. Dispose only stops the events; Disconnect
    /// closes the link.
    /// </summary>
    public class AsyncClient : IDisposable
    {
        const int RetryDelay = 1000;

        readonly IPEndPoint _endPoint;
        readonly EncryptionConfiguration _encryption;
        readonly object _writeLock = new object();
        TcpClient _tcp;
        NetworkStream _stream;
        volatile bool _disposed;
        volatile bool _closed;

        public event EventHandler Connected;
        public event EventHandler NotConnected;
        public event EventHandler Disconnected;
        public event EventHandler DataReceived;

        public AsyncClient(IPAddress ipAddress, int port, EncryptionConfiguration encryptionConfiguration)
        {
            _endPoint = new IPEndPoint(ipAddress, port);
            _encryption = encryptionConfiguration;
        }

        public IPAddress IpAddress { get { return _endPoint.Address; } }

        public Encoding Encoding { get { return Encoding.UTF8; } }

        public void Connect()
        {
            var thread = new Thread(Run) { IsBackground = true, Name = "AsyncClient " + _endPoint };
            thread.Start();
        }

        public void Write(string message)
        {
            try
            {
                lock (_writeLock)
                {
                    if (_stream != null && !_closed)
                        MessageFraming.WriteMessage(_stream, Encoding.GetBytes(message), _encryption);
                }
            }
            catch (Exception)
            {
                // A lost link is reported by the reader thread as Disconnected.
            }
        }

        public void Disconnect()
        {
            _closed = true;
            TcpClient tcp = _tcp;
            if (tcp != null)
                tcp.Close();
        }

        public void Dispose()
        {
            _disposed = true;
        }

        void Run()
        {
            try
            {
                _tcp = new TcpClient(_endPoint.AddressFamily);
                _tcp.Connect(_endPoint);
                _stream = _tcp.GetStream();
            }
            catch (Exception)
            {
                if (_tcp != null)
                    _tcp.Close();
                Thread.Sleep(RetryDelay);
                Raise(NotConnected, new RcppCommConnectionEventArgs { EndPoint = _endPoint });
                return;
            }
            if (_closed)
            {
                _tcp.Close();
                return;
            }
            Raise(Connected, new RcppCommConnectionEventArgs { EndPoint = _endPoint });
            try
            {
                byte[] message;
                while ((message = MessageFraming.ReadMessage(_stream, _encryption)) != null)
                    Raise(DataReceived, new RcppCommDataReceivedEventArgs { Data = message, Encoding = Encoding, EndPoint = _endPoint });
            }
            catch (Exception)
            {
            }
            _tcp.Close();
            if (!_closed)
                Raise(Disconnected, new RcppCommConnectionEventArgs { EndPoint = _endPoint });
        }

        void Raise(EventHandler handler, EventArgs args)
        {
            if (handler == null || _disposed)
                return;
            try
            {
                handler(this, args);
            }
            catch (Exception)
            {
                // A failing handler must not end the client's thread.
            }
        }
    }
}
