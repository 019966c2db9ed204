/*
 * Abstracts a RACS4 communication subsystem: channel setup, opening and closing, controller
 * detection, sending configuration, quick user updates, event download and online monitoring, with
 * database access passed in as OleDb connections. Its three events use the delegates declared with
 * RACSSubsystemOperType to report controller changes, download progress and finished download
 * files.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using RACSControllersSDK;
using Dratara.TimeAndAttendance.DataSets;
using RACSChannel=RACSControllersSDK.RACSChannel;
using RACSController=RACSControllersSDK.RACSController;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling
{
    /// <summary>
    /// Wraps methods from underlying RACS subsystem related to communication.
    /// </summary>
    public interface IRacsSubsystemWrapper
    {
        event ControllerChangedEvent OnControllerChanged;
        event EventsDownloadedInFileReady OnEventsInFileReady;
        event EventsDownloadInChannelProgress OnEventsDownloadInChannelProgress;

        RACS4Subsystem RacsSubsystem
        {
            get;
        }

        bool IsActive
        {
            get;
        }

        int CommChannelId
        {
            get;
        }

        bool ChannelError
        {
            get;
        }

        void FillControllersFromDb(OleDbConnection con);
        /// <summary>
        /// Because RacsConfigRecord is passed by ref, the method can replace the caller's record as
        /// well as modify it.
        /// </summary>
        void ReadControllerConfiguration(int subsystem, int addr, ref RacsConfigRecord cfgr, OleDbConnection dbcon);
        void ReadUsersFromDb(OleDbConnection con, ref RacsConfigRecord cfgr);
        void ReadTaTypesFromDb(ref RacsConfigRecord cfgr, OleDbConnection dbcon);

        void SetRacsChannel(CommChannelDetailsEditDataSet.CommunicationChannelRow commChRecord);
        bool OpenCommunicationChannel();
        bool CloseCommunicationChannel();

        List<RACSController> DetectControllers();

        
        void SendConfigurationToAllControllers(OleDbConnection dbcon);
        /// <summary>
        /// Takes two OleDbConnection parameters, con and dbcon, alongside the subsystem id and
        /// controller address.
        /// </summary>
        void SendConfigurationToOneController(OleDbConnection con, int subsystemId, int address, OleDbConnection dbcon);
        /// <summary>
        /// Returns the downloaded events as a list of RACSEvent.
        /// </summary>
        List<RACSEvent> DownloadEventsFromSubsystem(OleDbConnection dbcon);

        /// <summary>
        /// Applies one user id and card number to every controller.
        /// </summary>
        void QuickUserUpdateInAllControllers(int uid, long card);

        /// <summary>
        /// onEvent has the EventOccuredOnTerminal signature; StopMonitoringOnlineForAllControllers
        /// is the matching call to end monitoring.
        /// </summary>
        void SetMonitoringOnlineForAllControllers(EventOccuredOnTerminal onEvent);
        void StopMonitoringOnlineForAllControllers();

   }
}
