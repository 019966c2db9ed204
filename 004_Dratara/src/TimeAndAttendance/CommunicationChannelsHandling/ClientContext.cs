using System.Net.Sockets;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// One accepted connection of a converter answering the channel search: its client, stream
    /// and read buffer.
    /// </summary>
    public class ClientContext
    {
        public TcpClient Client;
        public NetworkStream Stream;
        public byte[] Buffer = new byte[1024];
    }
}
