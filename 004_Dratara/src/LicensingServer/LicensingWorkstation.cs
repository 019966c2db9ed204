/*
 * Talks to a network license server over WCF net.tcp to check, register and query this
 * workstation's license, identifying the machine by its first IPv4 address. SetRLSClient, or a
 * read of RLSClient, must follow setting LicServerEndPoint, because each server call first needs a
 * non-null client and otherwise returns false. CheckLicense also records its outcome in
 * Program.ProgramLicense and opens the shared event subscriber host on port 9010. Numeric result
 * codes from the server become message boxes in HandleRetValueFromServer.
 */
using System;
using System.ServiceModel;
using System.Xml;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;
using Dratara.Licensing;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.ServiceReference1;
using Dratara.TimeAndAttendance.OnlineModeHandling;

namespace Dratara.LicensingServer
{
    public class LicensingWorkstation
    {
        ILicensingResponseHandler _handler;
        private EndpointAddress _endpointAddress;

        public IPEndPoint LicServerEndPoint { get; set; }
        public int MaxWorkstations { get; set; }
        public string ThisIP { get; set; }

        // do identyfikacji wersji komunikatu
        private const int REQUEST_XML_VERSION = 2;

        /// <summary>
        /// Only IPv4 addresses of the local host are considered; the first becomes ThisIP, which is
        /// sent with each request, and loopback is used when there is none.
        /// </summary>
        public LicensingWorkstation(ILicensingResponseHandler handler)
        {
            IPAddress[] addrArray = Array.FindAll(Dns.GetHostEntry(string.Empty).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
            if (addrArray.Length > 0)
            {
                ThisIP = addrArray[0].ToString();
            }
            else
            {
                ThisIP = "127.0.0.1";
            }
            _handler = handler;
        }
        /// <summary>
        /// Returns without an endpoint, leaving any earlier client in place; otherwise builds a new
        /// client with security off and 10-second send and receive timeouts.
        /// </summary>
        public void SetRLSClient()
        {
            if (LicServerEndPoint == null) return;

            _endpointAddress = new EndpointAddress((String.Format("net.tcp://{0}:{1}/Dratara.LicensingServer/RCP2NetworkedWSMgrWCF/", LicServerEndPoint.Address.ToString(), LicServerEndPoint.Port.ToString())));

            NetTcpBinding tcpNetBinding = new NetTcpBinding(SecurityMode.None);
            NetTcpSecurity s = tcpNetBinding.Security;
            tcpNetBinding.SendTimeout = new TimeSpan(0, 0, 10);    //10 sec
            tcpNetBinding.ReceiveTimeout = new TimeSpan(0, 0, 10);    //10 sec
            _rlsClient = new RCP2NetworkedWSMgrWCFClient(tcpNetBinding, _endpointAddress);
        }
        private RCP2NetworkedWSMgrWCFClient _rlsClient;
        public RCP2NetworkedWSMgrWCFClient RLSClient
        {
            // Every read discards the current client and builds a new one, so the getter returns
            // null whenever LicServerEndPoint is null, and the other methods then refuse to run.
            get
            {
                _rlsClient = null;
                SetRLSClient();
                return _rlsClient;
            }
        }

        /// <summary>
        /// Asks the server for this workstation's status, then whether its hardware key is
        /// registered and active; a false hardware check returns false before any result code is
        /// looked at, including -4.
        /// </summary>
        public bool CheckLicense(String productKey, String workstationID, Boolean silent, Version applicationVersion)
        {
            if (LicServerEndPoint == null) return false;
            if (_rlsClient == null) return false;

            int maxWSCount = 0;
            // maxWSCount is filled by the server through the ref argument and used only when ret
            // is 0.
            int ret = _rlsClient.CheckLicense(workstationID, productKey, ref maxWSCount, ThisIP, false);
            // następne wywołanie sprawdza dwie rzeczy: 1. czy na serwerze licencji jest zarejestrowany klucz sprzętowy i 2. czy klucz ten jest aktywny
            bool hwkRegisteredOnLicenseManager = _rlsClient.CheckHWKeyConnection();
            if (!hwkRegisteredOnLicenseManager)
                return false;

            // Sets the ResetLicense setting and returns false without opening the event host.
            if (ret == -4) //-4 = nie zarejestrowany workstation - trzeba się zarejestrować na początek jak każdy grzeczny workstation
            {
                Dratara.Properties.Settings.Default.ResetLicense = true;
                return false;
            }

            // Sprawdzenie czy komputer będzie wewnętrznym serwerem zdarzeń (ewentualnie komputerem zdalnym)
            string addrBaseString;
            Uri baseAddress;
		    // Both branches open the same subscriber host on ThisIP port 9010; only a
		    // communication server also gets its StationType set. The host is opened once and
		    // reused while Program.EventSubscriberHost is non-null.
		    if (_rlsClient.AmICommunicationServer(ThisIP))
            {
                Program.ProgramLicense.StationType = WorkstationType.NetworkedCommunicationServer;
                try
                {
                    addrBaseString = string.Format("net.tcp://{0}:{1}/Dratara.TimeAndAttendance.OnlineModeHandling.EventOnTerminalClients/EventOnTerminalSubscriberSvc/", ThisIP, "9010");
                    baseAddress = new Uri(addrBaseString);
                    if (Program.EventSubscriberHost == null)
                    {
                        Program.EventSubscriberHost = new ServiceHost(typeof(TimeAndAttendance.OnlineModeHandling.EventOnTerminalClients.EventOnTerminalSubscriberSvc), baseAddress);
                        Program.EventSubscriberHost.Open();
                    }
                }
                catch (Exception ex)
                {
                    Program.EventSubscriberHost.Abort();
                    Program.EventSubscriberHost = null;    
                    System.Windows.Forms.MessageBox.Show("Error = " + ex.Message);
                }
            }
            else
            {
                try
                {
                    addrBaseString = string.Format("net.tcp://{0}:{1}/Dratara.TimeAndAttendance.OnlineModeHandling.EventOnTerminalClients/EventOnTerminalSubscriberSvc/", ThisIP, "9010");
                    baseAddress = new Uri(addrBaseString);
                    if (Program.EventSubscriberHost == null)
                    {
                        Program.EventSubscriberHost = new ServiceHost(typeof(TimeAndAttendance.OnlineModeHandling.EventOnTerminalClients.EventOnTerminalSubscriberSvc), baseAddress);
                        Program.EventSubscriberHost.Open();
                    }
                }
                catch (Exception ex)
                {
                    Program.EventSubscriberHost.Abort();
                    Program.EventSubscriberHost = null;
                    System.Windows.Forms.MessageBox.Show("Error = " + ex.Message);
                }
            }

            // Example: ret 0 with maxWSCount 5 sets LicenseOK and MaxWorkstations to 5; ret -2
            // sets LicenseStatusUnknown, shows the limit message unless silent, and zeroes the
            // limit.
            if (ret == 0)
            {
                Program.ProgramLicense.LicenseServerResponse = LicenseServerResponse.LicenseOK;
                MaxWorkstations = maxWSCount;
                return true;
            }
            else if (ret == -2)
            {
                Program.ProgramLicense.LicenseServerResponse = LicenseServerResponse.LicenseStatusUnknown;
                if (!silent)
                {
                    HandleRetValueFromServer(-2);
                }
                MaxWorkstations = 0;
                return false;
            }
            else if (ret == -5)
            {
                // For -5 MaxWorkstations keeps its previous value, unlike the -2 and fallback
                // branches.
                Program.ProgramLicense.LicenseServerResponse = LicenseServerResponse.HWKeyNotConnected;
                return false;
            }
            else
            {
                // Any other code, e.g. -3 or -6, only zeroes the limit; LicenseServerResponse
                // stays as it was and no message is shown.
                MaxWorkstations = 0;
                return false;
            }
        }

        /// <summary>
        /// The server may update productkey and maxWSCount through the ref parameters; a nonzero
        /// code always shows its message, since there is no silent flag here.
        /// </summary>
        public Boolean AddWorkstationToServer(ref String productkey, ref int maxWSCount, String workstationID)
        {
            if (LicServerEndPoint == null) return false;
            if (_rlsClient == null) return false;

            int ret = _rlsClient.AddWSToLicensingServer(workstationID, ref productkey, ref maxWSCount, ThisIP, DateTime.Now);
            if (ret == 0)
            {
                return true;
            }
            else
            {
                HandleRetValueFromServer(ret);
                return false;
            }
        }

        /// <summary>
        /// Registers first and then checks; the registration result is overwritten, so the answer
        /// depends only on the CheckLicense code being 0, and no message is shown.
        /// </summary>
        public Boolean CheckIfThisWSIsRegistered(ref String productkey, ref int maxWSCount, String workstationID)
        {
            if (LicServerEndPoint == null) return false;
            if (_rlsClient == null) return false;

            int ret = _rlsClient.AddWSToLicensingServer(workstationID, ref productkey, ref maxWSCount, ThisIP, DateTime.Now);
            ret = _rlsClient.CheckLicense(workstationID, productkey, ref maxWSCount, ThisIP, false);
            if (ret == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // Komunikaty serwera licencji odczytywane na podstawie zwróconego numeru ("-x").
        private void HandleRetValueFromServer(int retvalue)
        {
            // Codes without a case, such as 0 or -1, show nothing.
            switch (retvalue)
            {
                case -2: //Przekroczona liczba stacji roboczych na serwerze licencji
                    System.Windows.Forms.MessageBox.Show("Przekroczona liczba stacji roboczych na serwerze licencji.");
                    break;
                case -3: //Licencja na serwerze licencji jest nieaktywna
                    System.Windows.Forms.MessageBox.Show("Licencja na serwerze licencji jest nieaktywna.");
                    break;
                case -4: //Serwer odmawia przydzielenia licencji tej stacji roboczej, ponieważ nigdy się nie zarejestrowała
                    System.Windows.Forms.MessageBox.Show("Serwer odmawia przydzielenia licencji tej stacji roboczej, ponieważ nigdy się nie zarejestrowała.");
                    break;
                case -5: //Na serwerze licencji nie ma kontaktu z kluczem sprzętowym potrzebnym do działania aplikacji
                    System.Windows.Forms.MessageBox.Show("Na serwerze licencji nie ma kontaktu z kluczem sprzętowym potrzebnym do działania aplikacji!");
                    break;
                case -6: //Na serwerze licencji nie dodano żadnej licencji programu RCP Master
                    System.Windows.Forms.MessageBox.Show("Na serwerze licencji nie dodano żadnej licencji programu RCP Master!");
                    break;
                case -10: //Na serwerze licencji nie skonfigurowano klucza sprzętowego
                    System.Windows.Forms.MessageBox.Show("Serwer licencji nie został prawidłowo skonfigurowany. Sprawdź, czy skonfigurowano klucz sprzętowy i czy właściwie go podłączono!");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Reads license data from the XML format and notifies the handler about the results
        /// </summary>
        private Boolean HandleResponse(XmlDocument responseXml, Boolean silent)
        {
            // The type element may hold an enum name or a number; a number outside the enum
            // reaches the default branch below and throws NotSupportedException, and a missing
            // element throws NullReferenceException.
            ResponseType responseType = (ResponseType)Enum.Parse(typeof(ResponseType), responseXml.DocumentElement["type"].InnerText);
            int version = Int32.Parse(responseXml.DocumentElement["version"].InnerText);
            XmlNode paramsNode = responseXml.DocumentElement["params"];

            // Both
            String productKey = String.Empty;
            String activationKey = String.Empty;
            Byte maxUsers = 0;
            Byte maxWorkstations = 0;
            String licenseOwnerInfo = String.Empty;

            // Only the three license-carrying types read params; each child must exist, and
            // maxUsers and maxWorkstations must lie in 0–255 or Byte.Parse throws.
            switch (responseType)
            {
                case ResponseType.LicenseOKWorkstationAdded:
                case ResponseType.LicenseOK:
                case ResponseType.MaxWorkstations:
                    productKey = paramsNode["productKey"].InnerText;
                    activationKey = paramsNode["activationKey"].InnerText;
                    maxUsers = Byte.Parse(paramsNode["maxUsers"].InnerText);
                    maxWorkstations = Byte.Parse(paramsNode["maxWorkstations"].InnerText);
                    licenseOwnerInfo = paramsNode["licenseOwnerInfo"].InnerText;
                    break;
                case ResponseType.LicenseNotFound:
                case ResponseType.LicenseOKUnknownWorkstation:
                    break;
                default:
                    throw new NotSupportedException();
            }

            // silent suppresses only the handler callbacks; true is returned just for
            // LicenseOKWorkstationAdded and LicenseOK, so MaxWorkstations yields false although it
            // carries license data.
            switch (responseType)
            {
                case ResponseType.LicenseOKWorkstationAdded:
                    if (!silent)
                    {
                        _handler.LicenseOKWorkstationAdded(productKey, activationKey, maxUsers, maxWorkstations, licenseOwnerInfo);
                    }
                    return true;
                case ResponseType.LicenseOK:
                    if (!silent)
                    {
                        _handler.LicenseOK(productKey, activationKey, maxUsers, maxWorkstations, licenseOwnerInfo);
                    }
                    return true;
                case ResponseType.LicenseNotFound:
                    if (!silent)
                    {
                        _handler.LicenseNotFound();
                    }
                    break;
                case ResponseType.MaxWorkstations:
                    if (!silent)
                    {
                        _handler.MaxWorkstations(productKey, maxWorkstations, licenseOwnerInfo);
                    }
                    break;
                case ResponseType.LicenseOKUnknownWorkstation:
                    if (!silent)
                    {
                        _handler.LicenseOKUnknownWorkstation();
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Explicit values make numeric type strings parse to fixed members.
        /// </summary>
        enum ResponseType
        {
            LicenseOKWorkstationAdded = 0,
            LicenseOK = 1,
            LicenseNotFound = 2,
            MaxWorkstations = 3,
            LicenseOKUnknownWorkstation = 4
        }

        /// <summary>
        /// Same guards as the other calls; the server alone decides whether this workstation may
        /// use the restricted functions.
        /// </summary>
        internal bool GetRightTostartFunctions(string workStationIdentifier, string productkey)
        {
            if (LicServerEndPoint == null) return false;
            if (_rlsClient == null) return false;

            return _rlsClient.CheckRightToRestrictedFunctions(workStationIdentifier, ThisIP, productkey);
        }
    }
}
