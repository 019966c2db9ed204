/*
 * Decides at startup whether the program runs licensed, on a time-limited evaluation, or not at
 * all, using a license file, a machine token, an evaluation web service and, for network licenses,
 * a license server. The constructor settles which file path is used. Start then runs the
 * product-key stage and, only if that passes, the activation-key stage; it returns true only when
 * both pass. Both stages can show dialogs, rewrite the license file and application settings, or
 * end the process. The instance is also the response handler for the workstation clients it
 * creates, so server replies land in the same result fields that the internal properties expose.
 * Progress goes to the static _msglog, which is shared by all instances.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Dratara.LicensingServer;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Forms;
using Strings = Dratara.TimeAndAttendance.Strings;

using System.Net.NetworkInformation;


namespace Dratara.Licensing
{
    public class LicenseValidator:ILicensingResponseHandler
    {




      /// <summary>
      /// Messages are always added, but the window is shown only when logging is requested, and the
      /// log is written to disk only when WithLog is set.
      /// </summary>
      public static MessageLogger _msglog = new MessageLogger();




      /// <summary>
      /// Set in ProductKeyProcess when any step of the evaluation web service exchange throws.
      /// Afterwards the service is no longer called, a fixed expiry date is used in its place, and
      /// the form is told through its Conditional property.
      /// </summary>
      bool _conditionalEvaluation = false;
      /// <summary>
      /// Create license validator class
      /// </summary>
      public LicenseValidator(byte product, byte productVersion, Version applicationVersion,
         Version lastRunAppVersion, string fileName,int udpBroadcastPort, string httpProgramInfoLink, int registerDays,int activationDays)
      {
        _product = product;
        _productVersion = productVersion;
        _applicationVersion = applicationVersion;
        _lastRunAppVersion = lastRunAppVersion;
        _fileName = fileName;
        _httpProgramInfoLink = httpProgramInfoLink;
        _registerDays = registerDays;
        _activationDays = activationDays;
        _udpBroadcastPort = udpBroadcastPort;
        // These result fields start in the evaluation state here, and Start resets them again on
        // every call.
        _isEvaluationVersion = true;
        _productKeyString = null;
        _licenseOwner = null;
        _expiredDate = DateTime.MaxValue;
        _islicensed = true;

        // The path always ends up as a .lic file unless the given file exists. For example, if
        // "C:\App\key.dll" exists, it is copied to "C:\App\key.lic" and that path is used. If
        // "C:\App\key.dat" is missing, the path becomes "C:\App\key.lic", and _islicensed is false
        // only when that file is missing too. An existing file with any other extension is used as
        // given.
        if (!System.IO.File.Exists(_fileName))
        {
          if (!CheckIfExistLicVersion())
          {
            _islicensed = false;
            _fileName = System.IO.Path.GetDirectoryName(_fileName) + System.IO.Path.DirectorySeparatorChar +
              System.IO.Path.GetFileNameWithoutExtension(_fileName) + ".lic";
          }
          else
          {
            _fileName = System.IO.Path.GetDirectoryName(_fileName) + System.IO.Path.DirectorySeparatorChar +
              System.IO.Path.GetFileNameWithoutExtension(_fileName) + ".lic";
            _islicensed = true;
          }
        }
        else
        {
          _islicensed = true;

          if (IsDll())
          {
            ReplaceFileNameWithTxt();
          }
        }
      }

      /// <summary>
      /// Builds the same sibling path the constructor uses (same directory, same base name, .lic
      /// extension) and only tests whether a file is there.
      /// </summary>
      private bool CheckIfExistLicVersion()
      {
        string fileName = System.IO.Path.GetDirectoryName(_fileName) + 
          System.IO.Path.DirectorySeparatorChar +
          System.IO.Path.GetFileNameWithoutExtension(_fileName) + ".lic";
        return System.IO.File.Exists(fileName);
      }

      /// <summary>
      /// Copies the current file onto the sibling .lic path, overwriting any file already there,
      /// then points _fileName at the copy so later loads and saves use it. The source file stays
      /// where it is.
      /// </summary>
      private void ReplaceFileNameWithTxt()
      {
        string fileName = System.IO.Path.GetDirectoryName(_fileName) + System.IO.Path.DirectorySeparatorChar +
          System.IO.Path.GetFileNameWithoutExtension(_fileName) + ".lic";

        System.IO.File.Copy(_fileName, fileName, true);
        _fileName = fileName;
      }

      /// <summary>
      /// Both sides are upper-cased, so ".DLL", ".dll" and ".Dll" all count as a match. A name with
      /// no extension gives an empty string and never matches.
      /// </summary>
      private bool IsDll()
      {
        string ext = System.IO.Path.GetExtension(_fileName);
        return System.IO.Path.GetExtension(_fileName).ToUpper()== 
          ".dll".ToUpper();
      }
      /// <summary>
      /// Does nothing for null input. The dummy-file path is logged only for that key source, the
      /// server fields only for Version 2, and the hardware-key fields only for a Version 1 license
      /// that is not an evaluation.
      /// </summary>
      public static void ShowProgramLicenseInfo(LicensingData ld)
      {
        if(ld==null) return;

        _msglog.AddMessage("DANE LICENCJI PROGRAMU: ");
        _msglog.AddMessage(string.Format("CompIdentifier= {0} ",ld.CompIdentifier));
        _msglog.AddMessage(string.Format("CompKey={0}", ld.CompKey));
        _msglog.AddMessage(string.Format("CompKeySource={0}", ld.CompkeySource));
        if (ld.CompkeySource == Dratara.TimeAndAttendance.Licensing.CompKeySource.CompKeyFromDummyFile)
        {
          _msglog.AddMessage(string.Format("DummyFileLocation={0}", ld.DummyFilePath));
        }
        _msglog.AddMessage(string.Format("IsEvaluationVersion={0}", ld.IsEvaluationVersion));
        _msglog.AddMessage(string.Format("Expired date={0}", ld.ExpiredDate));
        _msglog.AddMessage(string.Format("Eval Service URL={0}", ld.EvaluationServiceURL));
        _msglog.AddMessage(string.Format("Internet Connection OK={0}",!ld.NoInternet));
        _msglog.AddMessage(string.Format("ProductKey={0}", ld.ProductKey));
        _msglog.AddMessage(string.Format("ActivationKey={0}", ld.ActivationKey));
        _msglog.AddMessage(string.Format("Version (Standalone=1) (Network=2)={0}", ld.Version));
        if (ld.Version == 2)
        {
          _msglog.AddMessage(string.Format("LicServerIP={0}", ld.LicServerIP));
          _msglog.AddMessage(string.Format("LicenseServerWorkstationLimit={0}", ld.LicenseWorkstationLimit));
          _msglog.AddMessage(string.Format("LicServerResponse={0}", ld.LicenseServerResponse));
          
        }
        _msglog.AddMessage(string.Format("LicenseOwner={0}", ld.LicenseOwner));
        if (ld.Version == 1 && !ld.IsEvaluationVersion)
        {
          _msglog.AddMessage(string.Format("HWKey={0}", ld.HWKey));
          _msglog.AddMessage(string.Format("HWKeyConnected={0}", ld.HWKeyConnected));
        }
        _msglog.AddMessage("=====================================================");
      }

      /// <summary>
      /// Logs the fields after the constructor has run, so _fileName shows the resolved path, which
      /// may already be the .lic copy.
      /// </summary>
      public void ShowLicenseValidatorInfo()
      {
          if (WithLog) _msglog.Show();
        _msglog.AddMessage("Utworzono obiekt walidatora licencji: ");
        _msglog.AddMessage(string.Format("_product = {0} ",_product));
        _msglog.AddMessage(string.Format("_productVersion={0}",_productVersion));
        _msglog.AddMessage(string.Format("_applicationVersion={0}",_applicationVersion));
        _msglog.AddMessage(string.Format("_lastRunAppVersion={0}",_lastRunAppVersion));
        _msglog.AddMessage(string.Format("_fileName={0}",_fileName));
        _msglog.AddMessage(string.Format("_httpProgramInfoLink={0}",_httpProgramInfoLink));
        _msglog.AddMessage(string.Format("_registerDays={0}",_registerDays));
        _msglog.AddMessage(string.Format("_activationDays={0}",_activationDays));
        _msglog.AddMessage(string.Format("_udpBroadcastPort={0}",_udpBroadcastPort));
        _msglog.AddMessage(string.Format("_islicensed={0}", _islicensed));
        _msglog.AddMessage("=====================================================");
      }
      public static void SaveLicenseValidatorInfo()
      {
        if (WithLog) _msglog.SaveItemsToFile("_messagelogger.txt");
      }

      /// <summary>
      /// The setter lets callers replace the result that the constructor derived from the file
      /// checks.
      /// </summary>
      public bool IsLicensed { 
        get{return _islicensed;}
        set {_islicensed = value;} 
      }

      public static bool WithLog { get; set; }
      /// <summary>
      /// Both stages run in order, and the activation stage is never reached when the product key
      /// fails. On a failure of either stage, today's date is written into the license file, unless
      /// a stage has set _terminated. The out parameter is assigned in the finally block, so it
      /// reflects _terminated even when an exception escapes.
      /// </summary>
      public bool Start(out bool terminated,ref string hwKey,bool withlog)
      {
        _isEvaluationVersion = true;
        _productKeyString = null;
        _licenseOwner = null;
        _terminated = false;
        _expiredDate = DateTime.MaxValue;

        try
        {
          //ustawienie logowania #log
          if(withlog)
          {
            _msglog.Show();
          }
          bool ok =false;
          _msglog.AddMessage("Procedura przetwarzania klucza produktu...");
          
          //1. process product key
          if (ProductKeyProcess()) // klucz produktu odczytany OK
          {
            // From here on the state counts as non-evaluation, even if the activation stage below
            // then fails.
            _isEvaluationVersion = false;
            hwKey = string.Empty;
          
            //2. process activation key;
            if (ActivationProcess(ref hwKey))
            {
              return true;
            }
            else
            {
              if(!_terminated)
                SaveLastStartedDate();
              return false;
            }
          }
          else
          {
            if(!_terminated)
              SaveLastStartedDate();
            return false;
          }
        }
        finally 
        {
          terminated = _terminated;
        }
      }

      #region properties
      internal bool IsEvaluationVersion
      {
        get { return _isEvaluationVersion; }
      }

      internal string ProductKeyString
      {
        get { return _productKeyString; }
        set { _productKeyString = value; }
      }

      internal string LicenseOwner
      {
        get { return _licenseOwner; }
      }

      internal DateTime ExpiredDate
      {
        get { return _expiredDate; }
      }

      internal bool LicenseFromServer
      {
        get { return _licenseFromServer; }
      }

      internal string LicenseServerInfo
      {
        get { return _licenseServerInfo; }
      }

      internal int LicesneWorkstationLimit
      {
        get { return _licesneWorkstationLimit; }
      }
      #endregion

      #region process product key

      /// <summary>
      /// Reloads the license file each time it is called. It returns false for null data, an empty
      /// product key, or a Version other than 1 (standalone) or 2 (network). Version 1 requires a
      /// connected hardware key before the key is validated. Version 2 asks the license server at
      /// the stored IP and TCP port. An unparsable LicServerIP makes IPAddress.Parse throw out of
      /// this method. Exceptions from the server check itself are caught, and a message is shown
      /// for them unless silent is true.
      /// </summary>
      public bool CheckProductKey(ref LicensingData licensingData,
        ref LicensingWorkstation lw, bool silent, bool tryAdd)
      {
        _msglog.AddMessage(string.Format("Ładowanie danych licencji z pliku licencyjnego {0}",_fileName));
        licensingData = LicensingDataTool.LoadLicensingData(_fileName);
        if (licensingData == null) return false;

        if (string.IsNullOrEmpty(licensingData.ProductKey))
        {
          _msglog.AddMessage(string.Format("Klucz produktu jest pusty"));
          return false;
        }
        else if (licensingData.Version == 1)
        {
          _msglog.AddMessage(string.Format("Klucz produktu {0}, licencja jednostanowiskowa",licensingData.ProductKey));
          int maxW = 0;
          // With no reachable hardware key, a Version 1 key is rejected before it is validated at
          // all.
          if (!HardwareKeysHandler.CheckConnectionWithHWKey(false, ref maxW))
          {
            return false;
          }
          else
          {
            Properties.Settings.Default.Save();
            _msglog.AddMessage(string.Format("Wejście do procedury walidacji klucza produktu"));
            return ProductKey.ValidateKey(_product, licensingData.ProductVersion, licensingData.ProductKey);
          }
        }
        else if (licensingData.Version == 2)
        {
          // The client gets this instance as its response handler, so callbacks such as LicenseOK
          // fill this object's fields.
          lw = new LicensingWorkstation(this);
          string identifier = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetIdentifier();
          string hwkode = HardwareKeysHandler.GenerateKey(1, identifier);
          string hwkode2 = hwkode;
          string newIdentifier;

          // When the machine key equals HWIdentifier.MyHWIdentifier, a key from the alternative
          // identifier is used instead. ProductKeyProcess, CheckDates and
          // CheckRightToStartFunctions repeat the same rule, so all of them derive the same token.
          if (hwkode == Dratara.TimeAndAttendance.Licensing.HWIdentifier.MyHWIdentifier)
          {
            newIdentifier = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetAlternativeIdentifier();
            hwkode = HardwareKeysHandler.GenerateKey(1, newIdentifier);
            hwkode2 = hwkode;
          }


          TimeSpan diff = TimeSpan.MinValue;
          DateTime st = DateTime.Now;
          // If the stored session timestamp cannot be read, the setting is rewritten as one hour
          // before now and saved, so the next read succeeds.
          try
          {
            st = Properties.Settings.Default.LicensingServerSessionTimeStamp;

          }
          catch 
          {
            Properties.Settings.Default.LicensingServerSessionTimeStamp = DateTime.Now - new TimeSpan(1, 0, 0);
            Properties.Settings.Default.Save();
          }
          diff = DateTime.Now - st;


          IPEndPoint lsep = new IPEndPoint(System.Net.IPAddress.Parse(licensingData.LicServerIP),licensingData.LicServerTCPPort);
          lw.LicServerEndPoint = lsep;
          lw.SetRLSClient();

          // Kept as "address:port" text so callers can report which server was used.
          _licenseServerInfo = lsep.ToString();
          
          try
          {
            if (lw.CheckLicense(licensingData.ProductKey,hwkode2,
              silent,_applicationVersion))
            {
              // The limit is copied from the client on both outcomes, so callers see the server's
              // workstation count even when the key is rejected.
              _licesneWorkstationLimit = lw.MaxWorkstations;
              return true;
            }
            else
            {
              _licesneWorkstationLimit = lw.MaxWorkstations;
              return false;
            }
          }
          catch (Exception Ex)
          {
            if (!silent)
            {
              MessageBox.Show(string.Format(Strings.Misc.m488, lsep.ToString(), Ex.Message),
                Strings.Misc.m489,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
          }
        }
        else
          return false;
      }

      /// <summary>
      /// The machine token is computed first. Without a license file, the token is checked,
      /// registered, e-mail verified and stamped through the evaluation web service, and any
      /// failure switches on conditional evaluation. A licensing record is then written to
      /// _fileName and checked through CheckProductKey. On failure, the code tries to add this
      /// workstation to the server, resets the license after a version change, shows the licensing
      /// form, and falls back to CheckDates, which can end the process.
      /// </summary>
      private bool ProductKeyProcess()
      {
        bool ok = true;

        #region RLWS - zdrowy zmysl to wyklucza !!
        _msglog.AddMessage("Pobieram identyfikator komputera...");
        string id = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetIdentifier();
        _msglog.AddMessage(string.Format("Identyfikator komputera: {0}", id));
        string token = HardwareKeysHandler.GenerateKey(1, id);
        if (token == Dratara.TimeAndAttendance.Licensing.HWIdentifier.MyHWIdentifier)
        {
          id = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetAlternativeIdentifier();
          token = HardwareKeysHandler.GenerateKey(1, id);
        }
        _msglog.AddMessage(string.Format("Klucz komputera: {0}", token));
        #endregion
        Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService res=null;
          // A new service client is created on every call, and CheckDates makes its own.
          res = new Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService();
          _msglog.AddMessage(string.Format("Utworzenie obiektu połączenia z usługą WebService: {0}", res.Url));
          _msglog.AddMessage(string.Format("Próba wyszukania pliku licencyjnego: {0}", _fileName));
          if (!File.Exists(_fileName))
          // jesli nie ma pliku z licencja sprawdz czy jest token w RM2:
          {
            _msglog.AddMessage(string.Format("Nie ma pliku licencyjnego: {0}", _fileName));
            _msglog.AddMessage(string.Format("Sprawdzenie, czy istnieje token w usłudze sieciowej: {0}",token));
            res.Timeout = 120000; // 2 minuty
            
            try
            {
              // The order is: test whether the token exists, register it, ask for an e-mail only
              // if the service does not report it verified, then record the start date. All of
              // this runs only for a token the service did not know.
              bool existsToken = res.ExistsToken(token);
              if (!existsToken)
              {
                // jesli nie ma to dodaj:
                _msglog.AddMessage(string.Format("Token nie istnieje. Próba rejestracji: {0}", token));
                string message = res.RegRCPMaster2Eval(token, DateTime.Now);
                _msglog.AddMessage(string.Format("Wynik rejestracji: {0}", message));
                if (!res.IsVerified(token))
                {
                  // The splash is closed so the input box is not hidden behind it, then shown
                  // again afterwards.
                  SplashForm.CloseSplash();
                  // wyswietl i prosbu o podanie maila, potem weryfikuj
                  string getMail = GetMailVerification();
                  SplashForm.ShowSplash();
                  res.VerifyGivingMail(token, getMail);
                }
                res.SaveLastStartDate(token, DateTime.Now, false);
              }
            }
            catch (Exception)
            {
              _msglog.AddMessage(string.Format("Sprawdzenie, w usłudze nie powiodło się: {0}", token));
              _conditionalEvaluation = true;
              _msglog.AddMessage(string.Format("Ustawiam flagę warunkowej ewaluacji na true : {0}", _conditionalEvaluation));
            }
          }
          else
          {
            _msglog.AddMessage(string.Format("Plik licencyjny {0} istnieje",_fileName));
          }

        LicensingData licensingData = new LicensingData(1);
          licensingData.Product = _product;
          licensingData.ProductVersion = _productVersion;
          // Only the date part is stored, so later comparisons against DateTime.Now.Date work on
          // whole days.
          licensingData.LastStartedDate = DateTime.Now.Date;
          if (!_conditionalEvaluation)
          {
            licensingData.ExpiredDate = res.ValidTo(token);
          }
          licensingData.ExpiredDate = new DateTime(2013, 12, 23, 0, 0, 0);
        // Program.ExpiredDate is the program-wide copy that later steps and the licensing form
        // read.
        Program.ExpiredDate = licensingData.ExpiredDate;
        _msglog.AddMessage(string.Format("Próba zapisania danych licencji w pliku licencyjnym:{0}",_fileName));
        LicensingDataTool.SaveLicensingData(licensingData, _fileName);
        // The value is passed as the silent argument below, so false means server errors are shown
        // to the user.
        ok = false;

        bool checkOk =false;
        LicensingData licensingData2 = null;
        LicensingWorkstation lw = null;
        // sprawdz co dostales:
        _msglog.AddMessage(string.Format("Przetwarzanie klucza produktu"));
        checkOk=CheckProductKey(ref licensingData2, ref lw, ok, false);
        if (!checkOk)
        {
          // lw is non-null only if CheckProductKey reached its Version 2 branch. A network license
          // with no expiry set then tries to register this workstation with the server.
          if (licensingData2.Version == 2 && licensingData2.ExpiredDate == DateTime.MaxValue && lw!=null)
          {
            #region rlws
            IPEndPoint lsep = new IPEndPoint(
              System.Net.IPAddress.Parse(licensingData2.LicServerIP),
              licensingData2.LicServerTCPPort);

            try
            {
              // When the stored workstation identifier still equals the literal compared here, it
              // is replaced by this machine's token and saved.
              if (Properties.Settings.Default.WorkStationIdentifier == "0000000")
              {
                Properties.Settings.Default.WorkStationIdentifier = token;
                Properties.Settings.Default.Save();
              }
              lw.LicServerEndPoint = lsep;
              lw.SetRLSClient();

              // The product key field and the workstation limit are passed by reference, so the
              // server's reply can overwrite both.
              checkOk = lw.AddWorkstationToServer(ref licensingData2.ProductKey,
                ref _licesneWorkstationLimit,token);
            }
            catch
            {
              ResetLicense(_fileName, 3);
              licensingData2 = LicensingDataTool.LoadLicensingData(_fileName);
              checkOk = false;
            }
            #endregion
          }
          if (licensingData2.Version == 1)
          {
            #region check version
            // Only major and minor are compared. For example, last run 2.3.7 against current 2.4.0
            // gives 2.3 < 2.4, so the license is reset. Last run 2.3.9 against current 2.3.1 gives
            // 2.3 = 2.3, so nothing is reset.
            Version ld = new Version(_lastRunAppVersion.Major,
              _lastRunAppVersion.Minor);
            Version av = new Version(_applicationVersion.Major,
              _applicationVersion.Minor);
            if (av > ld)
            {
              ResetLicense(_fileName, (byte)_registerDays);
              licensingData2 = LicensingDataTool.LoadLicensingData(_fileName);
            }
            #endregion
          }
          if (licensingData2.Version == 2)
          {
            Properties.Settings.Default.WorkStationHeartBeat = true;
            Properties.Settings.Default.Save();
            // nie moze byc domyslnie ustawione, w tym miejscu musi byc start timera
          }
          if (!checkOk)
          {
            // sprawdz czas ewaluacji:
            try
            {
              // The expiry comes from the service unless the service already failed earlier.
              if (!_conditionalEvaluation)
              {
                Program.ExpiredDate = res.ValidTo(token);
              }
              else
              {
                Program.ExpiredDate = new DateTime(2013, 12, 23, 0, 0, 0);
              }
            
            }
            catch
            {
              // If the service fails here while it was believed to be reachable, the run ends: the
              // user is told, _terminated is set and false is returned.
              if (!_conditionalEvaluation)
              {
                _terminated = true;
                MessageBox.Show(Strings.Misc.m840, Strings.Misc.m491,
                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
              }
            }
            // wypelnij formatke licencyjna!!!
            SplashForm.CloseSplash();
            try
            {
              _msglog.AddMessage(string.Format("Ewaluacja warunkowa {0}", _conditionalEvaluation));
              // Any dialog result other than Cancel counts as the user having entered a new
              // license. In conditional mode that is accepted without a recheck; otherwise the key
              // is checked again with errors shown.
              if (ShowLicensingForm(Program.ExpiredDate,_conditionalEvaluation)) // okon nieuzupk licencyjnych
              {
                SplashForm.ShowSplash();
                // jesli zwrocony true to znaczy nowy powinien byœ
                if (!_conditionalEvaluation)
                {
                  checkOk = CheckProductKey(ref licensingData2, ref lw, false, false);
                }
                else
                {
                  checkOk = true;    
                }
                
                if (!checkOk)
                {
                    MessageBox.Show(Strings.Misc.m490, Strings.Misc.m491,
                      MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // sprawdz czasy:
                    CheckDates(licensingData2);
                }
              }
              else
              {
                // Cancelling the form, or any exception while handling it, leads to CheckDates,
                // which may end the process.
                CheckDates(licensingData2);
              }
            }
            catch
            {
              CheckDates(licensingData2);
            }
          }
        }
        if (checkOk)
        {
          // The key and owner from the file become the results read through ProductKeyString and
          // LicenseOwner.
          _productKeyString = licensingData2.ProductKey;
          _licenseOwner = licensingData2.LicenseOwner;
          if (licensingData2.Version == 2)
          {
            Properties.Settings.Default.WorkStationHeartBeat = true;
            Properties.Settings.Default.Save();
            // The workstation limit is pushed into Program.ProgramLicense, which the rest of the
            // program reads.
            Program.ProgramLicense.LicenseWorkstationLimit = _licesneWorkstationLimit;
          }
            return checkOk;
        }
        else
        {
          if (!_conditionalEvaluation)
          {
            // This call is outside any try, so a service failure here propagates to Start.
            _expiredDate = res.ValidTo(token);
          }
          else
          {
            _expiredDate = new DateTime(2013, 12, 23, 0, 0, 0);
          }
          return checkOk;
        }
      }

      /// <summary>
      /// The address is returned only when the dialog ends with OK and
      /// DataFieldValidator.IsValidEmail accepts it. An invalid address shows a warning, and every
      /// other outcome returns an empty string.
      /// </summary>
      private string GetMailVerification() // zwraca pusty string jesli wiadomosci nie ustawi prawidlowo
      {
        string mail = string.Empty;
        if (InputBoxForm.ShowDialog(Strings.Misc.m862, Strings.Misc.m863, ref mail) == DialogResult.OK)
        {
          if (DataFieldValidator.IsValidEmail(mail))
            return mail;
          else
          {
            MessageBox.Show(Strings.Misc.m864, Strings.Misc.m026,
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return string.Empty;
          }
        }
        else return string.Empty;
      }

      /// <summary>
      /// The service client is created only outside conditional mode, and every later use of res is
      /// guarded by the same flag. The empty catch ignores service failures during verification.
      /// Giving no valid e-mail, however, ends the process with exit code 1.
      /// </summary>
      private void CheckDates(LicensingData licensingData)
      {
        Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService res = null;
        if (!_conditionalEvaluation)
        {
          res = new Dratara.TimeAndAttendance.pl.hostedwindows.dratara1.RegisterRCPMaster2EvaluationService();
        }
        string id = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetIdentifier();
        string token = HardwareKeysHandler.GenerateKey(1, id);
        if (token == Dratara.TimeAndAttendance.Licensing.HWIdentifier.MyHWIdentifier)
        {
          id = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetAlternativeIdentifier();
          token = HardwareKeysHandler.GenerateKey(1, id);
        }

        string getMail;
        if (!_conditionalEvaluation)
        {
          try
          {
            if (!res.IsVerified(token))
            {
              SplashForm.CloseSplash();
              getMail = GetMailVerification();
              SplashForm.ShowSplash();
              if (getMail != null && getMail != string.Empty)
              {
                res.VerifyGivingMail(token, getMail);
              }
              else
              {
                Environment.Exit(1);
              }
            }
            else
            {
              if (!res.IsVerified(token))
              {
                SplashForm.CloseSplash();
                getMail = GetMailVerification();
                SplashForm.ShowSplash();
                if (getMail != null && getMail != string.Empty)
                {
                  res.VerifyGivingMail(token, getMail);
                }
                else
                {
                  Environment.Exit(1);
                }
              }
              // Recorded only on the branch where the token was already reported verified.
              res.SaveLastStartDate(token, DateTime.Now, false);
            }
          }
          catch
          {
          }
        }
        DateTime expiredDate = new DateTime(2013, 12, 23, 0, 0, 0);
        if (!_conditionalEvaluation)
        {
          // Outside the try, so a service failure here propagates to the caller.
          expiredDate = res.ValidTo(token);
        }
        Program.ExpiredDate = expiredDate;
        DateTime dte = DateTime.Now;
        // The comparison works on whole days. With an expiry of midnight on day D, running on day
        // D passes, and running on D+1 shows the message and exits.
        if (DateTime.Now.Date > expiredDate)
        {
          MessageBox.Show(Strings.Misc.m492, Strings.Misc.m113, MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);
          _terminated = true;
          Environment.Exit(1);
        }
        else if (DateTime.Now.Date < dte.Date)
        {
          MessageBox.Show(Strings.Misc.m493, Strings.Misc.m494, MessageBoxButtons.OK,
            MessageBoxIcon.Error);
          Environment.Exit(1);
          _terminated = true;
        }
      }

      /// <summary>
      /// Any dialog result other than Cancel returns true. The form's Conditional property is taken
      /// from the field.
      /// </summary>
      private bool ShowLicensingForm(DateTime expiredDateTime,bool conditional)
      {
        LicensingForm licensingForm = new LicensingForm(_httpProgramInfoLink, _product, _productVersion,
          _applicationVersion, _fileName, _udpBroadcastPort, _activationDays,expiredDateTime);
        licensingForm.Conditional = _conditionalEvaluation;
        return (licensingForm.ShowDialog() != DialogResult.Cancel);
      }

      #endregion

      #region process activation key
      /// <summary>
      /// Returns false when the license file is missing, and licensingData is then left as passed
      /// in. A product key for which ProductKey.GetMaxWorkstations does not return -1 is accepted
      /// with no activation key. Otherwise a stored activation key is validated, which may also
      /// fill hwKey.
      /// </summary>
      private bool CheckActivationKey(ref LicensingData licensingData,
        ref string hwKey)
      {
        bool isOK = false;
        if (File.Exists(_fileName))
        {
          licensingData = LicensingDataTool.LoadLicensingData(_fileName);
          if (!string.IsNullOrEmpty(licensingData.ProductKey) &&
            ProductKey.GetMaxWorkstations(licensingData.ProductKey) != -1)
          {
            return true;
          }
          else if (!string.IsNullOrEmpty(licensingData.ActivationKey))
          {
            isOK = ActivationKey.ValidateKey(licensingData.ActivationKey, licensingData.ProductKey, ref hwKey);
          }
        }
        return isOK;
      }

      /// <summary>
      /// If no activation key is stored, the user must pick a hardware key; declining sets
      /// IsActivationRequired and returns false. If a key is stored but fails validation,
      /// IsWithoutKeyConnected is set and false is returned. After the activating form, a
      /// successful recheck saves the hardware key to settings. A failed recheck runs the expiry,
      /// clock and expiry-year checks below.
      /// </summary>
      private bool ActivationProcess(ref string hwKey)
      {
        LicensingData licensingData= null;
        hwKey = string.Empty;
        bool isOK = CheckActivationKey(ref licensingData, ref hwKey);
        if (!isOK)
        {

          if (licensingData.ActivationKey == null)
          {
            SplashForm.CloseSplash();
            if (!MainForm.SelectHwKey(true))
            {
              _activationRequired = true;
              return false;
            }
            // The serial saved by the hardware key selection is used as the key passed to the
            // activating form.
            hwKey = Dratara.Properties.Settings.Default.FTDIComPortSerial;
          }
          else
          {
            _noAuthorizedKeyConnected = true;
            return false;
          }

          if (ShowActivatingForm(licensingData,hwKey))
          {
            isOK = CheckActivationKey(ref licensingData, ref hwKey);
            
          }
          if (isOK)
          {
            Dratara.Properties.Settings.Default.HWKey = hwKey;
            Dratara.Properties.Settings.Default.Save();
          }
          if (isOK) return isOK;
          // A last start date after the expiry counts as expired too. The start date is rewritten
          // only when today itself is past the expiry.
          if ((DateTime.Now.Date > licensingData.ExpiredDate) || (licensingData.LastStartedDate > licensingData.ExpiredDate))
          {
            if (DateTime.Now.Date > licensingData.ExpiredDate)
            {
              SaveLastStartedDate();
            }
            MessageBox.Show(Strings.Misc.m495, Strings.Misc.m113, MessageBoxButtons.OK,
              MessageBoxIcon.Asterisk);
            Environment.Exit(1);
            _terminated = true;
            return false;
          }
          // sprawdzic date rejestracji
          if (DateTime.Now.Date < licensingData.LastStartedDate)
          {
            MessageBox.Show(Strings.Misc.m496, Strings.Misc.m497, MessageBoxButtons.OK,
              MessageBoxIcon.Error);
            _terminated = true;
            return false;
          }
          // DateTime.MaxValue has year 9999, so only a record with no finite expiry passes this
          // test. Such a record falls through and returns false without terminating.
          if (licensingData.ExpiredDate.Year < 9999)
          {
            MessageBox.Show(Strings.Misc.m498, Strings.Misc.m499,
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _terminated = true;
            return false;
          }
        }
        return isOK;
      }
      private bool ShowActivatingForm(LicensingData licensingData,
        string hwkey)
      {
        ActivatingForm activatingForm = new ActivatingForm(_httpProgramInfoLink, _fileName,
          licensingData, hwkey);
        return (activatingForm.ShowDialog() != DialogResult.Cancel);
      }
      #endregion

      /// <summary>
      /// Loads, changes and rewrites the whole record, storing only the date part of now.
      /// </summary>
      private void SaveLastStartedDate()
      {
        LicensingData licensingData = LicensingDataTool.LoadLicensingData(_fileName);
        licensingData.LastStartedDate = DateTime.Now.Date;
        LicensingDataTool.SaveLicensingData(licensingData, _fileName);
        
      }

      #region properties
      /// <summary>
      /// True only when the user declined to select a hardware key during ActivationProcess.
      /// </summary>
      internal bool IsActivationRequired
      {
        get { return _activationRequired; }
      }

      internal bool IsWithoutKeyConnected
      {
        set { _noAuthorizedKeyConnected = value; }
        get { return _noAuthorizedKeyConnected; }
      }
      #endregion

      #region ILicensingResponseHandler Members

      /// <summary>
      /// This and LicenseOK below apply identical updates. Each marks the result as a
      /// non-evaluation license that came from the server and stores the server's key, owner and
      /// workstation limit.
      /// </summary>
      public void LicenseOKWorkstationAdded(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo)
      {
        _productKeyString = productKey;
        _isEvaluationVersion = false;
        _licenseOwner = licenseOwnerInfo;
        _licenseFromServer = true;
        _licesneWorkstationLimit = maxWorkstations;
      }

      public void LicenseOK(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo)
      {
        _productKeyString = productKey;
        _isEvaluationVersion = false;
        _licenseOwner = licenseOwnerInfo;
        _licenseFromServer = true;
        _licesneWorkstationLimit = maxWorkstations;
      }

      public void LicenseNotFound()
      {
        MessageBox.Show(Strings.Misc.m502, Strings.Misc.m501,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      public void MaxWorkstations(string productKey, byte maxWorkstations, string licenseOwnerInfo)
      {
        MessageBox.Show(string.Format(Strings.Misc.m503, maxWorkstations), Strings.Misc.m501,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      /// <summary>
      /// The reset request is saved to settings, so it persists beyond this run.
      /// </summary>
      public void OperationUnsuccessfully()
      {
        MessageBox.Show(Strings.Misc.m504, Strings.Misc.m501,
          MessageBoxButtons.OK, MessageBoxIcon.Error);
        Dratara.Properties.Settings.Default.ResetLicense = true;
        Dratara.Properties.Settings.Default.Save();
      }

      public  void LicenseOKUnknownWorkstation()
      {
        MessageBox.Show(Strings.Misc.m505, Strings.Misc.m501,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      #endregion
      #region helpers
      /// <summary>
      /// Deletes the sibling .lic and .dll files of the given name. Errors from each deletion are
      /// swallowed, so a missing or locked file does not stop the other deletion.
      /// </summary>
      internal static
        void ResetLicense(string fileName, byte daysActive)
      {
        string keyFileName = System.IO.Path.GetDirectoryName(fileName) + System.IO.Path.DirectorySeparatorChar +
          System.IO.Path.GetFileNameWithoutExtension(fileName) + ".lic";
        try
        {
          File.Delete(keyFileName);
        }
        catch
        {
        }

        keyFileName = System.IO.Path.GetDirectoryName(fileName) + System.IO.Path.DirectorySeparatorChar +
          System.IO.Path.GetFileNameWithoutExtension(fileName) + ".dll";
        try
        {
          File.Delete(keyFileName);
        }
        catch
        {
        }
      }

      /// <summary>
      /// Changing it redirects every later load and save of licensing data.
      /// </summary>
      public string LicenseFileName
      {
        get { return _fileName; }
        set { _fileName = value; }
      }

      /// <summary>
      /// Uses the same token rule as CheckProductKey, asking the given server with
      /// Program.ProgramLicense.ProductKey. _licenseServerInfo is updated as a side effect.
      /// </summary>
      internal bool CheckRightToStartFunctions(string servIP, int servport)
      {
        LicensingWorkstation lw = new LicensingWorkstation(this);
        string hwkode = HardwareKeysHandler.GenerateKey(1, Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetIdentifier());
        string newIdentifier;

        if (hwkode == Dratara.TimeAndAttendance.Licensing.HWIdentifier.MyHWIdentifier)
        {
          newIdentifier = Dratara.TimeAndAttendance.Licensing.HWIdentifier.GetAlternativeIdentifier();
          hwkode = HardwareKeysHandler.GenerateKey(1, newIdentifier);
        }

        IPEndPoint lsep = new IPEndPoint(System.Net.IPAddress.Parse(servIP), servport);
        lw.LicServerEndPoint = lsep;
        lw.SetRLSClient();

        _licenseServerInfo = lsep.ToString();
        return lw.GetRightTostartFunctions(hwkode, Program.ProgramLicense.ProductKey);
      }
      #endregion


      #region Data members
      #region 2014
      /// <summary>
      /// Set in the constructor from file presence and exposed through IsLicensed. Start does not
      /// change it.
      /// </summary>
      private bool _islicensed;
      byte _product;
      byte _productVersion;
      Version _applicationVersion;
      Version _lastRunAppVersion;
      /// <summary>
      /// The resolved license path. The constructor may rewrite it to the .lic sibling.
      /// </summary>
      string _fileName=null;
      string _httpProgramInfoLink=null;
      int _registerDays;
      int _activationDays;
      int _udpBroadcastPort;
      bool _activationRequired = false;
      bool _noAuthorizedKeyConnected = false;
      /// <summary>
      /// Set when a stage has told the user that the program stops. Start copies it to its out
      /// parameter and skips the start-date write when it is set.
      /// </summary>
      bool _terminated = false;

      bool _isEvaluationVersion = true;
      /// <summary>
      /// DateTime.MaxValue means no expiry has been set. On a failed product key it receives the
      /// service date, or the fixed date in conditional mode.
      /// </summary>
      DateTime _expiredDate = DateTime.MaxValue;
      string _productKeyString=null;
      string _licenseOwner=null;
      bool _licenseFromServer = false;
      string _licenseServerInfo = null;
      /// <summary>
      /// Written by server checks and callbacks, then read through LicesneWorkstationLimit and
      /// copied to Program.ProgramLicense.
      /// </summary>
      int _licesneWorkstationLimit = 0;
      #endregion
      #endregion
    }
}
