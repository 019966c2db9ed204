using System;
using System.Net;
using System.Text;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// One whole message received from EndPoint.
    /// </summary>
    public class RcppCommDataReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; set; }
        public Encoding Encoding { get; set; }
        public IPEndPoint EndPoint { get; set; }
    }

    /// <summary>
    /// A link to EndPoint was made, could not be made, or was lost.
    /// </summary>
    public class RcppCommConnectionEventArgs : EventArgs
    {
        public IPEndPoint EndPoint { get; set; }
    }
}
