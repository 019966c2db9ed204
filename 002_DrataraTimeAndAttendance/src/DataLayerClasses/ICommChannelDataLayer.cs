/*
 * Declares how communication channels are stored. Insert and update take identical parameter
 * lists, the existence check takes a channel id, and the read returns all channels as RACSChannel
 * objects from RACSControllersSDK.
 */
using System.Collections.Generic;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface ICommChannelDataLayer
    {
        void InsertCommChannel(int commchanNo, int commChanType, string paramStr,
                                 int serialPortNo, string ipAddr, int IpPort, bool isActive);

        bool CheckIfCommChannelExist(int commChanID);

        List<RACSChannel> GetCommunicationChannels();

        void UpdateCommChannel(int commchanNo, int commChanType, string paramStr, int serialPortNo, string ipAddr,
                               int IpPort, bool isActive);
    }
}
