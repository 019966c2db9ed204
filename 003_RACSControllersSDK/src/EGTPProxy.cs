using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Dratara.Infrastructure.Communication.RcppComm;
using System.Net.Sockets;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RACSControllersSDK
{
    public class EGTPProxy
    {
        /// <summary>
        /// Milliseconds. It is used as the connect wait, the event-count reply wait, the allowed
        /// gap between replies during an event download, and both the ping interval and the ping
        /// reply window.
        /// </summary>
        const int OperationTimeout = 5000;

        /// <summary>
        /// Guards _onlineEgtpList, the comm status list and each status's ping state for the online
        /// handlers. It is created only by OpenSession, so OpenSession has to run before
        /// SetOnlineMode(false) or DoOnlineMonitoring, because locking a null reference throws.
        /// </summary>
        private static object _onlineEgtpLock;
        /// <summary>
        /// Holds one AsyncClient per monitored controller, matched to its status entry by IP
        /// address. The reconnect paths replace an entry in its own slot instead of appending, so
        /// the list never holds two clients for one controller.
        /// </summary>
        private static List<AsyncClient> _onlineEgtpList;
        /// <summary>
        /// A single callback shared by every monitored controller. It is cleared under the lock by
        /// SetOnlineMode(false), and each handler checks it for null before calling it.
        /// </summary>
        private static EventOccuredOnTerminal _onEventOccuringOnTerminal;
        /// <summary>
        /// Built by OpenSession from the password and passed to every AsyncClient created here; the
        /// broadcast discovery client does not use it.
        /// </summary>
        private static EncryptionConfiguration _encryptionConfiguration;
        /// <summary>
        /// Gate for all online handlers. Each handler checks it once before taking the lock and
        /// again inside, so a handler that races SetOnlineMode(false) returns without touching the
        /// lists or raising events.
        /// </summary>
        private static bool _isOnline;
        /// <summary>
        /// One-second quiet timer for discovery. Every whois reply pushes it back, and when it
        /// finally fires it sets _searchEvent so FindAllControllers moves on to the next interface.
        /// </summary>
        private static System.Threading.Timer _searchTimer;
        private static AutoResetEvent _searchEvent;
        /// <summary>
        /// The local interface address currently being searched. ParseWhoisReceived drops replies
        /// whose hip field names a different host.
        /// </summary>
        private static global::System.Net.IPAddress _ipAddress;
        /// <summary>
        /// Backing store for RACSControllerCommStatuses. It is replaced by SetOnlineMode(true), and
        /// entries are added by DoOnlineMonitoring and removed by StopOnlineMonitoring.
        /// </summary>
        private static List<RACSControllerCommStatus> _racsControllerCommStatuses;
        

        /// <summary>
        /// Win32 import that opens a console window for the calling process.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]

        // ReSharper disable once InconsistentNaming
        private static extern int AllocConsole();

        public static List<RACSControllerCommStatus> RACSControllerCommStatuses
        {
            get { return EGTPProxy._racsControllerCommStatuses; }
            internal set { EGTPProxy._racsControllerCommStatuses = value; }
        }

        public static global::System.Net.IPAddress LocalIP
        {
            get
            {
                foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (iface.OperationalStatus != OperationalStatus.Up)
                        continue;
                    if (iface.NetworkInterfaceType != NetworkInterfaceType.Wireless80211 &&
                        iface.NetworkInterfaceType != NetworkInterfaceType.Ethernet)
                        continue;

                    foreach (var ip in iface.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            return ip.Address;
                        }
                    }
                }
                return global::System.Net.IPAddress.None;
            }
        }

        /// <summary>
        /// Lazily yields IPAddress.None first, then every IPv4 address of every up Ethernet or
        /// Wi-Fi interface. Interfaces are read again on each enumeration, and FindAllControllers
        /// skips the leading None explicitly.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<global::System.Net.IPAddress> AvailableIpAddresses
        {
            get
            {
                yield return global::System.Net.IPAddress.None;
                foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (iface.OperationalStatus != OperationalStatus.Up)
                        continue;
                    if (iface.NetworkInterfaceType != NetworkInterfaceType.Wireless80211
                        && iface.NetworkInterfaceType != NetworkInterfaceType.Ethernet)
                        continue;

                    foreach (var ip in iface.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            yield return ip.Address;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same filtering and order as LocalIP, so it returns the mask of the address
        /// LocalIP would return, or IPAddress.None when there is none.
        /// </summary>
        private static global::System.Net.IPAddress LocalIpMask
        {
            get
            {
                foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (iface.OperationalStatus != OperationalStatus.Up)
                        continue;
                    if (iface.NetworkInterfaceType != NetworkInterfaceType.Wireless80211 &&
                        iface.NetworkInterfaceType != NetworkInterfaceType.Ethernet)
                        continue;

                    foreach (var ip in iface.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            return ip.IPv4Mask;
                        }
                    }
                }
                return global::System.Net.IPAddress.None;
            }
        }

        /// <summary>
        /// Looks up the subnet mask of one specific address, for building the discovery broadcast.
        /// It returns IPAddress.None when the address is not on an up Ethernet or Wi-Fi interface.
        /// </summary>
        private static global::System.Net.IPAddress GetIpMask(global::System.Net.IPAddress ipAddress)
        {
            foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (iface.OperationalStatus != OperationalStatus.Up)
                    continue;
                if (iface.NetworkInterfaceType != NetworkInterfaceType.Wireless80211
                    && iface.NetworkInterfaceType != NetworkInterfaceType.Ethernet)
                    continue;

                foreach (var ip in iface.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                        && ip.Address.Equals(ipAddress))
                    {
                        return ip.IPv4Mask;
                    }
                }
            }
            return global::System.Net.IPAddress.None;
        }

        /// <summary>
        /// Setups the EGTP proxy
        /// </summary>
        /// <param name="commPassw"></param>
        /// <param name="ipPort"></param>
        /// <returns></returns>
        public static bool OpenSession(string commPassw, int ipPort)
        {
            // Creates the lock that every online handler, DoOnlineMonitoring and
            // SetOnlineMode(false) take; the lock does not exist before this call.
            EGTPProxy._onlineEgtpLock = new object();
            // The key is the UTF-8 bytes of the password, so "abc" gives the three bytes 0x61 0x62
            // 0x63 and a non-ASCII character gives more than one byte. Encryption is on for every
            // AsyncClient created later.
            _encryptionConfiguration = new EncryptionConfiguration()
            {
                Enabled = true,
                Key = Encoding.UTF8.GetBytes(commPassw)
            };
            // Reports success whenever it returns; a null password throws from
            // Encoding.UTF8.GetBytes before this point.
            return true;
        }

        /// <summary>
        /// Does nothing; the lock and key set by OpenSession stay in place.
        /// </summary>
        public static void CloseSession()
        {

        }

        /// <summary>
        /// Timer callback for discovery. It runs on a thread-pool thread and releases the WaitOne
        /// in FindAllControllers.
        /// </summary>
        private static void SearchTimerCallback(object state)
        {
            _searchEvent.Set();
        }

        /// <summary>
        /// Try to find new controllers in the system
        /// Even already registered controlller that had IP address changed will be discovered
        /// </summary>
        /// <param name="existingControllers"></param>
        /// <returns></returns>
        public static List<RACSController> FindAllControllers(List<RACSController> existingControllers)
        {
            // Collects raw replies from all interfaces through ParseWhoisReceived, duplicates
            // included; the filtering loop after the search reduces them.
            List<RACSController> foundControllers = new List<RACSController>();
            // Created without a due time, so it does not fire until Change arms it for each
            // interface.
            _searchTimer = new System.Threading.Timer(SearchTimerCallback);
            // Starts unsignaled. AutoResetEvent resets after releasing one WaitOne, so each
            // interface waits for its own timer expiry.
            _searchEvent = new AutoResetEvent(false);

            // Interfaces are searched one after another. Each costs at least about one second: the
            // timer is armed before the sends, so the 150 ms of sending overlaps it, and each
            // reply moves the end to one second after that reply.
            foreach (var ipAddr in AvailableIpAddresses)
            {
                if (ipAddr.Equals(global::System.Net.IPAddress.None))
                    continue;

                // Stored so ParseWhoisReceived can reject replies meant for a different local
                // interface.
                _ipAddress = ipAddr;
                // Broadcast client bound to this address and its subnet mask on a fixed port.
                var egtp = new BroadcastClient(ipAddr, GetIpMask(ipAddr), 54487);

                // Setup event handler
                egtp.DataReceived +=
                    (sender, args) =>
                        ParseWhoisReceived(existingControllers,
                            egtp.Encoding.GetString(((RcppCommDataReceivedEventArgs)args).Data), ref foundControllers);

                // Send message
                _searchTimer.Change(1000, Timeout.Infinite);
                // Sends whois three times, 50 ms apart. A controller answering all three shows up
                // three times in foundControllers, and the same-IP check in the filtering loop
                // keeps only the first entry.
                egtp.Send("whois");
                Thread.Sleep(50);
                egtp.Send("whois");
                Thread.Sleep(50);
                egtp.Send("whois");
                Thread.Sleep(50);


                // Wait for finish
                _searchEvent.WaitOne();
                // Reached only after the timer fires, which means one second has passed with no
                // reply. The client is then released before the next interface is searched.
                egtp.Dispose();
                egtp.Stop();
            }

            // Filters in reply order. It keeps the first reply per IP address. A later reply with
            // a new IP but an already kept device address becomes a conflict entry. Replies whose
            // address matches an existing controller with a different IP or port are dropped.
            var filteredfoundControllers = new List<RACSController>();
            foreach (var controller in foundControllers)
            {
                // check for 2 of the same IP
                var filterDevices1 = filteredfoundControllers.Where(dev => { return dev.IPAddress.Equals(controller.IPAddress); });
                if (filterDevices1.Count() != 0)
                    continue;

                // check for 2 of the same address
                var filterDevices2 = filteredfoundControllers.Where(dev => dev.Address == controller.Address);
                // Conflict entries are added before the existing-controller check, so they appear
                // even when the address belongs to a known controller.
                if (filterDevices2.Count() != 0)
                {
                    // add an address conflict entry
                    filteredfoundControllers.Add(new RACSController("ControllerAddressConflict", RACSControllerType.RTAT, controller.Address, controller.IPAddress, controller.IpPort));
                    continue;
                }

                // skip controllers that match an existing controller address with a different IP address or port
                if (existingControllers != null)
                {
                    // Only the first existing controller with this address is compared. If its IP
                    // and port both match, the reply falls through and is kept, so known
                    // controllers at unchanged locations are returned too.
                    if (existingControllers.Where(dev => dev.Address == controller.Address).ToList().Count != 0)
                    {
                        // compare and add
                        var foundFilterDevices = existingControllers.Where(dev => dev.Address == controller.Address).ToList();
                        var filterDevice = foundFilterDevices.FirstOrDefault();
                        if (null != filterDevice && (!filterDevice.IPAddress.Equals(controller.IPAddress) | filterDevice.IpPort != controller.IpPort))
                            continue;
                    }
                }


                filteredfoundControllers.Add(controller);
            }

            return filteredfoundControllers;
        }

        private static void ParseWhoisReceived(List<RACSController> existingControllers, string dataString,
            ref List<RACSController> foundControllers)
        {
            // Any datagram, valid or not, restarts the one-second quiet window, so the search on
            // this interface ends only after replies stop arriving.
            _searchTimer.Change(1000, Timeout.Infinite);

            if (dataString.StartsWith("I am "))
            {
                dataString = dataString.Replace("I am ", "");
                dataString = dataString.Replace(" at ", ";");
                dataString = dataString.Replace(" prot ", ";");
                var segments = dataString.Split(';');
                var controllerName = segments[0];
                // Only these two names produce controllers; replies from anything else still
                // extend the search window but add nothing.
                if (!controllerName.Equals("RcpPoint") && !controllerName.Equals("RcpMobile"))
                    return;
                var ctrlIpAddAndIpPort = segments[1];
                var info = segments[2];
                // IPAddress.Parse and ushort.Parse throw FormatException on malformed text, and a
                // port above 65535 throws OverflowException.
                var controllerIpAddr = IPAddress.Parse(ctrlIpAddAndIpPort.Split(':')[0]);
                var controllerIpPort = ushort.Parse(ctrlIpAddAndIpPort.Split(':')[1]);
                
                List<string> customFieldList = new List<string>();

                // Every segment after the third is a custom field. With exactly three segments
                // fieldCnt is 0 and the list stays empty.
                var fieldCnt = segments.Length - 3;
                if (fieldCnt > 0)
                {
                    for (var i = 0; i < fieldCnt; i++)
                        customFieldList.Add(segments[i + 3]);
                }
                // ip
                var hostIpAddresss = System.Net.IPAddress.Any;
                var hostIp = customFieldList.FirstOrDefault(p => p.Contains("hip="));
                if (null != hostIp)
                    hostIpAddresss = IPAddress.Parse(hostIp.Replace("hip=", ""));
                if (!hostIpAddresss.Equals(_ipAddress))
                    return;

                // A reply with no field containing id= is dropped, because the device address is
                // required.
                var id = customFieldList.FirstOrDefault(p => p.Contains("id="));
                if (null == id)
                    return;
                // The text left after removing id= must be a plain integer, or int.Parse throws.
                // For example, id=7 gives device address 7 and the name "RcpPoint 7".
                var deviceAddress = int.Parse(id.Replace("id=", ""));
                var racsController = new RACSController(controllerName + " " + deviceAddress,
                    RACSControllerType.RTAT, deviceAddress, controllerIpAddr.ToString(), controllerIpPort);
                // Added without any duplicate check; FindAllControllers removes repeats
                // afterwards.
                foundControllers.Add(racsController);
            }

        }

        #region RTAT Commands

        /// <summary>
        /// Sets config def id and loength and password on controller
        /// </summary>
        /// <param name="stringBuilder"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="controllerId"></param>
        /// <param name="clb"></param>
        /// <returns></returns>
        public static int RTATUpdateConfigDefinition(System.Text.StringBuilder stringBuilder, string ip, int port,
            int controllerId, fProgressClb clb)
        {
            // Shared pattern of the RTAT commands: a single AutoResetEvent is signaled by the
            // connect, not-connected and disconnect handlers and is then reused for the reply. A
            // disconnect during the reply wait therefore also ends that wait.
            var waiter = new AutoResetEvent(false);
            var egtp = new AsyncClient(IPAddress.Parse(ip), port, _encryptionConfiguration);

            // Create instance state
            bool connected = false;
            // Stays Failed if the connect wait times out with no event. NotConnected or
            // Disconnected set NoResponse. A successful connect later overwrites it with Done or
            // Failed.
            EGTPResults result = EGTPResults.Failed;

            // Setup event handlers
            egtp.Connected += (sender, args) => { connected = true; waiter.Set(); };
            egtp.NotConnected += (sender, args) => { result = EGTPResults.NoResponse; waiter.Set(); };
            egtp.Disconnected += (sender, args) => { connected = false; result = EGTPResults.NoResponse; waiter.Set(); };

            // Connect
            egtp.Connect();
            // Waits up to OperationTimeout. The outcome is read from the connected flag, not from
            // the return value of WaitOne.
            waiter.WaitOne(OperationTimeout);

            // Check connectivity
            if (connected)
            {
                // Progress is reported as 50 once connected. The 100 report at the end comes
                // whether or not the command succeeded.
                if (null != clb)
                    clb(50);


                // Send
                var passed = false;
                // Any reply other than exactly UpdateConfigDefinitionPassed ends the wait as a
                // failure instead of waiting for another message.
                egtp.DataReceived += (sender, args) =>
                {
                    var dataBytes = ((RcppCommDataReceivedEventArgs)args).Data;
                    var dataString = egtp.Encoding.GetString(dataBytes);
                    if ("UpdateConfigDefinitionPassed".Equals(dataString))
                    {
                        // OK
                        passed = true;
                        waiter.Set();
                    }
                    else
                    {
                        // Invalid response
                        waiter.Set();
                    }
                };

                // Sends the prefix followed by the builder's text, so a builder holding "a;b"
                // sends UpdateConfigDefinition;a;b. The reply wait is 30 seconds rather than
                // OperationTimeout.
                egtp.Write("UpdateConfigDefinition;" + stringBuilder);
                // Wait for response or timeout
                waiter.WaitOne(30000);

                // Check
                if (passed)
                {
                    result = EGTPResults.Done;
                }
                else
                    result = EGTPResults.Failed;
            }

            // Progress 100 is also reported when the connection never opened.
            if (null != clb)
                clb(100);

            // The client is released on every path. The result goes back as the integer value of
            // the enum.
            egtp.Dispose();
            egtp.Disconnect();
            return (int)result;
        }

        /// <summary>
        /// Set PC date and time to RTAT
        /// </summary>
        /// <param name="startSendingDate">Date to be set</param>
        /// <returns></returns>
        public static int RTATSetRTCTime(DateTime startSendingDate)
        {
            return 0;
        }

        /// <summary>
        /// Gets number of events present in the RTAT list.
        /// </summary>
        /// <param name="ctrlId"></param>
        /// <param name="subsystId"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="numOfEvents"></param>
        /// <returns></returns>
        public static int RTATNumberOfEvents(int ctrlId, int subsystId, String ip, int port, out int numOfEvents)
        {
            // Overload with no time window, which sends plain GetNoOfEvents.
            return RTATNumberOfEvents(null, null, ctrlId, subsystId, ip, port, out numOfEvents);
        }

        /// <summary>
        /// Gets number of events present in the RTAT list. Starts search from "from" date-time stamp until "to" date-time stamp
        /// </summary> 
        /// <param name="fromTime">From</param>
        /// <param name="toTime">To</param>
        /// <param name="ctrlId"></param>
        /// <param name="subsystId"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="numOfEvents"></param>
        /// <returns></returns>
        public static int RTATNumberOfEvents(DateTime? fromTime, DateTime? toTime, int ctrlId, int subsystId, String ip, int port, out int numOfEvents)
        {
            // Set to 0 first, so callers see zero on every failure path.
            numOfEvents = 0;

            var waiter = new AutoResetEvent(false);
            var egtp = new AsyncClient(IPAddress.Parse(ip), port, _encryptionConfiguration);

            // Create instance state
            bool connected = false;
            EGTPResults result = EGTPResults.Failed;

            // Setup event handlers
            egtp.Connected += (sender, args) => { connected = true; waiter.Set(); };
            egtp.NotConnected += (sender, args) => { result = EGTPResults.NoResponse; waiter.Set(); };
            egtp.Disconnected += (sender, args) => { connected = false; result = EGTPResults.NoResponse; waiter.Set(); };

            // Connect
            egtp.Connect();
            waiter.WaitOne(OperationTimeout);

            // Check connectivity
            if (connected)
            {
                var passed = false;
                // Written by the receive handler and copied out only when passed is true at the
                // check, so a reply arriving after the timeout does not reach numOfEvents.
                int numOfEventsTemp = 0;

                // Send
                egtp.DataReceived += (sender, args) =>
                {
                    var dataBytes = ((RcppCommDataReceivedEventArgs)args).Data;
                    var dataString = egtp.Encoding.GetString(dataBytes);
                    // Only replies starting with NoOfEvents= count. Anything else is ignored and
                    // the wait runs to its timeout. NoOfEvents=12 gives 12, and a non-numeric
                    // remainder makes int.Parse throw.
                    if (dataString.StartsWith("NoOfEvents="))
                    {
                        dataString = dataString.Replace("NoOfEvents=", "");
                        numOfEventsTemp = int.Parse(dataString);
                        passed = true;
                        waiter.Set();
                    }
                };

                var command = "GetNoOfEvents";
                // The window is appended only when both bounds are set, giving
                // GetNoOfEventsFrom<from>To<to>. DateTime.ToString() uses the current culture. A
                // single bound on its own is ignored.
                if (fromTime.HasValue && toTime.HasValue)
                {
                    command = command + string.Format("From{0}To{1}",fromTime.ToString(),toTime.ToString());
                }

                egtp.Write(command);
                // Wait for response or timeout
                waiter.WaitOne(OperationTimeout);

                // Check
                if (passed)
                {
                    numOfEvents = numOfEventsTemp;
                    result = EGTPResults.Done;
                }
                else
                    result = EGTPResults.Failed;
            }

            egtp.Dispose();
            egtp.Disconnect();
            return (int)result;
        }

        /// <summary>
        /// Downloads every event with no time window.
        /// </summary>
        public static List<RACSEvent> RTATGetEventsFromTerminal(int ctrlId, int subsystId, String ip, int port, AttTerminalElapsedTime progressCallback)
        {
            return RTATGetEventsFromTerminal(null, null, ctrlId, subsystId, ip, port, progressCallback);

        }

        /// <summary>
        /// Downloads events one at a time. It first asks for the count; then, on a new connection,
        /// it sends GetNextEvent and answers each Event= reply with an acknowledgement that carries
        /// the next request. This continues until NoMoreEvents arrives or a reply gap exceeds
        /// OperationTimeout. It returns the events gathered so far, which is an empty list if the
        /// connection never opened.
        /// </summary>
        public static List<RACSEvent> RTATGetEventsFromTerminal(DateTime? fromTime,DateTime? toTime, int ctrlId, int subsystId, String ip, int port, AttTerminalElapsedTime progressCallback)
        {

            int numOfEvents;
            List<RACSEvent> events = new List<RACSEvent>();
            // RTATGetEventsFromTerminal treats any nonzero result from the count call as failure.
            // That result, or a count of zero, returns an empty list without opening the download
            // connection.
            if ((RTATNumberOfEvents(fromTime,toTime, ctrlId, subsystId, ip, port, out numOfEvents) != 0) || numOfEvents == 0)
            {
                return new List<RACSEvent>();
            }
            else
            {
                // Waits one second between the count connection being closed and the download
                // connection being opened.
                System.Threading.Thread.Sleep(1000);
                var waiter = new AutoResetEvent(false);
                var egtp = new AsyncClient(IPAddress.Parse(ip), port, _encryptionConfiguration);

                // Create instance state
                bool connected = false;
                EGTPResults result = EGTPResults.Failed;

                // Setup event handlers
                egtp.Connected += (sender, args) => { connected = true; waiter.Set(); };
                egtp.NotConnected += (sender, args) => { result = EGTPResults.NoResponse; waiter.Set(); };
                egtp.Disconnected += (sender, args) => { connected = false; result = EGTPResults.NoResponse; waiter.Set(); };

                // Connect
                egtp.Connect();
                waiter.WaitOne(OperationTimeout);

                // Check connectivity
                if (connected)
                {
                    var passed = false;
                    int numOfEventsReceived = 0;
                    // Set by responseTimer when no reply arrives in time; it ends the wait loop
                    // below as a failure.
                    bool responseTimeout = false;
                    // Serializes the receive handler and the timer callback, so the timer cannot
                    // flag a timeout halfway through processing a reply.
                    var responseLock = new Object();

                    // setup response timeout
                    System.Threading.Timer responseTimer = new System.Threading.Timer((state) =>
                    {
                        lock (responseLock)
                        {
                            if (passed)
                                return;

                            responseTimeout = true;
                        }
                    });

                    // Send
                    egtp.DataReceived += (sender, args) =>
                        {
                            lock(responseLock)
                            {
                                var dataBytes = ((RcppCommDataReceivedEventArgs)args).Data;
                                var dataString = egtp.Encoding.GetString(dataBytes);
                                // The six characters of Event= are skipped. The payload after them
                                // is a length-prefixed message: one length byte, that many ASCII
                                // text bytes, then the picture bytes.
                                if (dataString.StartsWith("Event="))
                                {
                                    // read event string
                                    var bytesLength = dataBytes.Length - 6;
                                    byte[] messageBytes = new byte[bytesLength];
                                    Array.Copy(dataBytes, 6, messageBytes, 0, messageBytes.Length);
                                    // A malformed payload gets no acknowledgement and no timer
                                    // reset, so unless another reply arrives the download ends by
                                    // timeout.
                                    if (!IsWellFormedMessage(messageBytes))
                                        return;
                                    var eventString = GetStringFromMessage(messageBytes);
                                    var bitmap = GetBitmapFromMessage(messageBytes);
                                    // The descriptor is null when the message carries no picture
                                    // bytes.
                                    var pictureDescriptor = CreatePictureDescriptor(bitmap);
                                    string id, type;
                                    var newEvent = CreateRacsEventFromString(eventString, out id, out type);
                                    // The parsed event's subsystem is replaced with the subsystId
                                    // argument; the other fields come from the parsed string.
                                    events.Add(new RACSEvent(newEvent.EventDate, subsystId, newEvent.EventPlace,
                                        newEvent.ControllerID, newEvent.UserID, newEvent.EventCode, newEvent.TACode,
                                        pictureDescriptor));

                                    // send acknovledgement
                                    var ack = "GetNextEvent";
                                    if (fromTime.HasValue && toTime.HasValue)
                                    {
                                        ack = ack + string.Format("From{0}To{1}", fromTime.ToString(), toTime.ToString());
                                    }
                                    // The acknowledgement reuses the GetNextEvent command, with
                                    // the window and an _ACK=type/id suffix. Type 2 and id 55 with
                                    // no window give GetNextEvent_ACK=2/55.
                                    ack = ack + string.Format("_ACK={0}/{1}",type,id);
                                    egtp.Write(ack);
                                     
                                    // reset the response timer
                                    responseTimer.Change(OperationTimeout, Timeout.Infinite);

                                    // Progress is measured against the count taken earlier: 3 of
                                    // 12 gives 25. If the terminal sends more events than it
                                    // counted, the percentage goes past 100. Elapsed time is
                                    // always reported as zero.
                                    numOfEventsReceived++;

                                    // progress
                                    if (progressCallback != null)
                                        progressCallback(TimeSpan.FromMilliseconds(0), (int) (100.0d*numOfEventsReceived/numOfEvents), numOfEventsReceived, numOfEvents);

                                }
                                else if (dataString.Equals("NoMoreEvents"))
                                {
                                    // Disarms the timer before passed is set, both under
                                    // responseLock. A timer callback therefore either sees passed
                                    // and returns, or has already set the timeout flag.
                                    responseTimer.Change(Timeout.Infinite,Timeout.Infinite);

                                    // OK,
                                    passed = true;
                                }
                            }

                        };

                    var command = "GetNextEvent";
                    if (fromTime.HasValue && toTime.HasValue)
                    {
                        command = command + string.Format("From{0}To{1}", fromTime.ToString(), toTime.ToString());
                    }
                    // First request; each later request travels inside the acknowledgement of the
                    // previous event.
                    egtp.Write(command);
                    
                    // start response timer
                    responseTimer.Change(OperationTimeout, Timeout.Infinite);

                    // Spins on the calling thread and lets Windows Forms process pending messages
                    // on each pass, until NoMoreEvents sets passed or the timer sets
                    // responseTimeout.
                    while (!passed && !responseTimeout)
                    {
                        Application.DoEvents();
                    }

                    // Check
                    if (passed)
                    {
                        result = EGTPResults.Done;
                    }
                    else
                        result = EGTPResults.Failed;
                }

                egtp.Dispose();
                egtp.Disconnect();
                return events;
            }
        }

        #endregion



        #region Online communication

        /// <summary>
        /// Keeps an open EGTP links with a controller with desired IP address, IP port, subsystem address and controller address. The result of EGTP communication might generate a RACS event.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="subsyst"></param>
        /// <param name="ipAddr"></param>
        /// <param name="ipPort"></param>
        /// <param name="onEventOccuringOnTerminal"></param>
        /// <param name="ctrName"></param>
        public static void DoOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort,EventOccuredOnTerminal onEventOccuringOnTerminal, string ctrName)
        {
            // Replaces the single shared callback, so the last call decides where events from all
            // monitored controllers are delivered.
            _onEventOccuringOnTerminal = onEventOccuringOnTerminal;

            var racsController = new RACSController(ctrName, RACSControllerType.RTAT, addr, ipAddr, ipPort) { Subsystem = subsyst };
            // Each controller starts marked as failed with no ping timer. egtp_Connected flips it
            // to OK and starts pinging.
            var racsControllerCommStatus = new RACSControllerCommStatus { RACSController = racsController, CommunicationFailure = true, DateTimeOfStatusChange = DateTime.Now };


            AsyncClient egtpAsyncClient;
            // DataReceived is not hooked here; egtp_Connected attaches it once the link is up.
            egtpAsyncClient = new AsyncClient(IPAddress.Parse(ipAddr), ipPort, _encryptionConfiguration);
            egtpAsyncClient.Connected += egtp_Connected;
            egtpAsyncClient.NotConnected += egtp_NotConnected;
            egtpAsyncClient.Disconnected += egtp_Disconnected;

            // Requires SetOnlineMode(true) first, because both lists must already exist. Because
            // adding and connecting happen inside the lock, a Connected event raised at once still
            // finds both entries when it takes the lock.
            lock (_onlineEgtpLock)
            {
                RACSControllerCommStatuses.Add(racsControllerCommStatus);
                _onlineEgtpList.Add(egtpAsyncClient);
                egtpAsyncClient.Connect();
            }
        }

        /// <summary>
        /// Handles data pushed on an online link. OnlineEvent= messages become RACSEvents and are
        /// acknowledged. A pong clears the pending ping and pushes the next ping out by
        /// OperationTimeout. The status entry is found by the sender's IP, so two monitored
        /// controllers sharing one IP both map to the first entry.
        /// </summary>
        static void egtp_DataReceived(object sender, EventArgs e)
        {
            // Cheap check outside the lock, repeated inside because SetOnlineMode(false) can clear
            // the flag in between.
            if (!_isOnline)
                return;

            RACSEvent racsEvent = null;

            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;

                var dataArgs = (RcppCommDataReceivedEventArgs)e;
                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;
                // Every stored IP string is parsed again on each message. A stored string that is
                // not a valid address throws here.
                var racsControllerCommStatus = RACSControllerCommStatuses.FirstOrDefault(c => true == Equals(IPAddress.Parse(c.RACSController.IPAddress), dataArgs.EndPoint.Address));
                if (racsControllerCommStatus == null)
                    return;

                var dataString = dataArgs.Encoding.GetString(dataArgs.Data);
                if (dataString.StartsWith("OnlineEvent="))
                {
                    // read event string
                    var bytesLength = dataArgs.Data.Length - 12;
                    byte[] messageBytes = new byte[bytesLength];
                    Array.Copy(dataArgs.Data, 12, messageBytes, 0, messageBytes.Length);
                    // A malformed message is dropped without an acknowledgement.
                    if (!IsWellFormedMessage(messageBytes))
                        return;
                    var eventString = GetStringFromMessage(messageBytes);
                    var bitmap = GetBitmapFromMessage(messageBytes);
                    var pictureDescriptor = CreatePictureDescriptor(bitmap);
                    string id, type;
                    var newEvent = CreateRacsEventFromString(eventString, out id, out type);
                    // The subsystem comes from the registered controller, not from the event text.
                    racsEvent = new RACSEvent(newEvent.EventDate, racsControllerCommStatus.RACSController.Subsystem, newEvent.EventPlace,
                        newEvent.ControllerID, newEvent.UserID, newEvent.EventCode, newEvent.TACode, pictureDescriptor);

                    // send acknovledgement
                    var acknowledgement = string.Format("ACK={0}/{1}", type, id);
                    (sender as AsyncClient).Write(acknowledgement);

                }
                else if (dataString.Equals("pong"))
                {
                    // A pong that arrives after the ping timer is gone, because the link failed or
                    // was stopped, is ignored.
                    if (racsControllerCommStatus.PingTimer == null)
                        return;
                    racsControllerCommStatus.WaitingForPing = false;
                    // Clearing WaitingForPing before the timer next fires makes that tick send a
                    // fresh ping instead of declaring failure. Re-arming gives another full
                    // OperationTimeout.
                    racsControllerCommStatus.PingTimer.Change(OperationTimeout, System.Threading.Timeout.Infinite);
                }

            }

            // The callback is called outside the lock, so its work does not hold up the other
            // online handlers.
            if (false == _isOnline || null == _onEventOccuringOnTerminal || null == racsEvent)
                return;

            _onEventOccuringOnTerminal(racsEvent);

        }

        /// <summary>
        /// Runs when a connect attempt fails. It raises a communication-error event only on the
        /// change from OK to failed. It then replaces the client with a new one for the same
        /// endpoint and connects it, so attempts keep repeating until one succeeds or monitoring
        /// stops.
        /// </summary>
        static void egtp_NotConnected(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;

            RACSEvent racsEvent = null;

            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;
                var connArgs = (RcppCommConnectionEventArgs)e;
                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;
                var racsControllerCommStatus = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), connArgs.EndPoint.Address) == true);
                // Controllers already marked failed raise no further error event. This includes
                // newly added ones, which start failed.
                if (null != racsControllerCommStatus && racsControllerCommStatus.CommunicationFailure == false)
                {
                    // first sign of communcation failure
                    racsControllerCommStatus.CommunicationFailure = true;
                    racsControllerCommStatus.DateTimeOfStatusChange = DateTime.Now;
                    // The ping timer may not exist yet, so it is stopped only when present.
                    if (null != racsControllerCommStatus.PingTimer)
                        racsControllerCommStatus.PingTimer.Change(Timeout.Infinite, System.Threading.Timeout.Infinite);
                    racsControllerCommStatus.WaitingForPing = false;

                    // The controller field of the error event is the ReaderId from the registered
                    // controller's Configuration.
                    racsEvent = new RACSEvent(DateTime.Now, racsControllerCommStatus.RACSController.Subsystem, RACSEventSource.SYSTEM, racsControllerCommStatus.RACSController.Configuration.ReaderId, 0, (int)RacsEventCode.SFT_RaySemCommErr, 0, null);
                }
                // remove the existing device from the list and add a new one inits place
                var egtpOnList = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(connArgs.EndPoint.Address));
                if (null != egtpOnList)
                {
                    egtpOnList.Dispose();
                    egtpOnList.Disconnect();

                    _onlineEgtpList[_onlineEgtpList.IndexOf(egtpOnList)] = egtpOnList = new AsyncClient(connArgs.EndPoint.Address, connArgs.EndPoint.Port, _encryptionConfiguration);
                    egtpOnList.Connected += egtp_Connected;
                    egtpOnList.NotConnected += egtp_NotConnected;
                    egtpOnList.Disconnected += egtp_Disconnected;

                    egtpOnList.Connect();
                }
            }

            if (false == _isOnline || null == _onEventOccuringOnTerminal || null == racsEvent)
                return;

            _onEventOccuringOnTerminal(racsEvent);

        }

        /// <summary>
        /// Same as egtp_NotConnected, except that on the change from OK to failed it also stops and
        /// disposes the ping timer and clears it. It then rebuilds the client for the endpoint.
        /// </summary>
        static void egtp_Disconnected(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;

            RACSEvent racsEvent = null;

            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;

                var connArgs = (RcppCommConnectionEventArgs)e;
                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;
                var racsControllerCommStatus = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), connArgs.EndPoint.Address) == true);
                if (null != racsControllerCommStatus && racsControllerCommStatus.CommunicationFailure == false)
                {
                    // first sign of communcation failure
                    racsControllerCommStatus.CommunicationFailure = true;
                    racsControllerCommStatus.DateTimeOfStatusChange = DateTime.Now;
                    racsEvent = new RACSEvent(DateTime.Now, racsControllerCommStatus.RACSController.Subsystem, RACSEventSource.SYSTEM, racsControllerCommStatus.RACSController.Configuration.ReaderId, 0, (int)RacsEventCode.SFT_RaySemCommErr, 0, null);
                    racsControllerCommStatus.WaitingForPing = false;
                    racsControllerCommStatus.PingTimer.Change(Timeout.Infinite, System.Threading.Timeout.Infinite);
                    racsControllerCommStatus.PingTimer.Dispose();
                    racsControllerCommStatus.PingTimer = null;
                }
                // The rebuilt client takes the old one's list slot, keeping one client per
                // controller.
                var egtpOnList = _onlineEgtpList.FirstOrDefault(egtpos => egtpos.IpAddress.Equals(connArgs.EndPoint.Address));
                egtpOnList.Dispose();
                egtpOnList.Disconnect();

                _onlineEgtpList[_onlineEgtpList.IndexOf(egtpOnList)] = egtpOnList = new AsyncClient(connArgs.EndPoint.Address, connArgs.EndPoint.Port, _encryptionConfiguration);
                egtpOnList.Connected += egtp_Connected;
                egtpOnList.NotConnected += egtp_NotConnected;
                egtpOnList.Disconnected += egtp_Disconnected;

                egtpOnList.Connect();
            }

            if (false == _isOnline || null == _onEventOccuringOnTerminal || null == racsEvent)
                return;

            _onEventOccuringOnTerminal(racsEvent);

        }



        /// <summary>
        /// Runs when a link opens. It marks the controller OK and raises an OK event on every
        /// connect, not only after a failure. It then attaches DataReceived, sends
        /// StartOnlineMonitoring and starts the ping timer.
        /// </summary>
        static void egtp_Connected(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;

            RACSEvent racsEvent = null;

            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;

                var connArgs = (RcppCommConnectionEventArgs)e;
                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;
                var racsControllerCommStatus = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), connArgs.EndPoint.Address) == true);
                if (racsControllerCommStatus != null)
                {
                    racsControllerCommStatus.CommunicationFailure = false;
                    racsControllerCommStatus.DateTimeOfStatusChange = DateTime.Now;
                    racsEvent = new RACSEvent(DateTime.Now, racsControllerCommStatus.RACSController.Subsystem, RACSEventSource.SYSTEM, racsControllerCommStatus.RACSController.Configuration.ReaderId, 0, (int)RacsEventCode.SFT_RaySemCommOk, 0, null);

                    // start receiving online events
                    var egtpClient = _onlineEgtpList.FirstOrDefault(egtpOnList => egtpOnList.IpAddress.Equals(connArgs.EndPoint.Address));
                    // Attached here on the client that just connected; each rebuilt client gets
                    // its own subscription when it connects.
                    egtpClient.DataReceived +=egtp_DataReceived;
                    egtpClient.Write("StartOnlineMonitoring");

                    // start ping test
                    racsControllerCommStatus.WaitingForPing = false;
                    // Ping cycle. Each OperationTimeout the timer either sends ping and sets
                    // WaitingForPing, or, if the last ping is still unanswered, declares failure,
                    // disposes the timer and rebuilds the client. A pong in between clears the
                    // flag. Example: ping at 5 s, no pong, failure at 10 s.
                    racsControllerCommStatus.PingTimer = new System.Threading.Timer((ignore) =>
                        {
                            if (!_isOnline)
                                return;

                            RACSEvent racsEventLocal = null;
                            lock (_onlineEgtpLock)
                            {
                                // A stopped controller's timer is disposed and cleared.
                                if (!_isOnline || racsControllerCommStatus.PingTimer == null)
                                    return;
                                // Reached on the tick after a ping was sent, meaning no pong
                                // arrived within OperationTimeout.
                                if (racsControllerCommStatus.WaitingForPing) // if there is still no answer to ping
                                {
                                    // mark the failure
                                    racsControllerCommStatus.CommunicationFailure = true;
                                    racsControllerCommStatus.DateTimeOfStatusChange = DateTime.Now;
                                    racsEventLocal = new RACSEvent(DateTime.Now, racsControllerCommStatus.RACSController.Subsystem, RACSEventSource.SYSTEM, racsControllerCommStatus.RACSController.Configuration.ReaderId, 0, (int)RacsEventCode.SFT_RaySemCommErr, 0, null);
                                    racsControllerCommStatus.WaitingForPing = false;
                                    racsControllerCommStatus.PingTimer.Change(Timeout.Infinite, System.Threading.Timeout.Infinite);
                                    racsControllerCommStatus.PingTimer.Dispose();
                                    racsControllerCommStatus.PingTimer = null;
                                    // Rebuilds the client in the same list slot. The new client's
                                    // Connected event creates a fresh ping timer.
                                    var egtpOnList = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(connArgs.EndPoint.Address));
                                    egtpOnList.Dispose();
                                    egtpOnList.Disconnect();

                                    _onlineEgtpList[_onlineEgtpList.IndexOf(egtpOnList)] =
                                        egtpOnList =
                                        new AsyncClient(connArgs.EndPoint.Address, connArgs.EndPoint.Port,
                                            _encryptionConfiguration);
                                    egtpOnList.Connected += egtp_Connected;
                                    egtpOnList.NotConnected += egtp_NotConnected;
                                    egtpOnList.Disconnected += egtp_Disconnected;

                                    egtpOnList.Connect();
                                }
                                else
                                {
                                    // send ping
                                    var egtpOnList = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(connArgs.EndPoint.Address));
                                    // If no client is listed for the endpoint, no ping is sent and
                                    // the timer is not re-armed, so the cycle stops.
                                    if (null != egtpOnList)
                                    {
                                        racsControllerCommStatus.WaitingForPing = true;
                                        egtpOnList.Write("ping");
                                        if (racsControllerCommStatus.PingTimer != null)
                                            racsControllerCommStatus.PingTimer.Change(OperationTimeout, System.Threading.Timeout.Infinite);
                                    }
                                }
                            }

                            // The failure event is raised outside the lock, like in the other
                            // handlers.
                            if (false == _isOnline || null == _onEventOccuringOnTerminal || null == racsEventLocal)
                                return;

                            _onEventOccuringOnTerminal(racsEventLocal);
                        }, connArgs.EndPoint, OperationTimeout, System.Threading.Timeout.Infinite);

                }
            }

            if (false == _isOnline || null == _onEventOccuringOnTerminal || null == racsEvent)
                return;

            _onEventOccuringOnTerminal(racsEvent);
        }

        /// <summary>
        /// Closes the EGTP link with a controller with desired IP address, IP port, subsystem address and controller address.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="subsyst"></param>
        /// <param name="ipAddr"></param>
        /// <param name="ipPort"></param>
        public static void StopOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort)
        {
            // Stop RACS controller EGTP client
            var egtpOnList = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(IPAddress.Parse(ipAddr)));
            // Nothing happens unless both a client with this address and a status entry are found.
            // The status match compares the stored IP string with ipAddr as text, not as parsed
            // addresses.
            if (null == egtpOnList)
                return;
            var racsControllerCommStatus = RACSControllerCommStatuses.FirstOrDefault(c => Equals(c.RACSController.IPAddress, ipAddr) == true);
            if (null == racsControllerCommStatus)
                return;

            egtpOnList.Dispose();

            lock (_onlineEgtpLock)
            {
                // Once both entries are removed, handlers that look this controller up find no
                // status entry and raise no event for it.
                _onlineEgtpList.Remove(egtpOnList);
                RACSControllerCommStatuses.Remove(racsControllerCommStatus);

                // StopOnlineMonitoring is written only while the link is marked up; a failed link
                // is not sent anything.
                if (false == racsControllerCommStatus.CommunicationFailure)
                {
                    egtpOnList.Write("StopOnlineMonitoring");
                    egtpOnList.Disconnect();
                }

                // Disposing and clearing the timer inside the lock pairs with the null check in
                // the ping callback, so a tick already queued returns without acting.
                if (racsControllerCommStatus.PingTimer != null)
                {
                    racsControllerCommStatus.PingTimer.Change(Timeout.Infinite, System.Threading.Timeout.Infinite);
                    racsControllerCommStatus.PingTimer.Dispose();
                    racsControllerCommStatus.PingTimer = null;
                }
            }
        }

        #endregion






        // Some helper functions
        #region Helper functions

        /// <summary>
        /// Turns racs event string from controller into RACSEvent variable.
        /// </summary>
        /// <param name="racsEventString"></param>
        /// <param name="sqlid">sql event id</param>
        /// <param name="type">event type</param>
        /// <returns></returns>
        public static RACSEvent CreateRacsEventFromString(string racsEventString, out string sqlid, out string type)
        {
            // Expects "TYPE=<t>;ID=<n>;<event fields>", and both prefixes are removed with
            // Replace. "TYPE=2;ID=55;rest" gives type 2, sqlid 55 and the text "rest" for the
            // RACSEvent constructor. A string without ';' throws IndexOutOfRangeException.
            sqlid = racsEventString.Split(';')[1];
            type = racsEventString.Split(';')[0];

            racsEventString = racsEventString.Replace(sqlid + ";", "");
            racsEventString = racsEventString.Replace(type + ";", "");
            sqlid = sqlid.Replace("ID=", "");
            type = type.Replace("TYPE=", "");

            RACSEvent newEvent = new RACSEvent(racsEventString);
            return newEvent;
        }

        /// <summary>
        /// Turn a byte array into real driver bitmap.
        /// </summary>
        /// <param name="bitmap">Bitmap byte array</param>
        /// <returns></returns>
        public static PictureDescriptor CreatePictureDescriptor(byte[] bitmap)
        {
            // Returns null for an empty array, so events without a picture carry no descriptor.
            // Otherwise it gives the picture a new GUID-named .tmp path in the temp folder.
            PictureDescriptor picDesc = null;
            if (bitmap.Length > 0)
            {
                var fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmp");
                picDesc = new PictureDescriptor(fileName, bitmap);
            }
            return picDesc;
        }

        /// <summary>
        /// Finds the substring defined with the first byte and then copies the part of full byte array which contains the bitmap.
        /// </summary>
        /// <param name="data">Byte data</param>
        /// <returns></returns>
        public static byte[] GetBitmapFromMessage(byte[] data)
        {
            // Layout: byte 0 is the text length N, bytes 1 to N are the text, and the rest is the
            // picture. Ten bytes with data[0] = 4 give start 5 and five picture bytes. A length
            // byte past the end clamps start to the array length and yields an empty array.
            if (data == null || data.Length == 0)
                return new byte[0];

            byte strLenth = data[0];
            int start = Math.Min(1 + strLenth, data.Length);
            byte[] bitmapBytes = new byte[data.Length - start];
            Array.Copy(data, start, bitmapBytes, 0, bitmapBytes.Length);
            return bitmapBytes;
        }

        /// <summary>
        /// Accepts a message only if the length byte fits in the bytes after it. A five-byte array
        /// allows data[0] up to 4. The single byte [4] is rejected, while [0] alone is accepted as
        /// empty text with no picture.
        /// </summary>
        private static bool IsWellFormedMessage(byte[] data)
        {
            return data != null && data.Length > 0 && data[0] <= data.Length - 1;
        }

        /// <summary>
        /// Finds the substring defined with the first byte and then copies the part of full byte array which contains the racs message.
        /// </summary>
        /// <param name="data">Byte data</param>
        /// <returns></returns>
        public static string GetStringFromMessage(byte[] data)
        {
            // Clamps the text length to the bytes actually present, so a short array yields the
            // text that is there instead of throwing. Bytes are decoded as ASCII, so values above
            // 127 come out as '?'.
            if (data == null || data.Length == 0)
                return string.Empty;

            int dataLength = Math.Min((int)data[0], data.Length - 1);
            byte[] dataBytes = new byte[dataLength];
            Array.Copy(data, 1, dataBytes, 0, dataLength);
            var messageString = System.Text.Encoding.ASCII.GetString(dataBytes);
            return messageString;
        }

        #endregion


        #region Miscellaneous

        public static bool PingTest()
        {
            return true;
        }

        public static void SetTestMode(bool testMode)
        {

        }

        public static bool TestMode
        {
            get { return false; }
        }

        public static void SetRacsDebug(bool debug)
        {

        }

        /// <summary>
        /// Turning online mode on creates new, empty client and status lists. Turning it off clears
        /// the flag first, so handlers already past their outer check stop at the inner one, then
        /// clears the callback under the lock.
        /// </summary>
        public static void SetOnlineMode(bool onlineMode, string commPassw, int ipPort)
        {
            if (onlineMode)
            {
                // Must run before DoOnlineMonitoring and the online handlers, which add to and
                // search these lists.
                _onlineEgtpList = new List<AsyncClient>();
                RACSControllerCommStatuses = new List<RACSControllerCommStatus>();
                _isOnline = true;
            }
            else
            {
                _isOnline = false;
                // Clearing the callback under the lock waits for any handler still inside its
                // locked section.
                lock (_onlineEgtpLock)
                {
                    _onEventOccuringOnTerminal = null;
                }
            }
        }

        #endregion



        /// <summary>
        /// Does fake event filling for simulation and test purposes!
        /// </summary>
        /// <param name="address"></param>
        /// <param name="subsystemId"></param>
        /// <param name="hmany"></param>
        /// <param name="progressCallback"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public static int FillUpTestEventsList(int address, int subsystemId, int hmany, AttTerminalElapsedTime progressCallback, bool now)
        {
            return 0;
        }


    }
}
