/*
 * Wraps one controller subsystem as a designer-friendly Component that holds a RACSChannel, a list
 * of RACSController objects keyed by address, and an active address chosen with
 * SetActiveController. Each operation goes to EGTPProxy when the channel type is RACS_RTAT and to
 * PR602LCDProxy otherwise. Long native calls run through delegate BeginInvoke and are polled on
 * the caller's thread, which fires elapsed-time events, so the public methods block until they
 * finish. The usual order is CreateChannel, OpenChannel, FindAllControllers or AddController,
 * SetActiveController, then configuration or download calls. The shared _configCreated flag,
 * _configRecord and _ActiveController steer later calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Text;
using System.Security.Cryptography;
using System.IO.Ports;

namespace RACSControllersSDK
{
    /// <summary>
    /// RACS4 subsystem interface description one instance represent one subsystem
    /// contains all controller on subsystem devices
    /// except backup controllers
    /// channel to communicate with controllers
    /// communication options for one or more controllers
    /// configuration of active controller
    /// functions to config controllers
    /// functions to download events from controllers
    /// functions to read card from RUD2, or USB controllers
    /// </summary>
    public class RACS4Subsystem : Component
    {
        #region GLOBAL_VARIABLES

        /// <summary>
        /// Container passed to the channel's constructor in InitializeComponent; Dispose(true)
        /// disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Settings and status read by every operation; its ChannelType chooses between the
        /// EGTPProxy (RACS_RTAT) and PR602LCDProxy paths, and CommunicationChannel can replace the
        /// whole object.
        /// </summary>
        private RACSChannel _channel;                               // communication channel
        /// <summary>
        /// Numeric address of the active controller, matched against RACSController.Address and
        /// passed to native calls and event payloads; -1 means none chosen, and
        /// ReadCardFromActiveController advances it from there.
        /// </summary>
        private int _activeController = -1;                       // active controller on communication channel
        /// <summary>
        /// The PR602LCDProxy search loop in FindAllControllers reads this once per probed address;
        /// setting it true through CancelSearch, from a progress handler or another thread, stops
        /// the search.
        /// </summary>
        private bool _cancelSearch = false;                       // background task cancelation request variable
        /// <summary>
        /// Stays null after the parameterless constructor until FindControllerOnList or
        /// FindAllControllers creates it; AddController and DeleteController re-sort it after each
        /// change.
        /// </summary>
        private List<RACSController> _controllers;               // all finded controllers

        /// <summary>
        /// Set true when PrepareConfigRecord or Prev1GetConfigurationFromActiveController finishes,
        /// or through ConfigCreated; QuickUserUpdate, UpdateConfigRecord and
        /// GetEventsFromActiveController branch on it.
        /// </summary>
        private bool _configCreated = false;                       // configuration create flag
        /// <summary>
        /// Last value stored by UpdateConfigurationSendingProgress; both send branches reset it to
        /// 0 before starting.
        /// </summary>
        private int _configSendProgress = 150;                     // configuration sending progress

        /// <summary>
        /// Static, so one delegate is shared by all instances; each
        /// SendConfigurationToActiveController call replaces it and holds it with a GCHandle while
        /// native code may call it back.
        /// </summary>
        private static fProgressClb configurationSendingProgressHandler; // one instance for all subcomponent handle on config sending progress event

        /// <summary>
        /// IAsyncResult of the background call currently running; each blocking wrapper overwrites
        /// it and polls IsCompleted.
        /// </summary>
        private IAsyncResult _busyReslt = null;                     // busy otatus for asyncronized function calls
        /// <summary>
        /// Receives the worker's managed thread id through the out parameter of every BeginInvoke
        /// and EndInvoke pair, so it holds the value from the most recent call.
        /// </summary>
        private int _threadId = 0;                                  // threadID for asny function calls
        /// <summary>
        /// Used in controller names built by FindAllControllers, in EGTPProxy calls and as the
        /// SubsystemID of parsed events; 0 unless set.
        /// </summary>
        private int _subsystemId = 0;                               // the subsystem ID

        /// <summary>
        /// Object for _activeController; most configuration methods look it up again because the
        /// list can change, and it is null when no listed controller has that address.
        /// </summary>
        private RACSController _ActiveController;                 // the active controller
        /// <summary>
        /// Working configuration, taken from the active controller, from PrepareConfigRecord or
        /// from ConfigRecord; SendConfig reads it on RTAT channels and UpdateConfigRecord falls
        /// back to it.
        /// </summary>
        private RacsConfigRecord _configRecord;               // and configuration

        /// <summary>
        /// Start time used to compute the elapsed time in creation progress events.
        /// </summary>
        private DateTime _startCreation;                            // start time of configuration creation
        /// <summary>
        /// The delegates are kept in fields so EndInvoke runs on the same delegate instance that
        /// BeginInvoke started.
        /// </summary>
        private CreateConfigAsync _createConfigCaller;              // async caller of configuration creation
        private SendConfigAsync _sendConfigCaller;                  // async caller of configuration sending
        private UpdateConfigAsync _updateConfigCaller;              // async caller of configuration update

        #endregion
        #region EVENTS

        public event FindControllerProgressEvent OnControllerFindingProgress;
        public event ControllerFoundEvent OnControllerFound;
        public event SearchingControllersCancelled OnCancelSearch;
        /// <summary>
        /// Raised from UpdateConfigurationSendingProgress, the callback handed to native sending
        /// code, so handlers can run on a thread other than the caller's; values above 100 are not
        /// forwarded.
        /// </summary>
        public event ConfigurationSendProgressEvent OnConfigsendProgress;
        public event PR602OperationStarted OnConfigurationCreationBegan;
        /// <summary>
        /// Creation and sending progress events pass the elapsed time, -1 as percent and -1 for
        /// both step arguments.
        /// </summary>
        public event AttTerminalElapsedTime OnConfigurationCreationInProgress;
        public event PR602OperationFinished OnConfigurationcreationFinished;
        public event PR602OperationStarted OnConfigurationSendingBegan;
        public event AttTerminalElapsedTime OnConfigurationSendInProgress;
        public event PR602OperationFinished OnConfigurationSendingFinished;
        public event PR602OperationStarted OnDownloadEventsStarted;
        public event AttTerminalElapsedTime OnDownloadEventsInProgress;
        public event PR602OperationFinished OnDownloadEventsFinished;
        /// <summary>
        /// Raised by OpenChannel when the status after Open is not RACS4_ChannelOpened; opening
        /// throws nothing of its own here.
        /// </summary>
        public event PR602OpenChannelError OnOpenChannelError;
        public event EventOccuredOnTerminal OnEventOccuringOnTerminal;

        #endregion
        #region GLOBAL_FUNCTION
        /// <summary>
        /// This constructor leaves _controllers null; FindControllerOnList creates it lazily, and
        /// AddController calls that lookup before adding.
        /// </summary>
        public RACS4Subsystem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Registers with the designer container and, unlike the parameterless constructor, creates
        /// the controller list at once.
        /// </summary>
        public RACS4Subsystem(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            _controllers = new List<RACSController>();
        }

        /// <summary>
        /// Disposes the container only when disposing is true, then lets the base Component release
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a channel in the RACS4_ChannelDefined state with placeholder settings (COM port
        /// 0, IP port -1); a CreateChannel overload must replace them before OpenChannel can
        /// succeed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _channel = new RACSChannel(components);
            _channel.ChannelType = RACSChannelType.RACS4_UT2USB;
            _channel.ComPort = 0;
            _channel.IPAddr = "255.255.255.255";
            _channel.IPPort = -1;
            _channel.Status = RACSChannelStatus.RACS4_ChannelDefined;
        }

        /// <summary>
        /// Detaches every subscriber from each of the fifteen events by walking each invocation
        /// list, because field-like events cannot be cleared from outside this class.
        /// </summary>
        public void UnsubscribeAllEventHandlers()
        {

            // Reused for each event; GetInvocationList returns a copy, so removing handlers while
            // iterating it is allowed.
            Delegate[] ds = null;

            if (OnControllerFindingProgress != null)
            {
                // The as cast yields the delegate type of the event, and each removal takes off
                // one occurrence, so a handler added twice is removed on two passes.
                ds = OnControllerFindingProgress.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnControllerFindingProgress -= d as FindControllerProgressEvent;
                }    
            }

            if (OnControllerFound != null)
            {
                ds = OnControllerFound.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnControllerFound -= d as ControllerFoundEvent;
                }
            }

            if (OnCancelSearch != null)
            {
                ds = OnCancelSearch.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnCancelSearch -= d as SearchingControllersCancelled;
                }
            }

            if (OnConfigsendProgress != null)
            {
                ds = OnConfigsendProgress.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigsendProgress -= d as ConfigurationSendProgressEvent;
                }
            }

            if (OnConfigurationCreationBegan != null)
            {
                ds = OnConfigurationCreationBegan.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigurationCreationBegan -= d as PR602OperationStarted;
                }
            }

            if (OnConfigurationCreationInProgress != null)
            {
                ds = OnConfigurationCreationInProgress.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigurationCreationInProgress -= d as AttTerminalElapsedTime;
                }
            }

            if (OnConfigurationcreationFinished != null)
            {
                ds = OnConfigurationcreationFinished.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigurationcreationFinished -= d as PR602OperationFinished;
                }
            }

            if (OnConfigurationSendingBegan != null)
            {
                ds = OnConfigurationSendingBegan.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigurationSendingBegan -= d as PR602OperationStarted;
                }
            }

            if (OnConfigurationSendInProgress != null)
            {
                ds = OnConfigurationSendInProgress.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigurationSendInProgress -= d as AttTerminalElapsedTime;
                }
            }

            if (OnConfigurationSendingFinished != null)
            {
                ds = OnConfigurationSendingFinished.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnConfigurationSendingFinished -= d as PR602OperationFinished;
                }
            }

            if (OnDownloadEventsStarted != null)
            {
                ds = OnDownloadEventsStarted.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnDownloadEventsStarted -= d as PR602OperationStarted;
                }
            }

            if (OnDownloadEventsInProgress != null)
            {
                ds = OnDownloadEventsInProgress.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnDownloadEventsInProgress -= d as AttTerminalElapsedTime;
                }
            }

            if (OnDownloadEventsFinished != null)
            {
                ds = OnDownloadEventsFinished.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnDownloadEventsFinished -= d as PR602OperationFinished;
                }
            }

            if (OnOpenChannelError != null)
            {
                ds = OnOpenChannelError.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnOpenChannelError -= d as PR602OpenChannelError;
                }
            }

            if (OnEventOccuringOnTerminal != null)
            {
                ds = OnEventOccuringOnTerminal.GetInvocationList();
                foreach (Delegate d in ds)
                {
                    OnEventOccuringOnTerminal -= d as EventOccuredOnTerminal;
                }
            }
        }

        /// <summary>
        /// Default 0; it is not sent to any device by itself but is passed along in EGTPProxy
        /// calls, controller names and parsed events.
        /// </summary>
        public int SubsystemID { get { return _subsystemId; } set { _subsystemId = value; } }
        #endregion
        #region Asyncronized_Function_Calls //some function call is not a wait for return event, so don't freeze up

        /// <summary>
        /// async function - create configuration on datapack
        /// </summary>
        /// <param name="str"></param>
        /// <param name="threadID"></param>
        /// <returns></returns>
        private int CreateConfig(StringBuilder str, out int threadID)
        {
            // Runs on a thread-pool thread through CreateConfigAsync.BeginInvoke from
            // PrepareConfigRecord; it first pushes the host clock to the reader, then builds the
            // native configuration from the text.
            SetRTC(DateTime.Now);
            // The native status is returned unchanged; PrepareConfigRecord passes it on in
            // OnConfigurationcreationFinished.
            int res = PR602LCDProxy.pr602CreateConfig(str);
            threadID = Thread.CurrentThread.ManagedThreadId;
            return res;
        }
        /// <summary>
        /// async function - update configuration on datapack
        /// </summary>
        /// <param name="str"></param>
        /// <param name="threadID"></param>
        /// <returns></returns>
        private int UpdateConfig(StringBuilder str, out int threadID)
        {
            // Same pattern as CreateConfig but amends the existing native configuration;
            // Prev1GetConfigurationFromActiveController starts it asynchronously.
            SetRTC(DateTime.Now);
            int res = PR602LCDProxy.pr602UpdateConfigDefinition(str);
            threadID = Thread.CurrentThread.ManagedThreadId;
            return res;
        }
        /// <summary>
        /// async function - open channel error
        /// </summary>
        /// <param name="dt"></param>
        private void FireOnOpenChannelError(DateTime dt)
        {
            // Called synchronously by OpenChannel, on the caller's thread.
            if (OnOpenChannelError != null)
                OnOpenChannelError(dt);
        }


        /// <summary>
        /// async function - send configuration to datapack
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="sendProgressCallback"></param>
        /// <param name="threadID"></param>
        /// <returns></returns>
        private int SendConfig(int controller, fProgressClb sendProgressCallback, out int threadID)
        {
            // Runs on the worker started by SendConfigurationToActiveController; SetRTC always
            // goes through PR602LCDProxy, on RTAT channels too.
            SetRTC(DateTime.Now);
            int res = 0;
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                // RTAT path sends the full text of _configRecord over IP to the active
                // controller's address and port, so _ActiveController and _configRecord must both
                // be set; the caller runs GetConfigurationFromActiveController first for this.
                res = EGTPProxy.RTATUpdateConfigDefinition(new StringBuilder(_configRecord.ConfString()), _ActiveController.IPAddress, _ActiveController.IpPort, _ActiveController.Address, sendProgressCallback);
            }
            else
            {
                // Other channels send the configuration already held by the native layer, so it
                // must have been built earlier by CreateConfig or UpdateConfig; only the address
                // is passed.
                res = PR602LCDProxy.pr602SendConfig(controller, sendProgressCallback);
            }

            threadID = Thread.CurrentThread.ManagedThreadId;
            return res;
        }

        /// <summary>
        /// async function - quick user download
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="uid"></param>
        /// <param name="card"></param>
        /// <param name="threadID"></param>
        /// <returns></returns>
        private int DoQuickUserUpdate(int controller, int uid, long card, out int threadID)
        {
            // Builds a single User line with the card as upper-case hex padded to ten digits: uid
            // 5 and card 255 give User5=00000000FF.
            string conf = string.Empty;

            SetRTC(DateTime.Now);
            conf = string.Format("User{0}={1}", uid, card.ToString("X").PadLeft(10, '0'));
            int res = PR602LCDProxy.pr602UpdateUser(controller, new StringBuilder(conf));
            threadID = Thread.CurrentThread.ManagedThreadId;
            return res;
        }

        /// <summary>
        /// async function - download RCP, UAC, and other events from datapack
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="filename"></param>
        /// <param name="numOfDownloadedEvts"></param>
        /// <param name="threadID"></param>
        /// <returns></returns>
        private int DownloadEvents(int controller, StringBuilder filename, out int numOfDownloadedEvts, out int threadID)
        {
            // The native call writes the events to the given file and reports how many it took;
            // the caller parses that file afterwards.
            int res = PR602LCDProxy.pr602ReceiveRCPEvents(controller, filename, out numOfDownloadedEvts);
            threadID = Thread.CurrentThread.ManagedThreadId;
            return res;
        }

        /// <summary>
        /// async function - download RCP, UAC, and other events from RTAT
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <param name="subsystId"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="progressCallback"></param>
        /// <param name="threadId"></param>
        /// <returns></returns>
        private List<RACSEvent> DownloadEventsFromIp(int ctrlId, int subsystId, string ip, int port, AttTerminalElapsedTime progressCallback, out int threadId)
        {
            // RTAT download returns the events as a list instead of a file and reports progress
            // through the given callback.
            List<RACSEvent> lst = EGTPProxy.RTATGetEventsFromTerminal(ctrlId, subsystId, ip, port, progressCallback);
            threadId = Thread.CurrentThread.ManagedThreadId;
            return lst;
        }

        /// <summary>
        /// The call uses _ActiveController.Address and _subsystemId, not the ctrlId and subsystId
        /// parameters, and asks EGTPProxy to generate hmany test events.
        /// </summary>
        private int FillUpTestEvents(int ctrlId, int subsystId, int hmany, AttTerminalElapsedTime progressCallback, bool now, out int threadId)
        {
            int retVal = EGTPProxy.FillUpTestEventsList(_ActiveController.Address, _subsystemId, hmany, progressCallback, now);
            threadId = Thread.CurrentThread.ManagedThreadId;
            return retVal;
        }

        /// <summary>
        /// async function - read card from RUD2
        /// </summary>
        /// <param name="type"></param>
        /// <param name="RUDSerial"></param>
        /// <param name="tout"></param>
        /// <param name="sleepTime"></param>
        /// <param name="threadId"></param>
        /// <returns></returns>
        private string ReadCardFromRud2(int type, StringBuilder RUDSerial, int tout, int sleepTime, out int threadId)
        {
            // FFFFFFFFFF is the no-card value; it is also what any type other than 0 and 1
            // returns.
            StringBuilder cardid = new StringBuilder("FFFFFFFFFF");
            if (type == 0)
            {
                // The reader LED goes off and on three times, sleepTime each, and with the extra
                // sleep and the first sleep in the loop eight sleepTime periods pass before the
                // first read: sleepTime 100 means 0.8 s.
                for (int i = 0; i < 3; i++)
                {
                    Rud2Proxy.rudSetRUD2LED(RUDSerial, false);
                    Thread.Sleep(sleepTime);
                    Rud2Proxy.rudSetRUD2LED(RUDSerial, true);
                    Thread.Sleep(sleepTime);
                }
                Thread.Sleep(sleepTime);

                DateTime start = DateTime.Now;
                TimeSpan tos = DateTime.Now - start;
                // Polls until the reader returns something other than the no-card value or tout
                // seconds pass (Rud2ReadCard passes 15); an empty read is turned back into the
                // no-card value so the loop keeps waiting.
                while (cardid.ToString() == "FFFFFFFFFF" && tos.TotalSeconds < tout)
                {
                    Thread.Sleep(sleepTime);
                    Rud2Proxy.rudReadRUD2Proxy(RUDSerial, 1, cardid);
                    if (cardid.ToString() == "")
                    {
                        cardid = new StringBuilder("FFFFFFFFFF");
                    }
                    tos = DateTime.Now - start;
                }
                threadId = Thread.CurrentThread.ManagedThreadId;
                return cardid.ToString();
            }
            else if (type == 1)
            {
                cardid = new StringBuilder("FFFFFFFFFF");
                // Type 1 makes a single RUD2Reader read after one sleep, with no retry; if connect
                // fails the result is an empty string, not the no-card value.
                RUD2Reader rd2 = new RUD2Reader();
                string res = string.Empty;
                if (rd2.connect(RUDSerial.ToString()))
                {
                    Thread.Sleep(sleepTime);
                    res = rd2.readProxy();
                }
                threadId = Thread.CurrentThread.ManagedThreadId;
                return res;
            }
            else
            {
                threadId = Thread.CurrentThread.ManagedThreadId;
                return cardid.ToString();
            }
        }
        #endregion
        #region Event_Firing_Functions

        /// <summary>
        /// Handed to native code as the fProgressClb callback; on RTAT channels the callback
        /// argument is used as the progress, on other channels the value comes from
        /// pr602GetProgress instead.
        /// </summary>
        private void UpdateConfigurationSendingProgress(int progress)
        {
            int prg = 0;

            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                prg = progress;
            }
            else
            {
                prg = PR602LCDProxy.pr602GetProgress();
            }

            // Stored before firing, whatever its range; only the event filters out values above
            // 100.
            _configSendProgress = prg;
            {
                FireOnSendConfigProgress(prg);
            }
        }

        /// <summary>
        /// searchProgress is the address just probed, 0 to 100, which also serves as a percentage
        /// because the search covers 101 addresses.
        /// </summary>
        private void FireOnControllerFindingEvent(int searchProgress)
        {
            if (OnControllerFindingProgress != null)
                OnControllerFindingProgress(searchProgress);
        }
        private void FireOnControllerFound(int controllerAddress, string controllerName)
        {
            if (OnControllerFound != null)
                OnControllerFound(controllerAddress, controllerName);
        }


        private void FireOnCancelSearch()
        {
            if (OnCancelSearch != null)
                OnCancelSearch();
        }
        private void FireOnSendConfigProgress(int progress)
        {
            // Values over 100 are not forwarded; negative values are.
            if (OnConfigsendProgress != null && progress <= 100)
            {
                OnConfigsendProgress(progress);
            }
        }
        private void FireOnConfigurationCreationBegan(DateTime dateTime, int activeCtr) 
        {
            if (OnConfigurationCreationBegan != null)
            {
                OnConfigurationCreationBegan(dateTime, activeCtr);
            }
        }
        private void FireOnConfigurationCreationInProgress(TimeSpan ts, int percent)
        {
            if (OnConfigurationCreationInProgress != null)
            {
                OnConfigurationCreationInProgress(ts, percent, -1, -1);
            }
        }
        private void FireOnConfigurationCreationFinished(DateTime t, int reslt, int reslt1, int expected)
        {
            if (OnConfigurationcreationFinished != null)
            {
                OnConfigurationcreationFinished(t, reslt, reslt1, expected);
            }
        }
        /// <summary>
        /// Sends the current _activeController as the controller argument.
        /// </summary>
        private void FireOnConfigurationSendingBegan(DateTime t)
        {
            if (OnConfigurationSendingBegan != null)
            {
                OnConfigurationSendingBegan(t, _activeController);
            }
        }
        private void FireOnConfigurationSendingInProgress(TimeSpan ts, int percent)
        {
            if (OnConfigurationSendInProgress != null)
            {
                OnConfigurationSendInProgress(ts, percent, -1, -1);
            }
        }
        private void FireOnConfigurationSendingFinished(DateTime t, int reslt, int reslt1, int expected)
        {
            if (OnConfigurationSendingFinished != null)
            {
                OnConfigurationSendingFinished(t, reslt, reslt1, expected);
            }
        }
        private void FireOnDownloadEventsStarted(DateTime t)
        {
            if (OnDownloadEventsStarted != null)
            {
                OnDownloadEventsStarted(t, _activeController);
            }
        }
        private void FireOnDownloadEventsInProgress(TimeSpan ts, int percent, int curstep, int hmanysteps)
        {
            if (OnDownloadEventsInProgress != null)
            {
                OnDownloadEventsInProgress(ts, percent, curstep, hmanysteps);
            }
        }
        /// <summary>
        /// hmany is the number of events obtained and expected the count the controller reported,
        /// so a handler can compare the two.
        /// </summary>
        private void FireOnDownloadEventsFinished(DateTime t, int reslt, int hmany, int expected)
        {
            if (OnDownloadEventsFinished != null)
            {
                OnDownloadEventsFinished(t, reslt, hmany, expected);
            }
        }
        private void FireOnEventOccurredOnTerminal(RACSEvent evt)
        {
            if (OnEventOccuringOnTerminal != null)
                OnEventOccuringOnTerminal(evt);
        }


        #endregion
        #region COMMUNICATION_CHANNEL

        /// <summary>
        /// Function to create channel 
        /// via UT2USB or RS232
        /// </summary>
        /// <param name="comPortNr"></param>
        /// <returns></returns>
        public int CreateChannel(int comPortNr)
        {
            // create channel calls the datapack lcd dll functions
            int retVal = PR602LCDProxy.pr602CreateChannel(1, comPortNr, new StringBuilder(""), 0);
            // Status 0 is success; the channel records the port and becomes RACS4_ChannelCreated
            // but is not opened, so OpenChannel must follow.
            if (retVal == 0)
            {
                // channel type is UT2USB or RS232
                _channel.ChannelType = RACSChannelType.RACS4_UT2USB;
                _channel.ComPort = comPortNr;
                _channel.IPAddr = string.Empty;
                _channel.IPPort = 0;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            else if (retVal == 6)// nem lehet megnyitni - valószínüleg nincset lezárva - lezárás próbálkozás
            {
                // On status 6 the native channel is destroyed and creation retried once; a second
                // failure or any exception comes out as RACS4CommunicationChannelCreationError, so
                // callers see either 0 or that exception.
                try
                {
                    // destroy opened channel 
                    PR602LCDProxy.pr602DestroyChannel();
                    //try to create new
                    retVal = PR602LCDProxy.pr602CreateChannel(1, comPortNr, new StringBuilder(""), 0);
                    if (retVal == 0)
                    {
                        _channel.ChannelType = RACSChannelType.RACS4_UT2USB;
                        _channel.ComPort = comPortNr;
                        _channel.IPAddr = string.Empty;
                        _channel.IPPort = 0;
                        _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                        return 0;
                    }
                    else throw new RACS4CommunicationChannelCreationError();
                }
                catch
                {
                    throw new RACS4CommunicationChannelCreationError();
                }
            }
            else throw new RACS4CommunicationChannelCreationError();
        }
        /// <summary>
        /// Create ethernet comm channel via UT4DR
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="ipPortNr"></param>
        /// <returns></returns>
        public int CreateChannel(string ipAddress, int ipPortNr)
        {
            // dbps - datapack protocol
            // negotiate - method
            // ut4dr1_1 - means ut4dr previous dll version
            // password - no need, standard
            string cont = String.Format("{0}:{1}:dbps:negotiate:ut4dr1_1", ipAddress.Trim(), ipPortNr);
            int retVal = PR602LCDProxy.pr602CreateChannel(2, 0, new StringBuilder(cont), 200);
            // 0 ok, not ok
            if (retVal == 0)
            {
                _channel.ChannelType = RACSChannelType.RACS4_UT4DR;
                _channel.IPAddr = ipAddress;
                _channel.IPPort = ipPortNr;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            else 
                throw new RACS4CommunicationChannelCreationError();
        }
        /// <summary>
        /// User defined type communication channel creation via UT4DR
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="ipPortNr"></param>
        /// <param name="udpcom"></param>
        /// <returns></returns>
        public int CreateChannel(string ipAddress, int ipPortNr, bool udpcom)
        {
            string cont = String.Format("{0}:{1}:dbps", ipAddress.Trim(), ipPortNr);
            int retVal = PR602LCDProxy.pr602CreateChannel(10, 0, new StringBuilder(cont), 0);
            // 0 ok, not ok
            if (retVal == 0)
            {
                _channel.ChannelType = RACSChannelType.RACS4_UT4UDP;
                _channel.IPAddr = ipAddress;
                _channel.IPPort = ipPortNr;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            else throw new RACS4CommunicationChannelCreationError();
        }
        /// <summary>
        /// Create Communication channel via UT4DR
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="ipPortNr"></param>
        /// <param name="passw"></param>
        /// <param name="negotiation"></param>
        /// <returns></returns>
        public int CreateChannel(string ipAddress, int ipPortNr, string passw, bool negotiation)
        {
            string specNeg = string.Empty;
            if (!negotiation)
            {
                specNeg = "no_negotiate";
            }
            string cont = String.Format("{0}:{1}:{2}:{3}", ipAddress, ipPortNr, passw, specNeg);
            int retVal = PR602LCDProxy.pr602CreateChannel(2, 0, new StringBuilder(cont), 100);
            // 0 ok, not ok
            if (retVal == 0)
            {
                _channel.ChannelType = RACSChannelType.RACS4_UT4DR;
                _channel.IPAddr = ipAddress;
                _channel.IPPort = ipPortNr;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            else throw new RACS4CommunicationChannelCreationError();
        }

        /// <summary>
        /// Open Channel, for all channel type
        /// hases internal error handling in async function, so error events are arising
        /// </summary>
        public void OpenChannel()
        {
            // Open updates Status itself; a failure is only reported through OnOpenChannelError,
            // so callers must subscribe or check ChannelStatus.
            _channel.Open();
            //Error handling
            if (!(_channel.Status == RACSChannelStatus.RACS4_ChannelOpened))
                FireOnOpenChannelError(DateTime.Now);
                
        }
        /// <summary>
        /// Close Channel, for all channel type
        /// </summary>
        public void CloseChannel()
        {
            _channel.Close();
        }

        /// <summary>
        /// Returns the same object as CommunicationChannel, read-only.
        /// </summary>
        public RACSChannel Channel
        {
            get
            {
                return _channel;
            }
        }

        #endregion
        #region CONFIGURATION

        public void GetConfigurationFromActiveController()
        {
            // Refreshes _ActiveController first; when no listed controller has the address, a new
            // RacsConfigRecord for that address is assigned instead.
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                // Assigns the controller's own record object, so later changes made through
                // _configRecord are changes to that record.
                _configRecord = _ActiveController.Configuration;
            }
            else
            {
                _configRecord = new RacsConfigRecord(_activeController);
            }
        }


        /// <summary>
        /// Pushes the active controller's full configuration text into the existing native
        /// configuration on a worker thread; nothing happens when the address is not listed.
        /// </summary>
        public void Prev1GetConfigurationFromActiveController()
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                string str = _ActiveController.Configuration.ConfString();
                string backupStr;
                if (_configCreated)
                {
                    backupStr = _ActiveController.Configuration.BasicConfString();

                }
                
                _startCreation = System.DateTime.Now;
                _configCreated = false;
                FireOnConfigurationCreationBegan(_startCreation, _activeController);

                _updateConfigCaller = new UpdateConfigAsync(UpdateConfig);

                // hívások asyncronizálása a table computing miatt kell.
                _busyReslt = _updateConfigCaller.BeginInvoke(new StringBuilder(str), out _threadId, null, null);
                // The caller stays blocked here, firing the creation in-progress event every 250
                // ms with percent -1 until the worker finishes.
                while (!_busyReslt.IsCompleted)
                {
                    TimeSpan ts = System.DateTime.Now - _startCreation;
                    FireOnConfigurationCreationInProgress(ts, -1);
                    Thread.Sleep(250);
                }
                // The flag turns true once the worker completes, before EndInvoke reads the
                // status, so it is set whatever that status is.
                _configCreated = true;
                // EndInvoke on the same delegate returns UpdateConfig's status and rethrows any
                // exception raised on the worker.
                int reslt = _updateConfigCaller.EndInvoke(out _threadId, _busyReslt);
                FireOnConfigurationCreationFinished(System.DateTime.Now, reslt, _activeController, -1);
            }
        }
        /// <summary>
        /// Replaces the record on the matching controller and stamps its ReaderId with the active
        /// address; nothing is stored for an unlisted address, and _configRecord stays as it was
        /// until GetConfigurationFromActiveController runs.
        /// </summary>
        public void SetConfigurationForActiveController(RacsConfigRecord cfg)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                _ActiveController.Configuration = cfg;
                if (cfg != null)
                {
                    cfg.ReaderId = _activeController;
                }
            }
        }
        /// <summary>
        /// Both branches run the same steps in order: set the clock, reload _configRecord from the
        /// active controller, hold the progress callback, fire began, run SendConfig on a worker
        /// while firing elapsed-time events every 250 ms, then free the handle and fire finished.
        /// </summary>
        public int SendConfigurationToActiveController()
        {
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                DateTime s = System.DateTime.Now;
                _configSendProgress = 0;
                // The RTAT branch sets the clock through EGTPProxy here; SendConfig then calls
                // SetRTC through PR602LCDProxy on the worker.
                int reslt = EGTPProxy.RTATSetRTCTime(s);
                GetConfigurationFromActiveController();

                configurationSendingProgressHandler = new fProgressClb(UpdateConfigurationSendingProgress);
                // A GCHandle keeps the static delegate from being collected while native code
                // holds the callback; it is freed only after EndInvoke returns.
                GCHandle handle = GCHandle.Alloc(configurationSendingProgressHandler);

                FireOnConfigurationSendingBegan(s);

                _sendConfigCaller = new SendConfigAsync(SendConfig);
                // The active address is captured when the call starts, while SendConfig reads
                // _ActiveController and _configRecord on the worker thread.
                _busyReslt = _sendConfigCaller.BeginInvoke(_activeController, configurationSendingProgressHandler, out _threadId, null, null);
                while (!_busyReslt.IsCompleted)
                {
                    TimeSpan ts = System.DateTime.Now - s;
                    FireOnConfigurationSendingInProgress(ts, -1);
                    Thread.Sleep(250);
                }
                int rslt = _sendConfigCaller.EndInvoke(out _threadId, _busyReslt);
                handle.Free();
                // Finished carries the send status, then the active address in the second result
                // slot and -1 as the expected count.
                FireOnConfigurationSendingFinished(System.DateTime.Now, rslt, _activeController, -1);
                return rslt;
            }
            else
            {
                DateTime s = System.DateTime.Now;
                _configSendProgress = 0;
                // Non-RTAT branch sets the reader clock through PR602LCDProxy; SendConfig sets it
                // again on the worker.
                int reslt = PR602LCDProxy.pr602SetRTCTime(s);
                GetConfigurationFromActiveController();

                configurationSendingProgressHandler = new fProgressClb(UpdateConfigurationSendingProgress);
                GCHandle handle = GCHandle.Alloc(configurationSendingProgressHandler);

                FireOnConfigurationSendingBegan(s);

                _sendConfigCaller = new SendConfigAsync(SendConfig);
                _busyReslt = _sendConfigCaller.BeginInvoke(_activeController, configurationSendingProgressHandler, out _threadId, null, null);
                while (!_busyReslt.IsCompleted)
                {
                    TimeSpan ts = System.DateTime.Now - s;
                    FireOnConfigurationSendingInProgress(ts, -1);
                    Thread.Sleep(250);
                }
                int rslt = _sendConfigCaller.EndInvoke(out _threadId, _busyReslt);
                handle.Free();
                FireOnConfigurationSendingFinished(System.DateTime.Now, rslt, _activeController, -1);
                return rslt;
            }
        }
        
        /// <summary>
        /// Simple Dummy Configuration sending
        /// </summary>
        /// <returns></returns>
        public int SendDummyConfigurationToInActiveController()
        {
                // Touches no device: it fires began, one in-progress event after the elapsed time
                // and finished with a fixed status of 5, sleeps 250 ms once, and returns 0.
                DateTime s = System.DateTime.Now;
                _configSendProgress = 0;

                FireOnConfigurationSendingBegan(s);

                    TimeSpan ts = System.DateTime.Now - s;
                    FireOnConfigurationSendingInProgress(ts, -1);
                    Thread.Sleep(250);
                FireOnConfigurationSendingFinished(System.DateTime.Now, 5, _activeController, -1);
                return 0;
        }

        public void PrepareConfigRecord(RacsConfigRecord cfgr)
        {
            // Builds a new native configuration from cfgr's text on a worker, firing creation
            // progress every 250 ms, then adopts cfgr as _configRecord; the creation status is
            // only reported through the finished event.
            _startCreation = System.DateTime.Now;
            _configCreated = false;
            FireOnConfigurationCreationBegan(_startCreation, _activeController);

            _createConfigCaller = new CreateConfigAsync(CreateConfig);

            _busyReslt = _createConfigCaller.BeginInvoke(new StringBuilder(cfgr.ConfString()), out _threadId, null, null);
            while (!_busyReslt.IsCompleted)
            {
                TimeSpan ts = System.DateTime.Now - _startCreation;
                FireOnConfigurationCreationInProgress(ts, -1);
                Thread.Sleep(250);
            }
            // The flag turns true once the worker completes, whatever status EndInvoke then
            // returns.
            _configCreated = true;
            int reslt = _createConfigCaller.EndInvoke(out _threadId, _busyReslt);
            FireOnConfigurationCreationFinished(System.DateTime.Now, reslt, _activeController, -1);
            _configRecord = cfgr;
        }

        /// <summary>
        /// Quick download of one user to the active controller
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="card"></param>
        /// <returns></returns>
        public int QuickUserUpdate(int uid, long card)
        {
            // Sends one user without rebuilding the whole configuration; both channel branches
            // also report the result through OnConfigurationSendingFinished.
            string conf;
            int reslt;
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                // Each RTAT call opens the channel and sends two lines: uid 5, card 255 and active
                // address 3 give ReaderID=3, a newline, then User5=00000000FF.
                OpenChannel();
                conf = string.Format("ReaderID={2}{3}User{0}={1}", uid, card.ToString("X").PadLeft(10, '0'), _activeController, Environment.NewLine);
                // Needs _ActiveController to be set; the null progress callback means no send
                // progress is reported.
                reslt = EGTPProxy.RTATUpdateConfigDefinition(new StringBuilder(conf), _ActiveController.IPAddress, _ActiveController.IpPort, _ActiveController.Address, null);
                FireOnConfigurationSendingFinished(System.DateTime.Now, reslt, _activeController, -1);
                return reslt;
            }
            else
            {
                // Without a created configuration the native one is freed and replaced by one
                // holding only the ReaderID line, followed by a fixed 1.2 s pause; _configCreated
                // stays false, so later calls repeat this step.
                if (!_configCreated)
                {
                    int freeReslt = PR602LCDProxy.pr602FreeConfig();
                    int createReslt = PR602LCDProxy.pr602CreateConfig(new StringBuilder(string.Format("ReaderID={0}", _activeController)));
                    Thread.Sleep(1200);
                }
                // On a channel that is not open the method returns -1 without firing any event.
                if (_channel.Status == RACSChannelStatus.RACS4_ChannelOpened)
                {
                    conf = string.Format("User{0}={1}", uid, card.ToString("X").PadLeft(10, '0'));
                    reslt = PR602LCDProxy.pr602UpdateUser(_activeController, new StringBuilder(conf));
                    FireOnConfigurationSendingFinished(System.DateTime.Now, reslt, _activeController, -1);
                    return reslt;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Touches no device; it reports a fixed -5 through the finished event and returns the same
        /// value.
        /// </summary>
        public int DummyQuickUserUpdateForInactiveController()
        {
            FireOnConfigurationSendingFinished(System.DateTime.Now, -5, _activeController, -1);
            return -5;
        }
        
        #endregion
        #region FIND_CONTROLLER
        /// <summary>
        /// Do not use asyncroninazation, because fire OnController and OnProgress events
        /// </summary>
        public void FindAllControllers()
        {
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                _controllers = EGTPProxy.FindAllControllers(_controllers);
                for (int i = 0; i <= _controllers.Count - 1; i++)
                {
                    FireOnControllerFindingEvent(i);
                    FireOnControllerFound(_controllers[i].Address, string.Format("{0} {1}:{2}", _controllers[i].Name, _controllers[i].IPAddress, _controllers[i].IpPort));
                }
                // Continues the count from the number found to 100 so listeners see progress end
                // at 100: with 3 found it fires 3 through 100.
                for (int i = _controllers.Count; i <= 100; i++)
                {
                    FireOnControllerFindingEvent(i);
                }
            }
            else
            {
                // PR602LCDProxy branch empties the list and probes addresses 0 to 100 in turn on
                // the caller's thread; only the probe result decides whether an entry is added.
                _cancelSearch = false;

                if (_controllers == null)
                {
                    _controllers = new List<RACSController>();
                }

                _controllers.Clear();
                for (int i = 0; i <= 100; i++)
                {
                    StringBuilder controllerName;
                    int recLine;

                    int retVal = PR602LCDProxy.pr602FindController(i, out recLine);

                    FireOnControllerFindingEvent(i);
                    // Cancellation is checked after the progress event for the address just
                    // probed, so an OnControllerFindingProgress handler can set CancelSearch and
                    // stop at once; entries already found stay on the list.
                    if (_cancelSearch)
                    {
                        FireOnCancelSearch();
                        return;
                    }

                    // Status 0 with recLine 1 means a controller answered; it is named PR602LCD TA
                    // Reader_ plus the subsystem ID, for example PR602LCD TA Reader_2 for
                    // subsystem 2.
                    if (retVal == 0 && recLine == 1)
                    {
                        controllerName = new StringBuilder("PR602LCD TA Reader");
                        RACSController newCtrl = null;
                        if (controllerName != null)
                        {
                            newCtrl = new RACSController(RACSControllerType.PR602LCD, string.Format("{0}_{1}",controllerName.ToString(), SubsystemID), i);
                            _controllers.Add(newCtrl);
                            FireOnControllerFound(i, controllerName.ToString());
                        }
                    }
                    else if (retVal == 11)  // ControllerAddressConflict
                    {
                        // Status 11 still adds an entry at that address, named
                        // ControllerAddressConflict_ plus the subsystem ID, so the conflict shows
                        // in the list.
                        RACSController newCtrl = new RACSController(RACSControllerType.PR602LCD, string.Format("{0}_{1}", "ControllerAddressConflict", SubsystemID), i); 
                        _controllers.Add(newCtrl);
                        FireOnControllerFound(i, "ControllerAddressConflict");
                    }
                }
            }
        }

        #endregion
        #region CONTROLLER_HANDLING
        /// <summary>
        /// Linear search by address that returns the first match or null; it also creates the list
        /// when it is null, which is how the other controller methods get a list to work on.
        /// </summary>
        public RACSController FindControllerOnList(int controllerId)
        {
            if (_controllers == null) _controllers = new List<RACSController>();
            return _controllers.Find(c => c.Address == controllerId);
        }

        public bool ControllerExists(int controllerID)
        {
            return FindControllerOnList(controllerID) != null;
        }

        /// <summary>
        /// A duplicate address throws RACS4ConfigurationExcDuplicateController; after each add the
        /// list is re-sorted with List.Sort, which needs RACSController to support ordering.
        /// </summary>
        public void AddController(RACSController ctr)
        {
            if (FindControllerOnList(ctr.Address) == null)
            {
                _controllers.Add(ctr);
                _controllers.Sort();
            }
            else
            {
                throw new RACS4ConfigurationExcDuplicateController();
            }
        }
        /// <summary>
        /// Removes only when some entry has the same address; List.Remove then matches by Equals on
        /// the given object, so a different object with the same address is removed only if
        /// RACSController treats the two as equal.
        /// </summary>
        public void DeleteController(RACSController ctr)
        {
            if (FindControllerOnList(ctr.Address) != null)
            {
                _controllers.Remove(ctr);
                _controllers.Sort();
            }
        }
        /// <summary>
        /// An unknown address is ignored silently, while ModifyControllerName throws
        /// RACS4NoSuchController for one.
        /// </summary>
        public void DeleteController(int rdrid)
        {
            RACSController ctr = FindControllerOnList(rdrid);
            if (ctr != null)
            {
                _controllers.Remove(ctr);
                _controllers.Sort();
            }
            else
            {
                // nem létezik
            }
        }

        /// <summary>
        /// Creates an entry named Reader plus the address (Reader7 for 7) only when none exists; an
        /// existing entry keeps its type and name.
        /// </summary>
        public void AddController(int rdrid, RACSControllerType tp)
        {
            RACSController ctr = FindControllerOnList(rdrid);
            if (ctr == null)
            {
                ctr = new RACSController(tp, string.Format("Reader{0}", rdrid), rdrid);
                _controllers.Add(ctr);
                _controllers.Sort();
            }
            else
            {
                // létezik
            }
        }

        public void ModifyControllerName(int rdrid, string name)
        {
            RACSController ctr = FindControllerOnList(rdrid);
            if (ctr != null)
            {
                ctr.Name = name;
            }
            else
            {
                throw new RACS4NoSuchController();
            }
        }

        /// <summary>
        /// Stores the address even when no controller has it, leaving _ActiveController null;
        /// methods that look the controller up again then skip their work, but the RTAT paths that
        /// read _ActiveController directly need a listed controller.
        /// </summary>
        public void SetActiveController(int addr)
        {
            _activeController = addr;
            _ActiveController = FindControllerOnList(_activeController);
        }
        /// <summary>
        /// Applies configuration text and records success in ConfigCreated; each assignment of
        /// ConfigCreated destroys and rebuilds the native channel and frees the native
        /// configuration, so every call here reconnects.
        /// </summary>
        public void UpdateConfigRecord(string str)
        {
            int reslt = 0;
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                string ip = _ActiveController.IPAddress;
                int port = _ActiveController.IpPort;
                // Empty text on the RTAT branch does nothing.
                if (str != string.Empty)
                {
                    reslt = EGTPProxy.RTATUpdateConfigDefinition(new StringBuilder(str), ip, port, _ActiveController.Address, null);
                    if (reslt == 0)
                    {
                        ConfigCreated = true;
                    }
                    else
                    {
                        ConfigCreated = false;
                    }
                }
            }
            else
            {
                if (str != string.Empty)
                {
                    // On success the method returns at once; on failure ConfigCreated becomes
                    // false, so the code below rebuilds from _configRecord.
                    reslt = PR602LCDProxy.pr602UpdateConfigDefinition(new StringBuilder(str));
                    if (reslt == 0)
                    {
                        ConfigCreated = true;
                        return;
                    }
                    else
                    {
                        ConfigCreated = false;
                    }
                }


                // Reached after a failure or with empty text; with empty text ConfigCreated keeps
                // its earlier value, so a created configuration gets the basic text reapplied and
                // otherwise a full configuration is built from _configRecord.
                if (ConfigCreated)
                {
                    reslt = PR602LCDProxy.pr602UpdateConfigDefinition(new StringBuilder(_configRecord.BasicConfString()));
                }
                else
                {
                    // A missing record is replaced by a new one for ActiveController, the active
                    // address.
                    if (_configRecord == null) _configRecord = new RacsConfigRecord(ActiveController);
                    PrepareConfigRecord(_configRecord);
                }
            }
        }
        /// <summary>
        /// Pushes one configuration line to the native configuration through PR602LCDProxy on every
        /// channel type; the Add and Set helpers below use it, and it returns nothing.
        /// </summary>
        public void AlterCurrentConfiguration(string Params)
        {
            int reslt = PR602LCDProxy.pr602UpdateConfigDefinition(new StringBuilder(Params));
        }
        /// <summary>
        /// Updates the controller's stored record and the native configuration together;
        /// _configRecord is not changed here, unlike in the user, label and function-key helpers.
        /// </summary>
        public void AddTaTypeToActiveConfiguration(int taTypeId, string name)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSTAType tat = new RACSTAType(taTypeId, name);
                _ActiveController.Configuration.AddTaType(tat);
                AlterCurrentConfiguration(tat.ConfString());
            }
           
        }
        /// <summary>
        /// Sends Type=n, for example Type=2 for taType 2, after storing the value on the
        /// controller's record.
        /// </summary>
        public void SetDefaultTaType(int taType)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                _ActiveController.Configuration.Type = taType;
                AlterCurrentConfiguration(string.Format("Type={0}", taType));
            }
        }
        /// <summary>
        /// Creates _configRecord when it is missing, so both records carry TermRcpType before
        /// TermRCPType=n is sent.
        /// </summary>
        public void SetTermTAType(int taType)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                if (_configRecord == null) _configRecord = new RacsConfigRecord(_activeController);
                _ActiveController.Configuration.TermRcpType = taType;
                _configRecord.TermRcpType = taType;
                AlterCurrentConfiguration(string.Format("TermRCPType={0}", taType));
            }
        }

        /// <summary>
        /// Adds the user to both the controller's record and _configRecord, so _configRecord must
        /// already exist, then sends the user's own configuration line.
        /// </summary>
        public void AddUserToActiveConfiguration(int userid, string card, string pin)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSUser user = new RACSUser(userid, card, pin);
                _ActiveController.Configuration.AddUser(userid, card, pin);
                _configRecord.AddUser(userid, card, pin);
                AlterCurrentConfiguration(user.ConfString());
            }
        }

        /// <summary>
        /// Same pattern as the user helper: both records get the LCD string and its line is sent,
        /// so _configRecord must exist.
        /// </summary>
        public void AddLCDLabelToActiveConfiguration(int id, int type, string labelstr)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSLCDString str = new RACSLCDString(id, type, labelstr);
                _ActiveController.Configuration.AddLcdString(id, type, labelstr);
                _configRecord.AddLcdString(id, type, labelstr);
                AlterCurrentConfiguration(str.ConfString());
            }
        }
        /// <summary>
        /// Same pattern for a function key: both records are updated and the key's line is sent.
        /// </summary>
        public void AddFunctionKeyToActiveConfiguration(int id, int nr, bool ext, int fid, int tatype)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSFunctionKey fkl = new RACSFunctionKey(id, nr, ext, fid, tatype);
                _ActiveController.Configuration.AddFunctionKey(id, nr, ext, fid, tatype);
                _configRecord.AddFunctionKey(id, nr, ext, fid, tatype);
                AlterCurrentConfiguration(fkl.ConfString());
            }
        }

        /// <summary>
        /// read card from active controller
        /// </summary>
        /// <param name="toutSec"></param>
        /// <returns></returns>
        public string ReadCardFromActiveController(int toutSec)
        {
            bool channelinited = false;

            // With no active address chosen, the loop steps up from 0 and stops at the first
            // address for which SetActiveController does not throw, going no higher than 99.
            if (_activeController == -1)
            {
                while (_activeController < 99 && !channelinited)
                {
                    try
                    {
                        _activeController++;
                        this.SetActiveController(_activeController);
                        channelinited = true;
                    }
                    catch
                    {
                    }
                }
            }

            string cardid = string.Empty;
            int time = 0;

            try
            {
                // One read first decides whether a buffered card must be drained; a null result
                // skips the drain loop.
                PR602LCDProxy.pr602ReadCard(_activeController, out cardid);

                if (cardid != null)
                {
                    // This first loop drains any card still buffered in the reader, repeating
                    // until it reports the empty "FFFFFFFFFF" value. Only after that does it wait
                    // for a new card. It polls once a second, shares the toutSec budget with the
                    // wait below, and assumes the result has at least ten characters.
                    while (cardid.Substring(0, 10) != "FFFFFFFFFF" && time < toutSec)
                    {
                        PR602LCDProxy.pr602ReadCard(_activeController, out cardid);
                        Thread.Sleep(1000);
                        time++;
                    }
                }

                // Then waits for a fresh card, polling once a second while the result is empty or
                // starts with FFFF; a budget of 10 with 4 seconds spent draining leaves 6 reads. A
                // null read becomes empty so the Substring calls keep working.
                while ((cardid == string.Empty || cardid.Substring(0, 4) == "FFFF") && time < toutSec)
                {
                    PR602LCDProxy.pr602ReadCard(_activeController, out cardid);
                    Thread.Sleep(1000);
                    time++;
                    if (cardid == null) cardid = string.Empty;
                }
            }
            catch
            {
            }
            // Any exception while reading is swallowed, and the last value read is returned, which
            // can be empty or the no-card value after a timeout.
            return cardid;
        }

        /// <summary>
        /// Asks the controller how many events it holds, through EGTPProxy on RTAT and
        /// PR602LCDProxy otherwise; only the count is returned, not the status.
        /// </summary>
        public int GetNumberOfeventsFromActivecontroller()
        {
            int nr;
            int reslt = 0;
            string filename = Path.GetTempFileName();
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                reslt = EGTPProxy.RTATNumberOfEvents(_ActiveController.Address, _subsystemId, _ActiveController.IPAddress, _ActiveController.IpPort, out nr);
            }
            else
            {
                reslt = PR602LCDProxy.pr602NumberOfEvents(_activeController, out nr);
            }

            return nr;
        }
        #endregion
        #region EVENT_DOWNLOAD

        /// <summary>
        /// Touches no device; it reports a fixed -99 status with zero counts.
        /// </summary>
        public void ReadDummyEventsFromInActiveController()
        {
            FireOnDownloadEventsFinished(System.DateTime.Now, -99, 0, 0);
        }

        /// <summary>
        /// download events from the active controller, events are saved to a temporary file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public List<RACSEvent> GetEventsFromActiveController(ref string filename)
        {
            // Fallback count used when the count query throws.
            int expected = 100;
            int numOfDownloadedEvts;
            float ratio = 0f;
            float estimated = 0f;
            int waitTime = 0;
            int ticksPerStep = 0;
            int ticks = 0;
            int percent = 0;
            List<RACSEvent> events = new List<RACSEvent>();

            // Loads _configRecord and _ActiveController first when no configuration has been
            // created.
            if (!_configCreated)
            {
                GetConfigurationFromActiveController();
            }

            DateTime start = System.DateTime.Now;
            FireOnDownloadEventsStarted(start);
            // A new empty temp file is created and returned through filename even when the channel
            // is not open; then no events are read and the status stays -1.
            filename = Path.GetTempFileName();
            int reslt = -1;

            if (_channel.Status == RACSChannelStatus.RACS4_ChannelOpened)
            {
                if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
                {
                    // In EGTPProxy test mode one or two test events are generated first, since
                    // Random.Next(1, 3) returns 1 or 2.
                    if (EGTPProxy.TestMode)
                    {
                        Random rnd = new Random();
                        int hmany = rnd.Next(1, 3);
                        AttTerminalElapsedTime testProgress = new AttTerminalElapsedTime(FireOnDownloadEventsInProgress);
                        int testReslt = EGTPProxy.FillUpTestEventsList(_ActiveController.Address, _subsystemId, hmany, testProgress, false);
                    }
                }

                try
                {
                    expected = GetNumberOfeventsFromActivecontroller();
                }
                catch (Exception)
                {
                }

                // Estimates how fast the fake percentage rises: 32000 expected events give ratio
                // 1, estimated 400, waitTime 4000 and 16 ticks per percent, one percent every 4 s;
                // 800 events give waitTime 100, raised to 250, so one percent per tick.
                ratio = expected / 32000f;
                estimated = ratio * 400f;
                waitTime = 10 * (int)estimated;
                if (waitTime < 250) waitTime = 250;
                ticksPerStep = waitTime / 250;
                ticks = 0;
                percent = 0;

                if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
                {
                    AttTerminalElapsedTime progress = new AttTerminalElapsedTime(FireOnDownloadEventsInProgress);
                    events = EGTPProxy.RTATGetEventsFromTerminal(_ActiveController.Address, _subsystemId, _ActiveController.IPAddress, _ActiveController.IpPort, progress);
                    SaveEventsToFileName(events, filename);
                    // RTAT results are written to the temp file in text form, and the status
                    // becomes -2 when fewer events arrive than were counted; otherwise it stays
                    // -1.
                    if (events.Count < expected) reslt = -2;
                }
                else
                {
                    // Half-second pause before the native download starts.
                    Thread.Sleep(500);
                    DownloadEventsAsync downloadCaller = new DownloadEventsAsync(DownloadEvents);
                    _busyReslt = downloadCaller.BeginInvoke(_activeController, new StringBuilder(filename), out numOfDownloadedEvts, out _threadId, null, null);
                    while (!_busyReslt.IsCompleted)
                    {
                        ticks++;
                        // percent rises by one every ticksPerStep polls and stops at 99, so only
                        // the finished event marks completion.
                        if (ticks % ticksPerStep == 0)
                        {
                            if (percent < 99)
                            {
                                percent++;
                            }
                        }
                        TimeSpan ts = System.DateTime.Now - start;
                        FireOnDownloadEventsInProgress(ts, percent, -1, -1);
                        Thread.Sleep(250);
                    }
                    reslt = downloadCaller.EndInvoke(out numOfDownloadedEvts, out _threadId, _busyReslt);
                }

                if (_channel.ChannelType != RACSChannelType.RACS_RTAT)
                {
                    // Native downloads are parsed from the file the worker wrote, and each event
                    // gets _subsystemId.
                    events = GetRACSEventsFromFilename(_subsystemId, filename);
                }
            }

            if (events != null)
            {
                // Finished reports the status, the number of events obtained and the expected
                // count; a null list reports zero for both.
                FireOnDownloadEventsFinished(System.DateTime.Now, reslt, events.Count, expected);
            }
            else
            {
                FireOnDownloadEventsFinished(System.DateTime.Now, reslt, 0, 0);
            }
            return events;
        }

        private void SaveEventsToFileName(List<RACSEvent> listEvts, string filename)
        {
            // Writes one line per event with fields T (date), R (place), C=1 and D (event code),
            // adding B with the picture file when the event has a picture.
            using (StreamWriter sw = new StreamWriter(filename))
            {
                string line;
                foreach (RACSEvent evt in listEvts)
                {
                    line = string.Empty;
                    if (evt.Picture != null)
                    {
                        line = string.Format("T={0}; R={1}; C=1; D={2}; B={3}", EvtDateStr(evt.EventDate), EvtPlaceStr(evt.EventPlace, evt.ControllerID), evt.EventCode, evt.Picture.PictureFile);
                    }
                    else
                    {
                        line = string.Format("T={0}; R={1}; C=1; D={2};", EvtDateStr(evt.EventDate), EvtPlaceStr(evt.EventPlace, evt.ControllerID), evt.EventCode);
                    }
                    sw.WriteLine(line);
                }
            }
        }

        private string EvtPlaceStr(RACSEventSource rACSEventSource, int ctrlId)
        {
            string place = string.Empty;
            if (rACSEventSource == RACSEventSource.INTERNAL_TERMINAL)
            {
                // Internal source gives K plus a two-digit ID (K03 for 3), external gives T03, and
                // any other source leaves the place empty.
                place = string.Format("K{0}", ctrlId.ToString().PadLeft(2, '0'));
            }
            else if (rACSEventSource == RACSEventSource.EXTERNAL_TERMINAL)
            {
                place = string.Format("T{0}", ctrlId.ToString().PadLeft(2, '0'));
            }
            return place;
        }

        private string EvtDateStr(DateTime dateTime)
        {
            // Day-month-year, then 24-hour hh:mm:ss, with two-digit padding; the year is four
            // digits already, so day 5 of month 3 at 7:08:09 gives 05-03-<year> 07:08:09.
            string date = string.Format("{0}-{1}-{2} {3}:{4}:{5}",
                dateTime.Day.ToString().PadLeft(2, '0'),
                dateTime.Month.ToString().PadLeft(2, '0'),
                dateTime.Year.ToString().PadLeft(2, '0'),
                dateTime.Hour.ToString().PadLeft(2, '0'),
                dateTime.Minute.ToString().PadLeft(2, '0'),
                dateTime.Second.ToString().PadLeft(2, '0'));
            return date;
        }

        public static List<RACSEvent> GetRACSEventsFromFilename(string filename)
        {
            // Parses with subsystem 0 assigned to every event.
            return GetRACSEventsFromFilename(0, filename);
        }

        public static List<RACSEvent> GetRACSEventsFromFilename(int subst, string filename)
        {
            string line;
            RACSEvent evt;
            List<RACSEvent> events = new List<RACSEvent>();
            try
            {
                // Reads with Encoding.Default; lines containing Subsystem= are skipped and every
                // other line becomes a RACSEvent, and any exception ends reading and returns the
                // events parsed so far.
                StreamReader sr = new StreamReader(filename, Encoding.Default);
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    if (line.Contains("Subsystem="))
                    {
                    }
                    else
                    {
                        evt = new RACSEvent(line);
                        if (evt != null)
                        {
                            evt.SubsystemID = subst;
                            events.Add(evt);
                        }
                    }
                }
                return events;
            }
            catch
            {
                return events;
            }
        }
        #endregion
        #region ADDITIONAL_FUNCTION

        /// <summary>
        /// Set reader's RTC timer
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int SetRTC(DateTime dt)
        {
            // Goes through PR602LCDProxy whatever the channel type; each async configuration
            // helper calls it first.
            int retVal = PR602LCDProxy.pr602SetRTCTime(dt);
            return retVal;
        }

        /// <summary>
        /// free actual controller object
        /// </summary>
        public void FreeActiveConfiguration()
        {
            // Clears only the controller's stored configuration; _configRecord and the native
            // configuration stay as they are.
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                _ActiveController.Configuration.Clear();
            }
        }

        /// <summary>
        /// read card from RUD2 desktop reader
        /// </summary>
        /// <param name="rud2"></param>
        /// <param name="sleepTime"></param>
        /// <returns></returns>
        public string Rud2ReadCard(SerialPortDescriptor rud2, int sleepTime)
        {
            // Stores the reader's FTDI serial in the application settings without saving them,
            // then reads it back for the call.
            Properties.Settings.Default.RUD2Serial = rud2.FTDISerial;
            string serial = Properties.Settings.Default.RUD2Serial;
            StringBuilder serialStr = new StringBuilder(serial);
            int type = 0;
            // A COMPort text containing USB-HID selects the RUD2Reader path (type 1); otherwise
            // the proxy path with LED blinking and a 15 s wait runs.
            if (rud2.COMPort.Contains("USB-HID"))
            {
                type = 1;
            }
            GetCardFromRud2Async readCaller = new GetCardFromRud2Async(ReadCardFromRud2);
            _busyReslt = readCaller.BeginInvoke(type, new StringBuilder(serial), 15, sleepTime, out _threadId, null, null);
            // Polls every 10 ms, so the caller is blocked as with the other wrappers, but no
            // progress events fire here.
            while (!_busyReslt.IsCompleted)
            {
                Thread.Sleep(10);
            }
            string card = readCaller.EndInvoke(out _threadId, _busyReslt);
            return card;
        }
        #endregion

        #region PROPERTIES

        public RACSChannelStatus ChannelStatus
        {
            get
            {
                return _channel.Status;
            }
        }
        /// <summary>
        /// Setting replaces the channel object that every path uses; Channel and ChannelStatus then
        /// read the new one.
        /// </summary>
        public RACSChannel CommunicationChannel
        {
            get
            {
                return _channel;
            }
            set
            {
                _channel = value;
            }
        }

        /// <summary>
        /// Set to true from a progress handler or another thread to stop the PR602LCDProxy search
        /// in FindAllControllers.
        /// </summary>
        public bool CancelSearch { get { return _cancelSearch; } set { _cancelSearch = value; } }
        public RacsConfigRecord ConfigRecord { get { return _configRecord; } set { _configRecord = value; } }

        /// <summary>
        /// The setter swaps the list object; if it is set to null, FindControllerOnList replaces it
        /// with an empty list.
        /// </summary>
        public List<RACSController> Controllers { get{return _controllers;} set{_controllers = value;} }
        /// <summary>
        /// Only the address; GetActiveController returns the matching object.
        /// </summary>
        public int ActiveController { get { return _activeController; } }
        public bool ConfigCreated { get {return _configCreated; }
            // Each assignment, even of the same value, destroys the native channel and frees the
            // native configuration, then recreates and reopens the channel from the stored
            // settings for the three RACS4 types; RTAT channels are left as they are.
            set 
            {
                bool old = _configCreated;
                _configCreated = value;
                PR602LCDProxy.pr602DestroyChannel();
                PR602LCDProxy.pr602FreeConfig();
                if (_channel.ChannelType == RACSChannelType.RACS4_UT2USB)
                {
                    // Creation failures throw RACS4CommunicationChannelCreationError out of the
                    // setter, while open failures only fire OnOpenChannelError.
                    CreateChannel(_channel.ComPort);
                    OpenChannel();
                }
                else if (_channel.ChannelType == RACSChannelType.RACS4_UT4DR)
                {
                    // Rebuilt with the first IP overload, so the negotiate and ut4dr1_1 settings
                    // apply even if the channel was first built with the password overload.
                    CreateChannel(_channel.IPAddr, _channel.IPPort);
                    OpenChannel();
                }
                else if (_channel.ChannelType == RACSChannelType.RACS4_UT4UDP)
                {
                    CreateChannel(_channel.IPAddr, _channel.IPPort, true);                      
                    OpenChannel();
                }
            } 
        }
        #endregion

        #region ONLINE_MONITORING
        /// <summary>
        /// Online mode is switched only on RTAT channels, using the channel's password and port;
        /// other channel types do nothing.
        /// </summary>
        public void EnableOnlineMonitoring()
        {
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                EGTPProxy.SetOnlineMode(true, _channel.Passw, _channel.IPPort);
            }
        }

        public void DisableOnlineMonitoring()
        {
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                EGTPProxy.SetOnlineMode(false, _channel.Passw, _channel.IPPort);
            }
        }

        /// <summary>
        /// Passes the caller's handler straight to EGTPProxy; OnEventOccuringOnTerminal is not
        /// raised on this path.
        /// </summary>
        public void DoOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort, EventOccuredOnTerminal OnEvent, string ctrName)
        {
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                EGTPProxy.DoOnlineMonitoring(addr, subsyst, ipAddr, ipPort, OnEvent, ctrName);
            }
        }

        public void StopOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort)
        {
            if (_channel.ChannelType == RACSChannelType.RACS_RTAT)
            {
                EGTPProxy.StopOnlineMonitoring(addr, subsyst, ipAddr, ipPort);
            }
        }

        public void DummyOnlineMonitoring()
        {

        }
        #endregion

        #region PROGRESS_HANDLING

        /// <summary>
        /// Reads _controllers directly, so the list must already exist; FindControllerOnList is the
        /// lookup that creates it.
        /// </summary>
        public RACSController GetActiveController()
        {
            return _controllers.Find(ctr => ctr.Address == _activeController);
        }

        #endregion
    }
}
