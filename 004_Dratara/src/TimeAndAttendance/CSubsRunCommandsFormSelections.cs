/*
 * Declares callback signatures for channel-open errors, controller changes, event-download
 * progress and finished download files, plus the RACS4 operation kinds.
 */
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance
{
    public delegate void CommchannelOpenError(int hmanyControllers, string name);

    public delegate void ControllerChangedEvent(string controllerName);

    public delegate void EventsDownloadInChannelProgress(int progress);

    public delegate void EventsDownloadedInFileReady(string filename);

    /// <summary>
    /// RACS4 Subsystem operation to run
    /// </summary>
    public enum RACSSubsystemOperType
    {
        RACS4_FindControllers,
        RACS4_SendConfig,
        RACS4_DownloadEvents,
        RACS4_QuickUserUpdate,
        RACS4_MonitoringOnline
    }

    /// <summary>
    /// Pairs the subsystem with the RACSSubsystemOperType operation being run on it.
    /// </summary>
    public delegate void SubsystemChangedEvent(RACSControllersSDK.RACS4Subsystem subsystem, RACSSubsystemOperType operType);

}
