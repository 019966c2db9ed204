/*
 * Finds licensing servers on the local network by broadcasting a UDP query and gathering the
 * replies. SendBroadcast sends the query text from LicensingBroadcastCommon to the configured port
 * on the broadcast address. It then reads up to five replies and keeps those that start with the
 * reply marker and carry a '|'-separated second field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Dratara.LicensingServer
{
    public class LicensingBroadcastClient
    {
        int _port;

        public LicensingBroadcastClient(int port)
        {
            _port = port;
        }

        public string[] SendBroadcast()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            IPEndPoint rlse = new IPEndPoint(IPAddress.Broadcast, _port);
            byte[] buffer = Encoding.ASCII.GetBytes(LicensingBroadcastCommon.WHERE_ARE_YOU);
            socket.SendTo(buffer, rlse);

            List<string> list = new List<string>();
            socket.ReceiveTimeout = 500;
            byte[] answear = new byte[100];
            EndPoint smbd = rlse;
            // Five receive attempts with a 500 ms timeout each cap the wait at about 2.5 seconds,
            // and a timed-out attempt still counts as one of the five.
            for (int i = 0; i < 5; i++)
            {
                int length = 0;
                try
                {
                    length = socket.ReceiveFrom(answear, ref smbd);
                }
                catch  { continue; }
                // answearDecoding
                string aStr = Encoding.ASCII.GetString(answear, 0, length);
                if (aStr.StartsWith(LicensingBroadcastCommon.I_AM_HERE))
                {
                    string[] parts = aStr.Split('|');
                    if (parts.Length < 2)
                        continue;
                    list.Add(((IPEndPoint)smbd).Address.ToString() + ":" + parts[1]);
                }
                else continue;
            }
            socket.Close();
            // Callers get null, not an empty array, when no usable reply arrived.
            return list.Count > 0 ? list.ToArray() : null;
        }
    }
}
