/*
 * Keeps an in-memory list of RACS subsystem wrappers, one per communication channel row read from
 * the company database, and runs bulk operations across them. FillRACSSubsystemsFromCurrentDB must
 * run first: it builds the list and wires each wrapper's events so they are raised again on this
 * class's own events. Each bulk operation (detect, send configuration, quick user update, start or
 * stop monitoring, download events) walks the list and skips inactive wrappers. For active ones it
 * reopens the channel with PingTestChannel, then delegates to the wrapper and reports progress
 * through OnSubsystemChanged. All operations except the event download report an unreachable
 * channel through OnOpenChannelError. Controllers are addressed by a "subsystem/address" string
 * that the static TAID helpers parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RACSControllersSDK;
using System.Data.OleDb;

using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;

namespace Dratara.TimeAndAttendance
{
    public class CommunicationChannelsHandler
    {
        /// <summary>
        /// Wrappers are matched by CommChannelId through FindRACSonList. Subsystems and
        /// RACSSubsystems both hand out this same list, so changes made by callers affect it
        /// directly.
        /// </summary>
        List<RacsSubsystemWrapper> _racsSubsystems = new List<RacsSubsystemWrapper>();        
        /// <summary>
        /// Backing list for MonitoredEvents. The setter can replace it, and ClearAll empties
        /// whichever list is current.
        /// </summary>
        private List<RACSEvent> _listEvents = new List<RACSEvent>();
        /// <summary>
        /// Backing list for ControllerStatuses. This class only exposes it, and ClearAll leaves it
        /// as it is.
        /// </summary>
        private List<RACSControllerCommStatus> _listCtrlStatuses = new List<RACSControllerCommStatus>();

        /// <summary>
        /// Raised with a RACS4_* operation type as a bulk operation reaches a subsystem, including
        /// inactive subsystems, which get no further work.
        /// </summary>
        public event SubsystemChangedEvent OnSubsystemChanged;
        public event ControllerChangedEvent OnControllerChanged;
        public event EventsDownloadedInFileReady OnEventsInFileReady;
        public event EventsDownloadInChannelProgress OnEventsDownloadInChannelProgress;
        /// <summary>
        /// Raised with a controller count and the channel's display name when PingTestChannel
        /// fails. Detection always passes 0 as the count.
        /// </summary>
        public event CommchannelOpenError OnOpenChannelError;
        /// <summary>
        /// Never raised in this class. DoOnlineMonitoringInAllControlPoints hands its current
        /// delegate to the wrappers.
        /// </summary>
        public event EventOccuredOnTerminal OnEventOccurredOnTerminal;

        /// <summary>
        /// fill subsystem list from current company DB
        /// </summary>
        public void FillRACSSubsystemsFromCurrentDB(OleDbConnection dbcon, string dbguid)
        {
            try
            {
                // Clearing first makes this a full reload, so calling it twice does not duplicate
                // wrappers.
                _racsSubsystems.Clear();

                CommChannelDetailsEditDataSet.CommunicationChannelDataTable dt = new CommChannelDetailsEditDataSet.CommunicationChannelDataTable();
                // The table adapter built on dbcon loads every CommunicationChannel row into dt.
                CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(dbcon).Fill(dt);

                foreach (CommChannelDetailsEditDataSet.CommunicationChannelRow r in dt)
                {
                    // Rows whose channel id is already on the list are skipped, so when ids repeat
                    // only the first row gets a wrapper.
                    RacsSubsystemWrapper race = FindRACSonList(r._CommChannel_);
                    if (race == null)
                    {
                        race = new RacsSubsystemWrapper(r, dbguid);
                        // Wrapper events are routed into this class's handlers, which raise them
                        // again on the matching public events.
                        race.OnControllerChanged += new ControllerChangedEvent(racs_OnControllerChanged);
                        race.OnEventsInFileReady += new EventsDownloadedInFileReady(racs_OnEventsInFileReady);
                        race.OnEventsDownloadInChannelProgress += new EventsDownloadInChannelProgress(racs_OnEventsDownloadInChannelProgress);
                        _racsSubsystems.Add(race);
                        // add controllers                        
                        race.FillControllersFromDb(dbcon);
                    }
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Passes a wrapper's download progress value unchanged to
        /// OnEventsDownloadInChannelProgress.
        /// </summary>
        void racs_OnEventsDownloadInChannelProgress(int progress)
        {
            if (OnEventsDownloadInChannelProgress != null)
                FireOnEventsDownloadInChannelProgress(progress);
        }

        private void FireOnEventsDownloadInChannelProgress(int progress)
        {
            if (OnEventsDownloadInChannelProgress != null)
                OnEventsDownloadInChannelProgress(progress);
        }

        /// <summary>
        /// Passes the file name from a wrapper to OnEventsInFileReady. With no subscriber, nothing
        /// happens.
        /// </summary>
        void racs_OnEventsInFileReady(string filename)
        {
            if (OnEventsInFileReady != null)
                FireOnEventsInFileReady(filename);         
        }

        private void FireOnEventsInFileReady(string filename)
        {
            if (OnEventsInFileReady != null)
            {                
               OnEventsInFileReady(filename);
            }
        }

        /// <summary>
        /// Passes a wrapper's controller-changed notification on to OnControllerChanged.
        /// </summary>
        void racs_OnControllerChanged(string controllerName)
        {
            if(OnControllerChanged != null)
                FireOnControllerChanged(controllerName);
        }

        /// <summary>
        /// Each Fire helper checks for subscribers before invoking, because invoking an event field
        /// with no handlers throws NullReferenceException.
        /// </summary>
        private void FireOnSubsystemChanged(RACS4Subsystem subsystem, RACSSubsystemOperType oper)
        {
            if (OnSubsystemChanged != null)
            {                
               OnSubsystemChanged(subsystem, oper);
            }
        }

        private void FireOnControllerChanged(string controllerName )
        {
            if (OnControllerChanged != null)
            {                
               OnControllerChanged(controllerName);
            }
        }


        /// <summary>
        /// hManyControllers is the number of controllers behind the unreachable channel, as counted
        /// by the caller.
        /// </summary>
        private void FireOnOpenChannelError(int hManyControllers, string subsystemName)
        {
            if (OnOpenChannelError != null)
                OnOpenChannelError(hManyControllers, subsystemName);
        }

        private void subsystem_OnControllerChanged(string controllerName)
        {
            FireOnControllerChanged(controllerName);
        }

        /// <summary>
        /// Sums controller counts across all wrappers. A wrapper whose Controllers access throws
        /// adds 0 instead of stopping the sum. For example, subsystems with 3 and 5 controllers
        /// plus one that throws give 8.
        /// </summary>
        public int HowManyControllers
        {
            get
            {
                int rtn = 0;
                foreach (RacsSubsystemWrapper o in _racsSubsystems)
                {
                    try
                    {
                        rtn += o.RacsSubsystem.Controllers.Count;
                    }
                    catch
                    {
                    }

                }
                return rtn;
            }
        }

        public int HowManySubsystems
        {
            get
            {
                return _racsSubsystems.Count;
            }
        }

        /// <summary>
        /// The id must be on the list, because the lookup result is used directly without a null
        /// check.
        /// </summary>
        public int HowManycontrollersInSubsystem(int id)
        {
            RacsSubsystemWrapper racs = FindRACSonList(id);
            int rtn = racs.RacsSubsystem.Controllers.Count;
            return rtn;
        }

        /// <summary>
        /// Checks reachability by reopening the subsystem's channel. EGTP is checked by
        /// EGTPProxy.PingTest. TCP/IP, UDP and any other type (opened as a COM port) are closed,
        /// recreated from the stored channel settings and opened. They count as reachable only when
        /// ChannelStatus then reads RACS_CHANNEL_STATUS_TCP_CONNECTED. A nonzero CreateChannel
        /// result or any exception gives false. On success the channel stays open for the operation
        /// that called this method.
        /// </summary>
        private bool PingTestChannel(RacsSubsystemWrapper rACS)
        {
            bool rtn = false;
            if (rACS.RacsSubsystem.Channel.ChannelType == RACSChannelType.RACS_CHANNEL_TYPE_EGTP)
            {
                return EGTPProxy.PingTest();
            }
            else
            {
                if (IsTCP(rACS.RacsSubsystem.Channel))
                {
                    try
                    {
                        // Closing first lets CreateChannel rebuild the channel from the current
                        // settings, including any that UpdateSubsystem has written.
                        rACS.RacsSubsystem.CloseChannel();
                        if (rACS.RacsSubsystem.CreateChannel(rACS.RacsSubsystem.Channel.IPAddr, rACS.RacsSubsystem.Channel.IPPort) == 0)
                        {
                            rACS.RacsSubsystem.OpenChannel();
                            rtn = (rACS.RacsSubsystem.ChannelStatus == RACSChannelStatus.RACS_CHANNEL_STATUS_TCP_CONNECTED);
                        }
                    }
                    catch
                    {
                        rtn =false;
                    }
                }
                else if (IsUdp(rACS.RacsSubsystem.Channel))
                {
                    try
                    {
                        rACS.RacsSubsystem.CloseChannel();
                        // The UDP branch uses the CreateChannel overload with a trailing true
                        // argument. Apart from that it matches the TCP branch.
                        if (rACS.RacsSubsystem.CreateChannel(rACS.RacsSubsystem.Channel.IPAddr, rACS.RacsSubsystem.Channel.IPPort, true) == 0)
                        {
                            rACS.RacsSubsystem.OpenChannel();
                            rtn = (rACS.RacsSubsystem.ChannelStatus == RACSChannelStatus.RACS_CHANNEL_STATUS_TCP_CONNECTED);
                        }
                    }
                    catch
                    {
                        rtn = false;
                    }
                }
                else
                {
                    try
                    {
                        rACS.RacsSubsystem.CloseChannel();
                        // Every type that is not EGTP, TCP or UDP ends up here and opens the
                        // stored COM port.
                        if (rACS.RacsSubsystem.CreateChannel(rACS.RacsSubsystem.Channel.ComPort) == 0)
                        {
                            rACS.RacsSubsystem.OpenChannel();
                            rtn = (rACS.RacsSubsystem.ChannelStatus == RACSChannelStatus.RACS_CHANNEL_STATUS_TCP_CONNECTED);
                        }
                    }
                    catch
                    {
                        rtn = false;
                    }
                }
                return rtn;
            }
        }

        /// <summary>
        /// Returns the first wrapper whose CommChannelId equals commchanID, or null when none
        /// matches, as List.Find does for reference types.
        /// </summary>
        public RacsSubsystemWrapper FindRACSonList(int commchanID)
        {
            return _racsSubsystems.Find(delegate(RacsSubsystemWrapper sub)
            {
                return (sub.CommChannelId == commchanID);
            }
            );
        }

        public List<RacsSubsystemWrapper> Subsystems
        {
            get { return _racsSubsystems; }
        }

        /// <summary>
        /// Collects newly detected controllers from every active, reachable subsystem into one
        /// list. Each controller is stamped with its subsystem's channel id, so callers can tell
        /// where it came from. An unreachable subsystem raises OnSubsystemChanged and then
        /// OnOpenChannelError with a count of 0. An inactive one raises OnSubsystemChanged only.
        /// Returns an empty list when nothing is found.
        /// </summary>
        public List<RACSController> DetectAllControlPoints()
        {
            List<RACSController> newControllers = new List<RACSController>();            
            foreach (RacsSubsystemWrapper rACS in _racsSubsystems)
            {
                if (rACS.IsActive == true)
                {
                    bool bChannelOpen=true;
                    bChannelOpen = PingTestChannel(rACS);
                    if (bChannelOpen)
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_FindControllers);
                        List<RACSController> newRacsCons = rACS.DetectControllers();
                        // A null result from the wrapper is treated as no controllers.
                        if (newRacsCons != null)
                        {
                            foreach (RACSController newCon in newRacsCons)
                            {
                                newCon.Subsystem = rACS.CommChannelId;
                                newControllers.Add(newCon);
                            }
                        }
                    }
                    else
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_FindControllers);
                        FireOnOpenChannelError(0, GetCommunicationChannelName(rACS.RacsSubsystem));
                    }
                }                                
                else
                {
                    FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_FindControllers);
                }
            }
            return newControllers;
        }       
      
        /// <summary>
        /// Sends configuration through each active wrapper whose channel reopens. An unreachable
        /// wrapper raises only OnOpenChannelError, with its controller count (0 when Controllers is
        /// null), and no OnSubsystemChanged.
        /// </summary>
        public void SendConfigurationToAllControlPoints(OleDbConnection con)
        {
            foreach (RacsSubsystemWrapper rACS in _racsSubsystems)
            {
                if (rACS.IsActive == true)
                {
                    bool bChannelOpen;
                    bChannelOpen = PingTestChannel(rACS);
                    if (bChannelOpen )
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_SendConfig);
                        rACS.SendConfigurationToAllControllers(con);
                    }
                    else
                    {
                        int howmanycontrollers = 0;
                        if (rACS.RacsSubsystem.Controllers != null)
                        {
                            howmanycontrollers = rACS.RacsSubsystem.Controllers.Count;		
                        }
                        FireOnOpenChannelError(howmanycontrollers, GetCommunicationChannelName(rACS.RacsSubsystem));    
                    }
                }
                else
                {
                    FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_SendConfig);
                }
            }
        }        

        /// <summary>
        /// Pushes the uid and card values to every active, reachable subsystem. Unreachable
        /// subsystems are reported one by one, as in SendConfigurationToAllControlPoints, and the
        /// loop continues.
        /// </summary>
        public void QuickUserUpdateInAllControlPoints(int uid, long card)
        {
            foreach (RacsSubsystemWrapper rACS in _racsSubsystems)
            {
                if (rACS.IsActive)
                {
                    bool bChannelOpen;
                    bChannelOpen = PingTestChannel(rACS);
                    if (bChannelOpen )
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_QuickUserUpdate);
                        RACS4Subsystem sub = rACS.RacsSubsystem;
                        rACS.QuickUserUpdateInAllControllers(uid, card);
                    }
                    else
                    {
                        int howmanycontrollers = 0;
                        if (rACS.RacsSubsystem.Controllers != null)
                        {
                            howmanycontrollers = rACS.RacsSubsystem.Controllers.Count;
                        }
                        FireOnOpenChannelError(howmanycontrollers, GetCommunicationChannelName(rACS.RacsSubsystem));      
                    }
                }
                else
                {
                    FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_QuickUserUpdate);
                }
            }
        }

        /// <summary>
        /// Starts online monitoring in every active, reachable subsystem, with the same
        /// notifications as the other bulk operations.
        /// </summary>
        public void DoOnlineMonitoringInAllControlPoints()
        {
            foreach (RacsSubsystemWrapper rACS in _racsSubsystems)
            {
                if (rACS.IsActive)
                {
                    bool bChannelOpen;
                    bChannelOpen = PingTestChannel(rACS);
                    if (bChannelOpen )
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_MonitoringOnline);
                        RACS4Subsystem sub = rACS.RacsSubsystem;
                        // The delegate passed is the value OnEventOccurredOnTerminal holds at this
                        // moment. Delegates are immutable, so handlers added later are not
                        // included, and null is passed when there are no subscribers.
                        rACS.SetMonitoringOnlineForAllControllers(OnEventOccurredOnTerminal);
                    }
                    else
                    {
                        int howmanycontrollers = 0;
                        if (rACS.RacsSubsystem.Controllers != null)
                        {
                            howmanycontrollers = rACS.RacsSubsystem.Controllers.Count;
                        }
                        FireOnOpenChannelError(howmanycontrollers, GetCommunicationChannelName(rACS.RacsSubsystem));

                    }
                }
                else
                {
                    FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_MonitoringOnline);
                }
            }            
        }

        /// <summary>
        /// Follows the same walk as DoOnlineMonitoringInAllControlPoints and reuses the
        /// RACS4_MonitoringOnline operation type. The whole loop sits in one try, so an exception
        /// from any subsystem ends the walk for the remaining subsystems and is swallowed.
        /// </summary>
        public void StopOnlineMonitoringOnAllControlPoints()
        {
            try
            {                  
                 foreach (RacsSubsystemWrapper rACS in _racsSubsystems)
                 {
                    if (rACS.IsActive)
                    {
                        bool bChannelOpen;
                        bChannelOpen = PingTestChannel(rACS);
                        if (bChannelOpen )
                        {
                            FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_MonitoringOnline);
                            RACS4Subsystem sub = rACS.RacsSubsystem;
                            rACS.StopMonitoringOnlineForAllControllers();
                        }
                        else
                        {
                            int howmanycontrollers = 0;
                            if (rACS.RacsSubsystem.Controllers != null)
                            {
                                howmanycontrollers = rACS.RacsSubsystem.Controllers.Count;
                            }
                            FireOnOpenChannelError(howmanycontrollers, GetCommunicationChannelName(rACS.RacsSubsystem));
                        }
                    }
                    else
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_MonitoringOnline);
                    }
                }               
            }
            catch
            {
            } 
        }

        /// <summary>
        /// Sends configuration to the controller at address in the subsystem with that id. An
        /// unknown id does nothing, and the IsActive flag is not checked here. Both connections are
        /// passed through to the wrapper.
        /// </summary>
        public void SendConfigurationToOneController(OleDbConnection con, int subsystemId, int address, OleDbConnection dbcon)
        {
            RacsSubsystemWrapper rACS = FindRACSonList(subsystemId);

            if (rACS != null)
            {
                bool bChannelOpen = true;
                bChannelOpen = PingTestChannel(rACS);
                if (bChannelOpen)
                {
                    rACS.SendConfigurationToOneController(con, subsystemId, address, dbcon);
                }
                else
                {
                    int howmanycontrollers = 0;
                    if (rACS.RacsSubsystem.Controllers != null)
                    {
                        howmanycontrollers = rACS.RacsSubsystem.Controllers.Count;
                    }
                    FireOnOpenChannelError(howmanycontrollers, GetCommunicationChannelName(rACS.RacsSubsystem));     
                }
            }
        }
      

        /// <summary>
        /// Gathers events from every active subsystem into one list. Unlike the other bulk
        /// operations, an unreachable channel raises no event: that subsystem simply adds nothing.
        /// </summary>
        public List<RACSEvent> DownloadEventsFromAllSubsystems(OleDbConnection dbcon)
        {
            List<RACSEvent> ev = new List<RACSEvent>();
            List<RACSEvent> evAll = new List<RACSEvent>();
            foreach (RacsSubsystemWrapper rACS in _racsSubsystems)
            {
                if (rACS.IsActive)
                {
                    // Reset for each subsystem so that a failed ping cannot add the previous
                    // subsystem's events a second time.
                    ev = null;
                    bool bChannelOpen = true;
                    bChannelOpen = PingTestChannel(rACS);
                    if (bChannelOpen)
                    {
                        FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_DownloadEvents);
                        ev = rACS.DownloadEventsFromSubsystem(dbcon);
                    }
                    if (ev !=null)
                        evAll.AddRange(ev);
                }
                else
                {
                    FireOnSubsystemChanged(rACS.RacsSubsystem, RACSSubsystemOperType.RACS4_DownloadEvents);
                }
            }
            return evAll;
        }

        /// <summary>
        /// The subsystem comes from the part of taid before the slash, while the address comes from
        /// addr. An unknown subsystem does nothing. Right after the controller is added, it is
        /// found by address and given the name.
        /// </summary>
        public void AddController(int ctrPointId, RACSControllerType tp, string taid, int addr, string name )
        {
             int sub = GetSubsystemFromTAID(taid);
             RacsSubsystemWrapper rw = FindRACSonList(sub);
             if (rw != null)
             {
                 rw.RacsSubsystem.AddController(addr, tp); 
                 rw.RacsSubsystem.FindControllerOnList(addr).Name = name; 
             }
        }

        /// <summary>
        /// Both values come from taid. For example, "3/17" deletes address 17 in subsystem 3.
        /// </summary>
        public void DeleteController(string taid )
        {
            int sub = GetSubsystemFromTAID(taid);
            int addr = GetAddrFromTAID(taid);        
            RacsSubsystemWrapper rw = FindRACSonList(sub);
            if (rw != null)
            {
                rw.RacsSubsystem.DeleteController(addr);
            }
        }

        /// <summary>
        /// Only removes the wrapper from the list. Its channel is not closed here.
        /// </summary>
        public void DeleteSubsystem(int subsystemId)
        {
            RacsSubsystemWrapper rw = FindRACSonList(subsystemId);
            if (rw != null)
            {
                _racsSubsystems.Remove(rw);
            }
        }

        /// <summary>
        /// Parses the subsystem id from the text before the first slash, so "12/5" gives 12. taid
        /// must contain a slash, because the Substring call sits outside the try. Text that is not
        /// a number or exceeds Int16, such as "40000/1", returns 0.
        /// </summary>
        public static int GetSubsystemFromTAID(string taid)
        {
            string idsubs = taid.Substring(0, taid.IndexOf("/"));
            try
            {
                return Convert.ToInt16(idsubs);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses the address from the text after the first slash, so "12/5" gives 5. A missing
        /// second part, text that is not a number, or a value beyond Int16 returns 0. Anything
        /// after a second slash is ignored.
        /// </summary>
        public static int GetAddrFromTAID(string taid)
        {            
            string[] vals = taid.Split('/');
            try
            {
                return Convert.ToInt16(vals[1]);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Picks a name getter for the channel type from the factory. Types with no getter yield an
        /// empty string.
        /// </summary>
        public static string GetCommunicationChannelName(RACS4Subsystem subsystem)
        {
            CommunicationChannelsHandling.CommunicationChannelsNames.CommChannelsNameGetterFactory factory = new CommunicationChannelsHandling.CommunicationChannelsNames.CommChannelsNameGetterFactory();
            CommunicationChannelsHandling.CommunicationChannelsNames.ICommChannelNameGetter getter = factory.CreateNameGetter(subsystem.Channel.ChannelType);
            return getter == null ? string.Empty : getter.GetCommunicationChannelNameWithDescription(subsystem.Channel);
        }

        /// <summary>
        /// Opens dbcon with DBConnectionString when it is not already open, so DBConnectionString
        /// must be set before passing a closed connection. An unknown subsystem id leaves cfgr
        /// unchanged.
        /// </summary>
        public void ReadControllerConfiguration(int subsystId, int addr, ref RacsConfigRecord cfgr, OleDbConnection dbcon)
        {
            if (dbcon.State != System.Data.ConnectionState.Open)
            {
                dbcon.ConnectionString = DBConnectionString;
                dbcon.Open();
            }
            RacsSubsystemWrapper rACS = FindRACSonList(subsystId);
            if (rACS != null)
            {
                 rACS.ReadControllerConfiguration(subsystId, addr, ref cfgr, dbcon); 
            }
        }
        /// <summary>
        /// Plain and encrypted TCP/IP both count as TCP, so both use the address and port path in
        /// PingTestChannel.
        /// </summary>
        public bool IsTCP(RACSChannel rACSChannel)
        {
            return (rACSChannel.ChannelType == RACSChannelType.RACS_CHANNEL_TYPE_TCPIP) ||
                    (rACSChannel.ChannelType == RACSChannelType.RACS_CHANNEL_TYPE_ENCRYPTED_TCPIP);
        }
        public bool IsUdp(RACSChannel rACSChannel)
        {
            return (rACSChannel.ChannelType == RACSChannelType.RACS_CHANNEL_TYPE_UDIP);
        }

        /// <summary>
        /// Detaches every handler from each of the six public events by walking a snapshot of its
        /// invocation list, which leaves every event with no subscribers. Each removal assigns a
        /// new delegate to the event field, and the snapshot array is not affected by that.
        /// </summary>
        public void UnsubscribeAllEventsHandlers()
        {
            Delegate[] delegateList = null;
            if (OnSubsystemChanged != null)
            {
                delegateList = OnSubsystemChanged.GetInvocationList();
                foreach (Delegate d in delegateList)
                    OnSubsystemChanged -= d as SubsystemChangedEvent;
            }
            if (OnControllerChanged != null)
            {
                delegateList = OnControllerChanged.GetInvocationList();
                foreach (Delegate d in delegateList)
                    OnControllerChanged -= d as ControllerChangedEvent;
            }

            if (OnEventsInFileReady != null)
            {
                delegateList = OnEventsInFileReady.GetInvocationList();
                foreach (Delegate d in delegateList)
                    OnEventsInFileReady -= d as EventsDownloadedInFileReady;
            }

            if (OnEventsDownloadInChannelProgress != null)
            {
                delegateList = OnEventsDownloadInChannelProgress.GetInvocationList();
                foreach (Delegate d in delegateList)
                    OnEventsDownloadInChannelProgress -= d as EventsDownloadInChannelProgress;             
            }
            if (OnOpenChannelError != null)
            {
                delegateList = OnOpenChannelError.GetInvocationList();
                foreach (Delegate d in delegateList)
                    OnOpenChannelError -= d as CommchannelOpenError;
            }
            if (OnEventOccurredOnTerminal != null)
            {
                delegateList = OnEventOccurredOnTerminal.GetInvocationList();
                foreach (Delegate d in delegateList)
                    OnEventOccurredOnTerminal -= d as EventOccuredOnTerminal;
            }

        }

        /// <summary>
        /// Handlers are dropped before the lists are cleared. Afterwards
        /// FillRACSSubsystemsFromCurrentDB must run again before any bulk operation finds a
        /// subsystem, and listeners must subscribe again.
        /// </summary>
        public void ClearAll()
        {
            UnsubscribeAllEventsHandlers();
            _listEvents.Clear();
            _racsSubsystems.Clear();
        }

        /// <summary>
        /// Rewrites one wrapper's channel settings in memory. utType 1 sets serial with COM port
        /// serNo; 2 sets TCP/IP with serNo, ipAddr and ipPort; 3 sets EGTP. Any other value, or an
        /// unknown id, changes nothing. The next PingTestChannel rebuilds the channel from these
        /// values.
        /// </summary>
        public void UpdateSubsystem(int subsystId, int utType, int serNo,string ipAddr, int ipPort)
        {
            RacsSubsystemWrapper rw = this.FindRACSonList(subsystId);
            if (rw != null )
            {
                if (utType == 1)
                {
                    rw.RacsSubsystem.Channel.ChannelType = RACSChannelType.RACS_CHANNEL_TYPE_SERIAL;
                    rw.RacsSubsystem.Channel.ComPort = serNo;
                }
                else if (utType == 2)
                {
                    rw.RacsSubsystem.Channel.ChannelType = RACSChannelType.RACS_CHANNEL_TYPE_TCPIP;
                    rw.RacsSubsystem.Channel.ComPort = serNo;
                    rw.RacsSubsystem.Channel.IPAddr = ipAddr;
                    rw.RacsSubsystem.Channel.IPPort = ipPort;
                }
                else if (utType == 3)
                {
                    rw.RacsSubsystem.Channel.ChannelType = RACSChannelType.RACS_CHANNEL_TYPE_EGTP;
                }
            }
        }


        public List<RACSEvent> MonitoredEvents
        {
            get
            {
                return _listEvents;
            }
            set
            {
                _listEvents = value;
            }
        }

        public List<RACSControllerCommStatus> ControllerStatuses
        {
            get
            {
                return _listCtrlStatuses;
            }
            set
            {
                _listCtrlStatuses = value;
            }
        }


        public List<RacsSubsystemWrapper> RACSSubsystems
        {
            get { return _racsSubsystems; }
        }

        /// <summary>
        /// ReadControllerConfiguration uses this to open a connection that is not open.
        /// </summary>
        public string DBConnectionString { get; set; }
    }
}
