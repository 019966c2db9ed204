/*
 * Supplies fixed display names for the LAN channel; the described variant ignores its channel
 * argument.
 */
namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames
{
    public class Racs4NetNameGetter : ICommChannelNameGetter
    {
        public string GetCommunicationChannelName()
        {
            return "LAN(RACS4.NET)";
        }
        public string GetCommunicationChannelNameWithDescription(RACSControllersSDK.RACSChannel chan)
        {
            return "LAN (RACS4.NET)";
        }
    }
}
