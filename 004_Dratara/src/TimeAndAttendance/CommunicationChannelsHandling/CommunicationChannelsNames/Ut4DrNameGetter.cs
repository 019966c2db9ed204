/*
 * Gives the fixed UT-4DR LAN channel label and, for a given channel, that label followed by the
 * channel's IP address and port.
 */
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames
{
    public class Ut4DrNameGetter : ICommChannelNameGetter
    {
        public string GetCommunicationChannelName()
        {
            return "LAN(UT-4DR)";
        }

        public string GetCommunicationChannelNameWithDescription( RACSChannel chan)
        {
            return string.Format("[LAN(UT-4DR)] IP:{0} Port:{1}", chan.IPAddr, chan.IPPort);
        }
    }  
    
}
