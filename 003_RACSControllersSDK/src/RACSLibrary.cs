/*
 * Declares shared types: enums for operation results, controller types, event sources, channel
 * types and channel statuses, delegate types for progress and status callbacks, delegate
 * signatures for long-running operations that return a thread id through an out parameter, and a
 * parameterless validator interface. Many enum members are aliases with one underlying value, so
 * names from different naming schemes compare equal when their numbers match.
 */
using System;
using Dratara.Infrastructure.Communication;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Dratara.TimeAndAttendance;
using System.Windows.Forms;

namespace RACSControllersSDK
{
    /// <summary>
    /// NoResponse is -1, outside the 0–2 range of the other results.
    /// </summary>
    public enum EGTPResults : int { NoResponse = -1, Done = 0, Failed = 1, Started = 2 };

    /// <summary>
    /// Aliases equal their targets, so RACS_CTRL_R5000 == RTAT holds. Enum.ToString() on an aliased
    /// value may return any of the names that share it.
    /// </summary>
    public enum RACSControllerType : int { PR602LCD = 1, RTAT = 2,
        RACS_CTRL_PR602XXLCD = PR602LCD, RACS_CTRL_R5000 = RTAT, Terminal = 3, PR738 = 4 };

    public enum RACSEventSource : int { UNKNOWN = 0, INTERNAL_TERMINAL = 1, EXTERNAL_TERMINAL = 2, SYSTEM = 3,
        /// <summary>
        /// Four names share value 2 with EXTERNAL_TERMINAL, and InputEvent shares value 1.
        /// </summary>
        InputEvent = INTERNAL_TERMINAL, AttendanceEvent = EXTERNAL_TERMINAL, es_CP_Outside = EXTERNAL_TERMINAL, tsControlPoint = EXTERNAL_TERMINAL,
        SystemEvent = SYSTEM, es_CP_System = SYSTEM };

    /// <summary>  
    /// Informacja zwrotna, komunikacja z kontrolerem.
    /// </summary>  
    /// <param name="progress">Procent</param>  
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void fProgressClb(Int32 progress);

    public enum RACSChannelType : int { RACS4_UT2USB = 0, RACS4_UT4Digi = 1, RACS4_UT4DR = 2, RACS_RTAT = 3, RACS4_UT4UDP = 4,
        // The names the program and the data layer use for the same channels.
        COM = RACS4_UT2USB, Com = RACS4_UT2USB, Serial = RACS4_UT2USB, UsbSerial = RACS4_UT2USB, RACS_CHANNEL_TYPE_SERIAL = RACS4_UT2USB, RACS_CHANNEL_COM = RACS4_UT2USB,
        /// <summary>
        /// Encrypted TCP/IP is the only name for value 1.
        /// </summary>
        RACS_CHANNEL_TYPE_ENCRYPTED_TCPIP = RACS4_UT4Digi,
        /// <summary>
        /// UdpRS232 shares value 2 with TCPIP, not value 4 with UDP.
        /// </summary>
        TCPIP = RACS4_UT4DR, Tcp = RACS4_UT4DR, UdpRS232 = RACS4_UT4DR, RACS_CHANNEL_TYPE_TCPIP = RACS4_UT4DR,
        EGT = RACS_RTAT, RACS_CHANNEL_TYPE_EGTP = RACS_RTAT, RacsChannelModel = RACS_RTAT,
        UDP = RACS4_UT4UDP, UdpLan = RACS4_UT4UDP, RACS_CHANNEL_TYPE_UDIP = RACS4_UT4UDP,
        /// <summary>
        /// ModemTcp is 5 and has no alias.
        /// </summary>
        ModemTcp = 5 };
    /// <summary>
    /// default(RACSChannelStatus) is 0, RACS4_ChannelDefined, not NOT_DEFINED, which is the
    /// separate value 6.
    /// </summary>
    public enum RACSChannelStatus : int { RACS4_ChannelDefined = 0, RACS4_ChannelCreated = 1, RACS4_ChannelOpened = 2, RACS4_ChannelDestroyed = 3, RACS4_ChannelOpenError = 4, RACS4_ChannelDestroyError = 5,
        /// <summary>
        /// CLOSE_ON_ERROR equals RACS4_ChannelOpenError (4), and CLOSE equals
        /// RACS4_ChannelDestroyed (3).
        /// </summary>
        OPEN = RACS4_ChannelOpened, RACS_CHANNEL_STATUS_TCP_CONNECTED = RACS4_ChannelOpened, CLOSE = RACS4_ChannelDestroyed, CLOSE_ON_ERROR = RACS4_ChannelOpenError, NOT_DEFINED = 6 };

