/*
 * Workstation kinds passed to IOnlineModeHandlerFactory to obtain a handler; SingleWorkstation is
 * zero.
 */
namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    public enum WorkstationType
    {
        SingleWorkstation = 0,
        NetworkedWorkstation,
        NetworkedCommunicationServer
    }
}
