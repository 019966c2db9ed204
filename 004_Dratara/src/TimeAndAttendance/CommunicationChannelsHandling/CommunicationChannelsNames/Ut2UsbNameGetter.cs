/*
 * Supplies the fixed channel label USB(UT-2USB) and, for a given RACS channel, the same label
 * followed by that channel's COM port, for example COM3.
 */
namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames
{
    public class Ut2UsbNameGetter : ICommChannelNameGetter
    {


        #region ICommChannelNameGetter Members

        public string GetCommunicationChannelName()
        {
            return "USB(UT-2USB)";
        }

        public string GetCommunicationChannelNameWithDescription(RACSControllersSDK.RACSChannel chan)
        {
            return string.Format("[USB(UT-2USB)] COM{0}", chan.ComPort);
        }

        #endregion
    }
}