    /// <summary>  
    /// Informacja zwrotna, wyszukiwanie kontrolerow na siecy.
    /// </summary>  
    /// <param name="progress">Procent</param>  
    public delegate void FindControllerProgressEvent(Int32 progress);
    public delegate void ControllerFoundEvent(Int32 controllerAddress, string controllerName);
    public delegate void SearchingControllersCancelled();

    /// <summary>  
    /// Informacja zwrotna, wysylanie konfiguracji.
    /// </summary>  
    /// <param name="progress">Procent</param>  
    public delegate void ConfigurationSendProgressEvent(Int32 progress);

    /// <summary>  
    /// Informacja zwrotna, identyfikator zdarzenia online wyslany przez serwer.
    /// </summary>  
    /// <param name="evId">Identyfikator zdarzenia</param>  
    public delegate void OnlineEventIdSentByServer(Int32 evId);

    /// <summary>  
    /// Informacja zwrotna, event przyszedl z terminala.
    /// </summary>  
    /// <param name="evt">Zdarzenie</param>  
    public delegate void EventOccuredOnTerminal(RACSEvent evt);

    /// <summary>
    /// Same shape as fProgressClb but a separate type without the Cdecl marking, and an instance of
    /// one is not convertible to the other.
    /// </summary>
    public delegate void SetProgressCallback(
      Int32 progress);

    public delegate void PR602OperationStarted(DateTime t, int activeController);
    public delegate void PR602OperationFinished(DateTime t, int reslt, int reslt1, int expectednum);
    public delegate void PR602OpenChannelError(DateTime t);

    public delegate void SetProgressTimespan(
      TimeSpan ts, int perc, int curstep, int hmanysteps);

    /// <summary>
    /// When a delegate of this kind is run through BeginInvoke, its out values, threadId included,
    /// are only available from EndInvoke.
    /// </summary>
    public delegate Int32 FillUpTestEventsAsync(
        Int32 ctrlId,
        Int32 subsystId,
        Int32 hmany,
        AttTerminalElapsedTime progressCallback,
        out int threadId);
    /// <summary>
    /// Same parameter shape as SetProgressTimespan but a distinct type. FillUpTestEventsAsync and
    /// DownloadEventsFromIPAsync take this one.
    /// </summary>
    public delegate void AttTerminalElapsedTime(
      TimeSpan ts, int percent, int curstep, int hmanysteps);

    public delegate List<RACSEvent> DownloadEventsFromIPAsync(
        Int32 ctrlId,
        Int32 subsystId,
        string ip,
        Int32 port,
        AttTerminalElapsedTime progressCallback,
        out int threadId);

    public delegate string GetCardFromRud2Async(
        Int32 type,
        StringBuilder RUDSerial,
        Int32 tout,
        Int32 sleepTime,
        out int threadId);

    public delegate int DownloadEventsAsync(
        Int32 controller,
        StringBuilder filename,
        out int numOfDownloadedEvts,
        out int threadId);

    public delegate int UpdateConfigAsync(
        StringBuilder cfg,
        out int threadId);

    /// <summary>
    /// Takes the Cdecl-marked fProgressClb. If that callback is passed to native code, the caller
    /// must keep the delegate referenced until the operation ends, or the garbage collector may
    /// reclaim it.
    /// </summary>
    public delegate int SendConfigAsync(
        Int32 controller,
        RACSControllersSDK.fProgressClb sendProgressCallback,
        out int threadId);

    public delegate int CreateConfigAsync(
        StringBuilder cfg,
        out int threadId);

    public delegate int QuickUserUpdateAsync(
        Int32 controller,
        Int32 uid,
        Int64 card,
        out int threadID);

    /// <summary>
    /// Validate takes no arguments, so each implementation must already hold whatever it checks.
    /// </summary>
    public interface IEKeyValidator
    {
        bool Validate();
    }
}
