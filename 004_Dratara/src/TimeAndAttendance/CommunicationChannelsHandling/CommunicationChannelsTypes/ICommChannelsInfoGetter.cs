using System.Collections.Generic;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsTypes
{
    /// <summary>
    /// Queries about the detected controller set, with RTAT and PR602 controllers treated as
    /// separate kinds.
    /// </summary>
    public interface ICommChannelsInfoGetter
    {
        /// <summary>
        /// Obtains a RacsControllerTypes collection that is list of controllers types that are supported by current communication subsystem.
        /// This method, especially, should be called to check if the software to use is known by extracting of supported type in the 
        /// returned list (there could be controllers particular to certain vendor using particular RACS version and such controllers 
        /// should not to be reported since software could not assume the same functionalities as in known RACS system).
        /// </summary>
        /// <returns></returns>
        List<RACSControllerType> GetRacsControllerTypesSupportedList();

        /// <summary>
        /// Returns the RTAT controllers from the known set.
        /// </summary>
        List<RACSController> GetAllRTATs();

        bool TheresNoAnyControllers();

        bool ThereAreOnlyRTATS();

        bool ThereAreOnlyPR602LCDs();

        bool DoesAnyRTATExist();

        bool DoesAnyPR602Exist();
    }
}
