/*
 * Maps a communication channel type, given either as a numeric id or as a RACSChannelType value,
 * to a new name getter object. Both overloads list the same four cases in the same order, so id 1
 * matches UsbSerial, 2 UdpRS232, 3 RacsChannelModel and 4 UdpLan.
 */
using Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames
{
    public class CommChannelsNameGetterFactory
    {
        public ICommChannelNameGetter CreateNameGetter(int commchantypeid)
        {
            switch (commchantypeid)
            {
                case 1:
                    return new Ut2UsbNameGetter();

                case 2:
                    return new Ut4DrNameGetter();

                case 3:
                    return new Racs4NetNameGetter();

                case 4:
                    return new Ut4DrUdpNameGetter();
            }

            // Any id outside 1 to 4, such as 0 or 5, falls through to null, so callers must check
            // the result before using it.
            return null;
        }

        public ICommChannelNameGetter CreateNameGetter(RACSControllersSDK.RACSChannelType commchantype)
        {
            switch (commchantype)
            {
                case RACSControllersSDK.RACSChannelType.UsbSerial:
                    return new Ut2UsbNameGetter();

                case RACSControllersSDK.RACSChannelType.UdpRS232:
                    return new Ut4DrNameGetter();

                case RACSControllersSDK.RACSChannelType.RacsChannelModel:
                    return new Racs4NetNameGetter();

                case RACSControllersSDK.RACSChannelType.UdpLan:
                    return new Ut4DrUdpNameGetter();
            }

            // Any other channel type value also yields null rather than an exception.
            return null;
        }
    }
}
