/*
 * Declares an internal class with no fields, properties or methods in the communication channels
 * namespace.
 */
using RACSControllersSDK;
using System.Windows.Forms;
using System.Net.Sockets;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Timer = System.Threading.Timer;
using System.Threading;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling
{
    class RCPMasterTaskSchedule
    {

    }
}
