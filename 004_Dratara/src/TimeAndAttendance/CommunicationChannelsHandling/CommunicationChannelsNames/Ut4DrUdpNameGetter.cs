using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames
{
    /// <summary>
    /// Name of a channel of type 4 (UdpLan): the UT-4DR converter reached over UDP.
    /// </summary>
    public class Ut4DrUdpNameGetter : ICommChannelNameGetter
    {
        public string GetCommunicationChannelName()
        {
            return "LAN(UT-4DR UDP)";
        }

        public string GetCommunicationChannelNameWithDescription(RACSChannel chan)
        {
            return string.Format("[LAN(UT-4DR UDP)] IP:{0} Port:{1}", chan.IPAddr, chan.IPPort);
        }
    }
}
