using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsNames
{
    /// <summary>
    /// Two naming sources: discovered hardware characteristics, or the description stored with the
    /// channel.
    /// </summary>
    public interface ICommChannelNameGetter
    {
        /// <summary>
        /// Gets name of communication channel lying on hardware's discovered characteristics
        /// </summary>
        string GetCommunicationChannelName();

        /// <summary>
        /// Gets name of communication channel lying on desription in database.
        /// </summary>
        string GetCommunicationChannelNameWithDescription(RACSChannel chan);
    }
}
