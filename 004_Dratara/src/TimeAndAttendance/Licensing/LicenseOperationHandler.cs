/*
 * Runs the program's licensing dialogs and checks: the user can enter a single-workstation product
 * key, take a multi-workstation licence from a license server, import a licence file, or fall back
 * to an evaluation copy registered through a web service. The current licence is kept in _ld,
 * which the entry methods create or replace and save to _filename, and which ActivateLicense,
 * CheckActivationKey and ValidateWorkstationLicense then read. This object is handed to
 * LicensingWorkstation as its response handler, so the callbacks at the end write the server's
 * answer into _ld and, in all but LicenseOKWorkstationAdded, into Program.ProgramLicense too.
 * EvaluateCopy reads EvaluationPossible, which is false until GetExpiredDateOfEvaluation sets it,
 * so that method has to run first for an evaluation copy to be usable.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Dratara.Licensing;
using Dratara.TimeAndAttendance.Forms;
using Dratara.TimeAndAttendance.Strings;
using Dratara.LicensingServer;
using Dratara.TimeAndAttendance;

namespace Dratara.TimeAndAttendance.Licensing
{
    /// <summary>
    /// Implementuje operacje związane z obsługą licencji
    /// </summary>
    public class LicenseOperationHandler : ILicensingResponseHandler
    {
        /// <summary>
        /// Licence file path that every entry method saves _ld to; it is also passed to
        /// ActivatingForm.
        /// </summary>
        private string _filename;

        // Czy program wykonuje KOPIĘ ocenną/wersja SHAREWARE ?
        private bool evaluationPossible = false;
// ReSharper disable InconsistentNaming
        public bool EvaluationPossible { get => evaluationPossible; set => evaluationPossible = value; }
// ReSharper restore InconsistentNaming

        // Wersja oprogramowania
        private Version applicationVersion;

        /// <summary>
        /// Sent to the server with the CheckLicense call in ValidateWorkstationLicense; it stays
        /// null unless a caller sets it.
        /// </summary>
        internal Version ApplicationVersion { get => applicationVersion; set => applicationVersion = value; }

        /// <summary>
        /// Default address for OrderLicenseOnline; the only constructor always replaces it with its
        /// lnk argument.
        /// </summary>
        private string _link = "http://www.vendor.example/time_and_attendance.html";
        private string _productkey = string.Empty;
        /// <summary>
        /// The licence being worked on. It is null until EnterLicense, ImportLicenseFile or the
        /// LicenseData setter fills it, and ValidateWorkstationLicense, ActivateLicense and the
        /// response callbacks need it set before they run.
        /// </summary>
        private LicensingData _ld = null;
        /// <summary>
        /// Length of a single-workstation licence. EnterSingleWorkstationKey sets ExpiredDate to
        /// now plus this many days, so a key entered on day D expires on day D+30.
        /// </summary>
        private int _activationDays = 30;
        /// <summary>
        /// Hardware key. It is passed by reference to ActivationKey.ValidateKey, so that call can
        /// change it, and ActivateLicense can also fill it from the stored serial.
        /// </summary>
        private string _hwkey = string.Empty;


        public LicenseOperationHandler(string lnk, string fname)
        {
            _link     = lnk;
            _filename = fname;
        }

        //--------------------------------------------------------------

        public void OrderLicenseOnline()
        {
            // Hands _link to the shell, which opens it with its default handler.
            Process.Start(_link); 
        }

        public LicensingData EnterLicense()
        {
            LicenseTypeChoiceForm licenseTypeChoiceForm = new LicenseTypeChoiceForm();
            // The choice form decides the licence kind; if it is cancelled, null is returned and
            // nothing is saved.
            if (licenseTypeChoiceForm.ShowDialog() == DialogResult.OK)
            {
                if (licenseTypeChoiceForm.SingleWorkstationVersion)
                {
                    return EnterSingleWorkstationKey();
                }
                else
                {
                    // Any choice other than single workstation takes the license-server path.
                    return EnterMultistationLicense();
                }                
            }
            return null;
        }

        public LicensingData ImportLicenseFile()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                ofd.Filter           = Strings.Misc.m900;
                ofd.Title            = Strings.Misc.m901;

                if(ofd.ShowDialog() == DialogResult.OK)
                {
                    // The loaded licence replaces _ld and is written to _filename at once, so the
                    // licence file now holds the imported data.
                    _ld = LicensingDataTool.LoadLicensingData(ofd.FileName);
                    LicensingDataTool.SaveLicensingData(_ld, _filename);
                    return _ld;    
                }
                return null;
            }
            catch
            {
                // Any exception while loading or saving ends here with one message and a null
                // result. If loading was what failed, _ld keeps its old value.
                MessageBox.Show(string.Format(Strings.Misc.m902, Environment.NewLine), Strings.Misc.m113,
                    MessageBoxButtons.OK);
                return null;
            }
            
        }


        /// <summary>
        /// Sprawdza licencję stanowiska na serwerze licencji
        /// </summary>
        public bool ValidateWorkstationLicense(bool tryadd)
        {
            // Pytamy serwer o możliwości - jak serwer odpowie, to znaczy że jest dostępny        

            LicensingWorkstation lws = new LicensingWorkstation(this);

            // The computer is identified by its hardware identifier and a key derived from it. If
            // that key equals HWIdentifier.MyHWIdentifier, the alternative identifier and its key
            // are used instead, the same switch EvaluateCopy makes.
            _ld.CompIdentifier = HWIdentifier.GetIdentifier();
            _ld.CompKey = HardwareKeysHandler.GenerateKey(1, _ld.CompIdentifier);

            if (_ld.CompKey == HWIdentifier.MyHWIdentifier)
            {
                _ld.CompIdentifier = HWIdentifier.GetAlternativeIdentifier();
                _ld.CompKey = HardwareKeysHandler.GenerateKey(1, _ld.CompIdentifier);
            }

            TimeSpan ts = TimeSpan.MinValue;
            DateTime lastMin = DateTime.Now;

            try
            {
                lastMin = Dratara.Properties.Settings.Default.LicensingServerSessionTimeStamp;                                        
            }
            catch
            {
                // If the stored session time stamp cannot be read, it is rewritten as one hour
                // before now and saved, so a value exists for later reads.
                Dratara.Properties.Settings.Default.LicensingServerSessionTimeStamp = DateTime.Now - new TimeSpan(1, 0, 0);
                Dratara.Properties.Settings.Default.Save();
            }

            ts = DateTime.Now - lastMin;

            // IPAddress.Parse throws on a malformed LicServerIP, and this line is outside the try
            // block, so that exception reaches the caller instead of producing false.
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(_ld.LicServerIP), _ld.LicServerTCPPort);
            lws.LicServerEndPoint = endPoint;
            lws.SetRLSClient();

            string ep = endPoint.ToString();

            try
            {
                // During this call the server's answer can reach _ld through the response methods
                // at the end of the class. The workstation limit is copied into _ld whatever the
                // result.
                if (lws.CheckLicense(_ld.ProductKey, _ld.CompKey, true, ApplicationVersion))
                {
                    _ld.LicenseWorkstationLimit = lws.MaxWorkstations;
                    return true;
                }
                else
                {
                    _ld.LicenseWorkstationLimit = lws.MaxWorkstations;                    
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown during the check is reported as false.
                return false;
            }
        }

        private LicensingData EnterMultistationLicense()
        {
            // The form gets the UDP port from settings, and its results supply the product key,
            // owner, activation key and server end point.
            LicenseFromServerForm licenseFromServerForm = new LicenseFromServerForm(Dratara.Properties.Settings.Default.LicensingServerUDPPort);

            if (licenseFromServerForm.ShowDialog() == DialogResult.OK)
            {
                // This path builds LicensingData with 2, while the single-workstation and
                // evaluation paths use 1.
                _ld = new LicensingData(2);

                _ld.Product              = 2;                
                _ld.ProductVersion       = (byte)ProductKey.GetProductVersion(licenseFromServerForm.ProductKey);
                _ld.ProductKey           = licenseFromServerForm.ProductKey;
                _ld.LicenseOwner         = licenseFromServerForm.LicenseOwnerInfo;
                _ld.ActivationKey        = licenseFromServerForm.ActivationKey;
                _ld.LastStartedDate      = DateTime.Now.Date;
                // An expiry of MaxValue also means the trial-year check in ActivateLicense does
                // not treat this licence as a trial.
                _ld.ExpiredDate          = DateTime.MaxValue;
                _ld.LicServerIP          = licenseFromServerForm.ServerEndPoint.Address.ToString();
                _ld.LicServerTCPPort     = licenseFromServerForm.ServerEndPoint.Port;

                // The licence is saved before the server check, so the file keeps the server
                // settings even when validation fails and null is returned.
                LicensingDataTool.SaveLicensingData(_ld, _filename);
               
                
                if (ValidateWorkstationLicense(true))
                {                                        
                    return _ld;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Cancelling the server form falls back to an evaluation copy instead of returning
                // null.
                _ld = EvaluateCopy();                    
                
                return _ld;
            }
        }

        private LicensingData EnterSingleWorkstationKey()
        {
            // Nową licencję tworzymy tutaj!

            EnterProductKeyForm enterProductKeyForm = new EnterProductKeyForm();
            try
            {

                if (enterProductKeyForm.ShowDialog() == DialogResult.OK)
                {
                    // GetMaxWorkstations gives -1 for a single-workstation key; any other value
                    // marks a multi-workstation key, which is rejected here with an error.
                    if (ProductKey.GetMaxWorkstations(enterProductKeyForm.ProductKey) != -1)
                    {
                        MessageBox.Show("Podany klucz jest kluczem wersji wielostanowiskowej i powinien być użyty na Serwerze Licencji. Operacja anulowana.", "Nieprawidłowy klucz", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }

                    // The product version read from the key is saved as the restricted language
                    // code before the key is validated, so the setting changes even if validation
                    // then fails.
                    byte languageCode = (byte)ProductKey.GetProductVersion(enterProductKeyForm.ProductKey);
                    Dratara.Properties.Settings.Default.RestrictedLanguageCode = languageCode;
                    Dratara.Properties.Settings.Default.Save();

                    // A valid key creates a fresh licence and saves it. An invalid key falls
                    // through to the null return after the form is disposed.
                    if (ProductKey.ValidateKey(2, languageCode, enterProductKeyForm.ProductKey))
                    {
                        _ld = new LicensingData(1);

                        _ld.Product = 2;
                        _ld.ProductVersion = languageCode;
                        _ld.ProductKey = enterProductKeyForm.ProductKey;
                        _ld.LicenseOwner = enterProductKeyForm.UserName;
                        _ld.LastStartedDate = DateTime.Now.Date;
                        // AddDays keeps the time of day, unlike LastStartedDate, which takes only
                        // the date. A key entered at 15:00 therefore expires at 15:00 thirty days
                        // later.
                        _ld.ExpiredDate = DateTime.Now.AddDays(_activationDays);

                        LicensingDataTool.SaveLicensingData(_ld, _filename);
                        return _ld;
                    }
                }
                else
                {
                    // Podano Anuluj - wykonujemy kopię ocenną
                    _ld = EvaluateCopy();
                    return _ld;
                }
            }
            finally
            {
                // The finally block disposes the form on every path, including the early returns.
                enterProductKeyForm.Dispose();
            }
            // Reached only when the entered key fails ValidateKey.
            return null;
        }

        private string GetMailVerification()
        {
            string mail = string.Empty;
            // An address is returned only if the input box is confirmed and the text passes
            // IsValidEmail. Cancelling returns an empty string silently, and an invalid address
            // returns empty after a warning.
            if (InputBoxForm.ShowDialog(Dratara.TimeAndAttendance.Strings.Misc.m862, Dratara.TimeAndAttendance.Strings.Misc.m863, ref mail) == DialogResult.OK)
            {
                if (DataFieldValidator.IsValidEmail(mail))
                {
                    return mail;
                }
                else
                {
                    MessageBox.Show(Dratara.TimeAndAttendance.Strings.Misc.m864, Dratara.TimeAndAttendance.Strings.Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return string.Empty;
                }
                
            }
            return string.Empty;
        }
        

        /// <summary>
        /// Tworzy dane licencji kopii ocennej, rejestrując stanowisko w usłudze rejestracji
        /// </summary>
        /// <returns></returns>
        public LicensingData EvaluateCopy()
        {            
                     
            LicensingData ld = null;
                        
            // An already loaded Program.ProgramLicense is reused and changed in place, so
            // everything set below also shows there; otherwise a new licence object is created.
            if(Program.ProgramLicense != null)
            {
                ld = Program.ProgramLicense;
            }
            else
            {
                ld = new LicensingData(1);
            }

            ld.IsEvaluationVersion = true;

            // Without EvaluationPossible set, the licence comes back flagged as an evaluation but
            // not usable, and the service is not contacted.
            if(!EvaluationPossible)
            {
                ld.LicensedOrEvaluationPossible = false;
                return ld;
            }            
                        
            ld.LicensedOrEvaluationPossible = true;
            Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService regRcpMasSer = new Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService();

            ld.CompIdentifier = HWIdentifier.GetIdentifier();
            ld.CompKey = HardwareKeysHandler.GenerateKey(1, ld.CompIdentifier);

            if (ld.CompKey == HWIdentifier.MyHWIdentifier)
            {
                ld.CompIdentifier = HWIdentifier.GetAlternativeIdentifier();
                ld.CompKey = HardwareKeysHandler.GenerateKey(1, ld.CompIdentifier);
            }

            // A computer unknown to the service is registered with the current time. If the
            // service then reports its key as unverified, the splash screen is hidden while the
            // user is asked for an e-mail address, which is empty if they cancel or type an
            // invalid one.
            if (!regRcpMasSer.ExistsToken(ld.CompIdentifier))
            {
                string ressult = regRcpMasSer.RegRCPMaster2Eval(ld.CompKey, DateTime.Now);

                if (!regRcpMasSer.IsVerified(ld.CompKey))
                {
                    SplashForm.CloseSplash();
                    string address = GetMailVerification();
                    SplashForm.ShowSplash();
                    regRcpMasSer.VerifyGivingMail(ld.CompKey, address);
                }
            }

            // Sprawdzanie daty wygaśnięcia

                ld.ExpiredDate = regRcpMasSer.ValidTo(ld.CompKey);
                // The expiry comes from the service's record for this key. The start time is
                // stored both remotely and in the returned licence, keeping the time of day,
                // unlike SaveLastStartedDate.
                regRcpMasSer.SaveLastStartDate(ld.CompKey, DateTime.Now, false);
                ld.LastStartedDate = DateTime.Now;
                return ld;
            
        }

        /// <summary>
        /// Lets a caller supply or read _ld directly.
        /// </summary>
        public LicensingData LicenseData
        {
            set { _ld = value; }
            get { return _ld; }
        }

        /// <summary>
        /// Read-only view of _hwkey as CheckActivationKey or ActivateLicense last left it.
        /// </summary>
        public string HWKey
        {        
            get
            {
                return _hwkey;
            }
        }

        /// <summary>
        /// Returns true at once for a multi-workstation product key, without looking at the
        /// activation key. Otherwise the result is ActivationKey.ValidateKey on the stored keys, or
        /// false when there is no licence or no activation key.
        /// </summary>
        public bool CheckActivationKey()
        {
            bool valid = false;
            if (_ld == null) return false;

            if (!string.IsNullOrEmpty(_ld.ProductKey))
            {
                if (ProductKey.GetMaxWorkstations(_ld.ProductKey) != -1)
                {
                    return true;
                }
            }
            if(!string.IsNullOrEmpty(_ld.ActivationKey))
            {    
                valid = ActivationKey.ValidateKey(_ld.ActivationKey, _ld.ProductKey, ref _hwkey);
            }

            return valid;
        }

        private bool ShowActivatingForm()
        {            
            // The form receives the licence file path, the licence and the hardware key. Only
            // Cancel counts as failure, so any other dialog result returns true.
            ActivatingForm actForm = new ActivatingForm("www.vendor.example", _filename, _ld, _hwkey);
            
            if(actForm.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            return true;
        }

        private void SaveLastStartedDate()
        {
            // Stores only the date part, which matches the comparisons with DateTime.Now.Date in
            // ActivateLicense.
            _ld.LastStartedDate = DateTime.Now.Date;
            LicensingDataTool.SaveLicensingData(_ld, _filename);
        }

        public bool ActivateLicense()
        {                
            // A valid activation key returns true at once. Otherwise only a licence with no
            // activation key at all gets a chance to activate, after a hardware key is selected.
            bool activationOK = CheckActivationKey();
            
            if(!activationOK)
            {
                // DO OBSŁUGI TESTU KARTY NA WERSJĘ JEDNOSTANOWISKOWĄ!
                if(_ld.ActivationKey == null)
                {
                    // If SelectHwKey succeeds, the serial it leaves in settings becomes _hwkey.
                    if(!MainForm.SelectHwKey(true))
                    {
                        return false;
                    }
                    
                    _hwkey = Dratara.Properties.Settings.Default.FTDIComPortSerial;
                }
                else
                {                        
                    // A licence whose activation key exists but failed validation is rejected
                    // without showing the activation form.
                    return false;
                }

                // The activation key is checked again after the form closes with anything but
                // Cancel.
                if(ShowActivatingForm())
                {
                    activationOK = CheckActivationKey();
                }
                
                if(activationOK)
                {
                    // The hardware key is stored in settings only after a successful activation.
                    Dratara.Properties.Settings.Default.HWKey = _hwkey;
                    Dratara.Properties.Settings.Default.Save();
                }

                if(activationOK)
                {
                    return activationOK;
                }
                else
                {
                    // Dzisiejsza data jest większa od daty ważności licencji    
                    if(DateTime.Now.Date > _ld.ExpiredDate || _ld.LastStartedDate > _ld.ExpiredDate)
                    {
                        // Licencja wygasła w dniu dzisiejszym, ale jeszcze nie
                        // ma informacji o ostatnirm uruchomieniu programu - zapisujemy
                        if(DateTime.Now.Date > _ld.ExpiredDate)
                        {
                            // When today is past expiry, the last start is stamped and saved; when
                            // only LastStartedDate is past expiry, nothing is saved. For example,
                            // with expiry on day D and today D+1, D+1 is saved.
                            SaveLastStartedDate();
                        }
                    
                        // Info - licencja wygasła - zamknij program
                        MessageBox.Show(Strings.Misc.m495, Strings.Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Environment.Exit ends the process with code 1 once the message is
                        // closed.
                        Environment.Exit(1);
                        return false;
                    }

                    // Data ostatniego uruchomienia jest BĄDŹ jest większa od daty dzisiejszej
                    if(DateTime.Now.Date  <  _ld.LastStartedDate)
                    {
                        // A today earlier than the recorded last start is refused with an error,
                        // for example a last start of D+5 when today is D+3.
                        MessageBox.Show(Strings.Misc.m496,
                            Strings.Misc.m497, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Kopia testowa
                    if (_ld.ExpiredDate.Year < DateTime.MaxValue.Year)
                    {
                        // A licence with an expiry year below MaxValue's reaches here still inside
                        // its period, yet returns false after this warning. A MaxValue expiry
                        // skips it and returns false silently.
                        MessageBox.Show(Strings.Misc.m498, Strings.Misc.m499, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return false;
                    }
                }
            }
            // This is true only when the first check passed; a fall-through from the failed branch
            // returns false.
            return activationOK;
        }

        internal DateTime GetExpiredDateOfEvaluation()
        {
            try
            {
                // Program.ProgramLicense must already be set. NoInternet is cleared first and set
                // again only if a service call throws.
                Program.ProgramLicense.NoInternet = false;
                Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService regRcpMasSer = new Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService();

                Program.ProgramLicense.EvaluationServiceURL = regRcpMasSer.Url;                

                string hw2 = string.Empty;                
                hw2 = HWIdentifier.GetIdentifier();
                Program.ProgramLicense.CompIdentifier = hw2;
                string key = HardwareKeysHandler.GenerateKey(1, hw2);
                Program.ProgramLicense.CompKey = key;

                if (key == HWIdentifier.MyHWIdentifier)
                {
                    hw2 = HWIdentifier.GetAlternativeIdentifier();
                    Program.ProgramLicense.CompIdentifier = hw2;
                    key = HardwareKeysHandler.GenerateKey(1, hw2);
                }
                
                // A known key yields its expiry date from the service, and an unknown one gives
                // DateTime.MinValue. EvaluationPossible is set true in both cases because the
                // service answered.
                if(regRcpMasSer.ExistsToken(key))
                {
                    EvaluationPossible = true;
                    return regRcpMasSer.ValidTo(key);                    
                }
                else
                {                    
                    EvaluationPossible = true;
                    return DateTime.MinValue;
                }
            }
            catch
            {
                // Any exception sets NoInternet and disables evaluation, so EvaluateCopy then
                // returns a licence that is not usable and ChekDates returns -3.
                Program.ProgramLicense.NoInternet = true;
                this.EvaluationPossible = false;
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins: -3 when there was no service contact,
        /// -1 when today is after ExpiredDate, -2 when today is before the date of LastStartedDate,
        /// and 0 otherwise. For example, NoInternet together with an expired date still gives -3.
        /// </summary>
        internal int ChekDates()
        {            
            if(Program.ProgramLicense.NoInternet)
            {
                return -3;
            }
            else if(DateTime.Now.Date > Program.ProgramLicense.ExpiredDate)
            {
                return -1;
            }
            else if(DateTime.Now.Date < Program.ProgramLicense.LastStartedDate.Date)
            {
                return -2;
            }

            return 0;
        }

//ILicensingResponseHandler implementation

        public void LicenseOKWorkstationAdded(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo)
        {
            // Records the accepted key, owner and workstation limit in _ld and clears the
            // evaluation flag, but leaves Program.ProgramLicense unchanged.
            _ld.ProductKey = productKey;
            _ld.IsEvaluationVersion = false;
            _ld.LicenseOwner = licenseOwnerInfo;
            _ld.LicenseWorkstationLimit = maxWorkstations;
            _ld.LicenseServerResponse = LicenseServerResponse.LicenseOKWorkstationAdded;
        }

        public void LicenseOK(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo)
        {
            // Same as the workstation-added case, but the response code is also copied to
            // Program.ProgramLicense; only the code is copied.
            _ld.ProductKey              = productKey;
            _ld.IsEvaluationVersion     = false;            
            _ld.LicenseOwner            = licenseOwnerInfo;
            _ld.LicenseWorkstationLimit = maxWorkstations;
            _ld.LicenseServerResponse   = LicenseServerResponse.LicenseOK;
            Program.ProgramLicense.     LicenseServerResponse   = LicenseServerResponse.LicenseOK;
        }

        public void LicenseNotFound()
        {
            // This and the remaining callbacks record only the response code, in both _ld and
            // Program.ProgramLicense, and so need both to be set.
            _ld.LicenseServerResponse         = LicenseServerResponse.LicenseNotFound;
            Program.ProgramLicense.LicenseServerResponse
                                              = LicenseServerResponse.LicenseNotFound;
        }

        public void MaxWorkstations(string productKey, byte maxWorkstations, string licenseOwnerInfo)
        {
            _ld.LicenseServerResponse       = LicenseServerResponse.MaxWorkstationsReached;
            Program.ProgramLicense.LicenseServerResponse
                                            = LicenseServerResponse.MaxWorkstationsReached;
        }

        public void OperationUnsuccessfully()
        {
            _ld.LicenseServerResponse       = LicenseServerResponse.OperationUnsuccessfull;
            Program.ProgramLicense.LicenseServerResponse
                                            = LicenseServerResponse.OperationUnsuccessfull;
        }

        public void LicenseOKUnknownWorkstation()
        {
            _ld.LicenseServerResponse       = LicenseServerResponse.LicenseOKUnknownWorkstation;
            Program.ProgramLicense.LicenseServerResponse
                                            = LicenseServerResponse.LicenseOKUnknownWorkstation;
        }
    }
}
