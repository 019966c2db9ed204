/*
 * Starts the time-and-attendance application. It reads command-line switches, and a 64-bit process
 * hands off to Starter.exe and returns. It then applies the UI culture and runs the licensing
 * sequence before opening MainForm. Licensing builds a LicenseValidator and a
 * LicenseOperationHandler, gets a LicensingData from the existing license file or from the
 * licensing dialog, and then checks activation or evaluation dates. Results are copied into the
 * static fields of Program before Application.Run, and failure paths end the process through
 * TerminateNoLicense, TerminateEvalNotPossible or Application.Exit.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SQLite;
using System.ServiceModel;
using System.ServiceModel.Description;

using Dratara.Licensing;
using Dratara.TimeAndAttendance.Licensing;
using Dratara.TimeAndAttendance.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.OnlineModeHandling;
using Dratara.Rcl.Forms;
using System.Text;


namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Main application file
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Starts at MaxValue and is replaced by the license's expiry date in Main; a MinValue
        /// expiry from the license stops the program.
        /// </summary>
        static internal DateTime ExpiredDate = DateTime.MaxValue;
        static internal String productKey = null;
        static internal String LicenseOwner = null;
        /// <summary>
        /// Set from the product key's tier: 50 for tier 1, 250 for tier 2, MAX_USERS_UNLIMIT (0)
        /// for tier 0; stays 0 when there is no product key.
        /// </summary>
        static internal int MaxUsers = 0;
        /// <summary>
        /// True only when the loaded license has Version 2.
        /// </summary>
        static internal bool LicenseFromServer = false;
        /// <summary>
        /// Set just before Application.Run, after every license check in Main has passed.
        /// </summary>
        static internal bool ApplicationStarted = false;
        /// <summary>
        /// Validator created in Main; later steps read IsLicensed, ProductKeyString,
        /// IsActivationRequired and IsWithoutKeyConnected from it.
        /// </summary>
        static internal LicenseValidator _lp = null;
        /// <summary>
        /// Stays null until Main fills it from the license file or the licensing dialog; if it is
        /// still null after that step, the program ends.
        /// </summary>
        static internal LicensingData ProgramLicense = null;
        static internal ServiceHost EventSubscriberHost = null;
        static internal ServiceEndpoint EventSubscriberServiceEndopEndpoint = null;


        #region ### Product consts ###
        /// <summary>
        /// Product and product-version identifiers passed to the LicenseValidator constructor.
        /// </summary>
        const byte PRODUCT = 2;
        const byte PRODUCT_VERSION = 1;
        #endregion

        #region ### HTTP action Info address ###
        const String HTTP_INFO_LINK = "http://www.vendor.example/";
        #endregion

        #region ### evaluation settings ###
        /// <summary>
        /// REGISTER_DAYS and ACTIVATION_DAYS go to the LicenseValidator constructor;
        /// RESET_LICENSE_DAYS goes to LicenseValidator.ResetLicense.
        /// </summary>
        const byte REGISTER_DAYS = 60;
        const byte ACTIVATION_DAYS = 20;
        const byte RESET_LICENSE_DAYS = 3;
        #endregion

        #region ### Program versions
        /// <summary>
        /// The product key's tier 1 selects MAX_USERS_1 and tier 2 selects MAX_USERS_2; tier 0
        /// selects MAX_USERS_UNLIMIT.
        /// </summary>
        internal const int MAX_USERS_1 = 50;
        internal const int MAX_USERS_2 = 250;
        internal const int MAX_USERS_UNLIMIT = 0;

        /// <summary>
        /// Both are copied from ProgramLicense only when licensing succeeds.
        /// </summary>
        internal static string LicenseServerInfo;
        internal static int LicenseWorkstationLimit;
        #endregion

#region ### starter params ###
        /// <summary>
        /// Matched exactly and case-sensitively against each argument; STARTER_PARAM marks a run
        /// launched through the starter, and DEBUG_PARAM turns on validator logging.
        /// </summary>
        internal const String STARTER_PARAM = "/STARTER";
        internal const String DEBUG_PARAM = "/LIC_DEBUG";
        internal const String RACS_DEBUG_PARAM = "/RACS_DEBUG";
#endregion

        #region ### Standard Culture Info ###
        /// <summary>
        /// Taken from Application.CurrentCulture after the stored culture is applied; stays null if
        /// creating that culture throws.
        /// </summary>
        internal static CultureInfo CurrentCultureInfo;
        #endregion

        #region ### LicensingData termination routines ###
        /// <summary>
        /// No license registered (eval or full). Terminate program
        /// </summary>
        [STAThread]
        static void TerminateNoLicense()
        {
            // Shows the license info and then asks about a reset; Yes saves ResetLicense, so the
            // next start calls LicenseValidator.ResetLicense before validating. The process always
            // exits with code 1, so no caller continues past this call.
            LicenseValidator.ShowProgramLicenseInfo(Program.ProgramLicense);
            DialogResult result = System.Windows.Forms.MessageBox.Show(
                String.Format(Strings.Misc.m952, Environment.NewLine), 
                Strings.Misc.m113, MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
            if (result == DialogResult.Yes)
            {
                Dratara.Properties.Settings.Default.ResetLicense = true;
                Dratara.Properties.Settings.Default.Save();
            }
            Environment.Exit(1);

        }




        /// <summary>
        /// Evaluation not possible. Terminate program
        /// </summary>
        static private void TerminateEvalNotPossible()
        {
            // Exits with code 1 without a message; the caller shows one first.
            System.Environment.Exit(1);
        }
        #endregion

        /// <summary>
        /// Application entry point.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {


            // Each argument is tested against all three switches, and every argument except
            // STARTER_PARAM is kept in newArgs, so /LIC_DEBUG and /RACS_DEBUG still reach
            // MainForm.
            bool starter = false;
            List<string> newArgs = new List<string>();
            bool liDebug = false;
            bool racsDebug = false;
            foreach (String arg in args)
            {
                if (arg == STARTER_PARAM)
                {
                    starter = true;
                }
                if (arg == DEBUG_PARAM)
                {
                    liDebug = true;
                }
                if (arg == RACS_DEBUG_PARAM)
                {
                    racsDebug = true;
                }
                if (arg != STARTER_PARAM) newArgs.Add(arg);
            }



            // The file association is written only in a process not started through the starter;
            // any failure is ignored so that startup continues.
            if (!starter)
            {
                try
                {
                    AssociateFileExt();
                }
                catch
                {
                }
            }

            /* 
             * start master
             * 
             * In a 64bit process master starts the application again through the starter.
             */
        if (!starter)
            {
            
                // IntPtr.Size is 8 only in a 64-bit process.
                bool processIs64bit = (IntPtr.Size == 8);

                if (processIs64bit)
                {

                    String starterName = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar
                        + "Starter.exe";

                    String thisAppName = System.Windows.Forms.Application.ExecutablePath;
                   
                    // Only the first original argument is passed on. For example, args {"a.rt2",
                    // "/LIC_DEBUG"} give the quoted executable path followed by "a.rt2" in quotes,
                    // and the debug switch is dropped.
                    String debunArgs = "\"" + thisAppName + "\"";
                    if (args.Length > 0) debunArgs = debunArgs + " \"" + args[0] + "\"";
                    // Start the child process.
                    Process p = Process.Start(starterName, debunArgs);
                    // Stop master (this) process:
                    return;
                }
            }
            else
            { //starter was performed. account to new arguments
                // In the relaunched process STARTER_PARAM is removed before the arguments reach
                // MainForm.
                args = newArgs.ToArray();
            }


            // Exceptions on the UI thread go to Application_ThreadException instead of ending the
            // process.
            Application.ThreadException +=
                 new ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Version of this assembly, used for the validator and the license handler and saved
            // as LastAppVersion near the end of Main.
            Version productVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            //Check is language stored in settings available, if not  select manually
            try
            {
                // An empty stored culture name lets the user pick a language. A name that
                // CreateSpecificCulture rejects throws and also leads to the picker.
                if (Dratara.Properties.Settings.Default.UICultureName == String.Empty)
                {
                    SelectLang.ShowSelection();
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(Properties.Settings.Default.UICultureName);
                    Application.CurrentCulture = CultureInfo.CreateSpecificCulture(Properties.Settings.Default.UICultureName);
                }

                CurrentCultureInfo = Application.CurrentCulture;
            }
            catch
            {
                SelectLang.ShowSelection();
            }

            try
            {
                // Turns off the Expect: 100-continue header for HTTP requests from this process;
                // any failure is ignored.
                System.Net.ServicePointManager.Expect100Continue = false;
            }
            catch
            {
            }
 #region ### check license === @20131104
           // Default license path; it is replaced below by the validator's own LicenseFileName.
           String licenseFileName = LicenseFile.LFCompleteFileName;


            
            try
            {
                // The flag is cleared and saved before the reset, so the reset runs once even if
                // it throws. If reading the settings throws, a reset is done anyway.
                if (Dratara.Properties.Settings.Default.ResetLicense)
                {
                    Dratara.Properties.Settings.Default.ResetLicense = false;
                    Dratara.Properties.Settings.Default.Save();
                    try
                    {

                        LicenseValidator.ResetLicense(licenseFileName, RESET_LICENSE_DAYS);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                LicenseValidator.ResetLicense(licenseFileName, RESET_LICENSE_DAYS);
            }


            // The validator receives the version saved on the previous run, or the current version
            // when none is saved. LastAppVersion is updated only after the license checks.
            Version licenseBuildVersion = productVersion;
            if (!String.IsNullOrEmpty(Dratara.Properties.Settings.Default.LastAppVersion))            {
                licenseBuildVersion = new Version(Dratara.Properties.Settings.Default.LastAppVersion);
            }
            _lp = new LicenseValidator(PRODUCT, PRODUCT_VERSION, productVersion, licenseBuildVersion,
                licenseFileName, Dratara.Properties.Settings.Default.LicensingServerUDPPort, HTTP_INFO_LINK,
                REGISTER_DAYS, ACTIVATION_DAYS);

            // Logging is on only when DEBUG_PARAM was given.
            LicenseValidator.WithLog = liDebug;


            licenseFileName = _lp.LicenseFileName;
            
            _lp.ShowLicenseValidatorInfo();
            


            LicenseOperationHandler licOpHandler = new LicenseOperationHandler("www.vendor.example", licenseFileName);
            licOpHandler.ApplicationVersion = productVersion;

            Dratara.Licensing.LicensingForm licForm = new Dratara.Licensing.LicensingForm();
            // When no license exists, the dialog result decides where ProgramLicense comes from.
            // Abort, or any result not listed, keeps the empty LicensingData(1).
            if (!_lp.IsLicensed)
            {
                Program.ProgramLicense = new LicensingData(1); // create empty license data
                licForm.ExpiredDate = licOpHandler.GetExpiredDateOfEvaluation();
                switch (licForm.ShowDialog())
                {
                    case DialogResult.Abort:
                        break;

                    case DialogResult.OK: // perform licensing
                        Program.ProgramLicense = licOpHandler.EnterLicense();
                        break;

                    case DialogResult.No: // eval
                        Program.ProgramLicense = licOpHandler.EvaluateCopy();
                        break;

                    case DialogResult.Retry: // license file import:
                        Program.ProgramLicense = licOpHandler.ImportLicenseFile();
                        break;
                }
            }
            else
            {
                // The loaded license object is shared by the handler and Program.ProgramLicense,
                // so changes made through either one are seen by both.
                licOpHandler.LicenseData = LicensingDataTool.LoadLicensingData(licenseFileName);
                Program.ProgramLicense = licOpHandler.LicenseData;
                Program.ProgramLicense.LicenseFileName = licenseFileName;
                _lp.ProductKeyString = Program.ProgramLicense.ProductKey; // this is needed because _lp was initialized with only
                // part of key. This way we resave it with full productkey
            }

            // save programLicense values to settings:

            if (Program.ProgramLicense != null)
            { // somehow, but program license is filled and can be saved in settings
                // WorkStationHeartBeat is true for any license Version of 1 or higher.
                Dratara.Properties.Settings.Default.WorkStationHeartBeat = Program.ProgramLicense.Version >= 1; // station version contains heartbeat admin

                Dratara.Properties.Settings.Default.Save();
            }
            else
            {
                // Exits the process, so the code below always has a non-null ProgramLicense.
                Program.TerminateNoLicense();
            }
            
            
            // terminate gathers failures from the checks below. hwkey stays empty unless a
            // single-workstation or newly activated license supplies a hardware key.
            bool terminate = false;
            String hwkey = String.Empty;
            try
            {

                // Full licenses go through activation; evaluation copies go through the date
                // check.
                if (!Program.ProgramLicense.IsEvaluationVersion)
                {
                    Program.ProgramLicense.LicensedOrEvaluationPossible = true;


                    if (licOpHandler.CheckActivationKey()) // already activated, fine!
                    {
                            // Version 1 is a single workstation keyed to this machine's hardware
                            // key; any other version is a networked workstation and must pass
                            // ValidateWorkstationLicense.
                            if (Program.ProgramLicense.Version == 1)
                            {
                                Program.ProgramLicense.StationType = WorkstationType.SingleWorkstation;
                                hwkey = licOpHandler.HWKey;
                            }
                            else
                            {
                                Program.ProgramLicense.StationType = WorkstationType.NetworkedWorkstation;

                                if (!licOpHandler.ValidateWorkstationLicense(false)) 
                                {
                                    TerminateNoLicense();
                                }
                            }
                        }
                        else
                        { // activate
                            // A failed activation exits; after a successful one the hardware key
                            // comes from the handler.
                            if (!licOpHandler.ActivateLicense())
                            {
                                TerminateNoLicense();
                            }
                            hwkey = licOpHandler.HWKey;
                        }
                        
                    Program.ProgramLicense.HWKey = hwkey;
                    ValidateLanguage(_lp.ProductKeyString);
                }
                else
                {

                    // A result of -1 or -2 shows a message and stops startup, and 0 records the
                    // start time; any other value passes with no change.
                    switch (licOpHandler.ChekDates())
                    {
                        case -1:

                            MessageBox.Show(Strings.Misc.m492, Strings.Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            terminate = true;
                            break;
                        case -2:
                            MessageBox.Show(Strings.Misc.m493, Strings.Misc.m494, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            terminate = true;
                            break;
                        case 0:
                            Program.ProgramLicense.LastStartedDate = System.DateTime.Now;
                            break;
                    }
                }
                // A non-empty hardware key is saved. Otherwise IsWithoutKeyConnected becomes true
                // only for a full Version 1 license, and the product-key checks below stop the
                // program in that case.
                if (hwkey != String.Empty)
                {
                    // store HW key in settings
                    Dratara.Properties.Settings.Default.HWKey = hwkey;
                    Dratara.Properties.Settings.Default.Save();
                }
                else
                {
                    _lp.IsWithoutKeyConnected = false;
                    if (!Program.ProgramLicense.IsEvaluationVersion && Program.ProgramLicense.Version == 1) _lp.IsWithoutKeyConnected = true;
                }



                // update GUI
                LicenseValidator.ShowProgramLicenseInfo(Program.ProgramLicense); // in programm it is now invoked after licensing

                LicenseValidator.SaveLicenseValidatorInfo();

            }
            catch (Exception ex)
            {
                // Any exception from the checks is shown and turned into a normal shutdown.
                System.Windows.Forms.MessageBox.Show(ex.Message);


                terminate = true;
            }

            // save new version number
            Dratara.Properties.Settings.Default.LastAppVersion = productVersion.ToString();
            // LastAppVersion is saved whether or not startup continues, so the next start passes
            // this version to the validator.
            Dratara.Properties.Settings.Default.Save();

            if (terminate)
            {
                LicenseValidator.SaveLicenseValidatorInfo();
                // No message loop is running yet, so Main reaches its end after this and the
                // process finishes.
                Application.Exit();
            }
            else
            {
                productKey = ProgramLicense.ProductKey;
                LicenseOwner = ProgramLicense.LicenseOwner;
                ExpiredDate = ProgramLicense.ExpiredDate;
                // A MinValue expiry date ends startup with a message.
                if (ExpiredDate == DateTime.MinValue)
                {
                    System.Windows.Forms.MessageBox.Show(Strings.Misc.m840, Strings.Misc.m491, System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Hand);
                    TerminateEvalNotPossible();
                }
            


    
                LicenseFromServer = ProgramLicense.Version == 2;
                LicenseServerInfo = ProgramLicense.LicenseServerInfo;
                LicenseWorkstationLimit = ProgramLicense.LicenseWorkstationLimit;
            

                // set max users
                if (!String.IsNullOrEmpty(productKey))
                {
                    // When a product key exists and activation is still pending, Main returns
                    // without showing the main form.
                    if (_lp.IsActivationRequired)
                    {
                        System.Windows.Forms.MessageBox.Show(Strings.Misc.m717, Strings.Misc.m718, System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }

                    if (_lp.IsWithoutKeyConnected)
                    {
                        LicenseValidator.ShowProgramLicenseInfo(Program.ProgramLicense);
                        Program.TerminateNoLicense();
                    }

                    // Tier 1 gives 50 users, tier 2 gives 250, and tier 0 gives the unlimited
                    // value. Any other tier shows a message and leaves Main.
                    switch (ProductKey.GetMaxUsers(productKey))
                    {

                        case 1:
                            MaxUsers = MAX_USERS_1;
                            break;
                        case 2:
                            MaxUsers = MAX_USERS_2;
                            break;


                        case 0:
                            MaxUsers = MAX_USERS_UNLIMIT;
                            break;
                        default:
                            System.Windows.Forms.MessageBox.Show(Strings.Misc.m527);
                            Application.Exit();
                            return;
                    }
                }
                else
                {
                    // Running without a product key is accepted only for an evaluation copy.
                    if (!Program.ProgramLicense.IsEvaluationVersion) Program.TerminateNoLicense();
                }
#endregion


            SplashForm.ShowSplash();
            ApplicationStarted = true;


            // Blocks until the main form closes; args no longer contain STARTER_PARAM.
            Application.Run(new MainForm(args));

            }
        }

        /// <summary>
        /// Lets LanguageValidator adjust the stored UI culture for the product version read from
        /// the key (0 when the key is null), tells the user if it changed, and applies it to the
        /// thread and the application. The adjusted name is only set here; the Save calls later in
        /// Main persist it. Any exception is swallowed, which leaves the current culture unchanged.
        /// </summary>
        static private void ValidateLanguage(string prodkey)
        {
            try
            {
                string _language = Dratara.Properties.Settings.Default.UICultureName;

                byte versionOfProduct = 0;
                if (prodkey != null) versionOfProduct = (byte)ProductKey.GetProductVersion(prodkey);


                Dratara.Properties.Settings.Default.UICultureName = LanguageValidator.ValidateLanguage(Dratara.Properties.Settings.Default.UICultureName, versionOfProduct);
                if (_language != Dratara.Properties.Settings.Default.UICultureName)
                {
                    System.Windows.Forms.MessageBox.Show(Strings.Misc.m848);
                }

                 
                System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(Properties.Settings.Default.UICultureName);
                Application.CurrentCulture = CultureInfo.CreateSpecificCulture(Properties.Settings.Default.UICultureName);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers the rt2 extension with this executable as icon and open command. The command
        /// passes the opened file as a quoted argument, which arrives in Main as args[0].
        /// </summary>
        static private void AssociateFileExt()
        {
            FileAssociation fa = new FileAssociation();
            fa.Extension = "rt2";                     // extension
            fa.ContentType = "application/DrataraRCP"; // content
            fa.FullName = Strings.Misc.m001;   // e.g. XYZ document
            fa.ProperName = Strings.Misc.m002;
            fa.IconPath = Application.ExecutablePath;
            fa.AddCommand("open", String.Format("\"{0}\" \"%1\"", Application.ExecutablePath));

            fa.Create();
        }

        /// <summary>
        /// Logs each UI-thread exception and shows it in a report dialog, except when the message
        /// contains SetCurrentCellAddressCore; those are neither logged nor shown, and only pending
        /// messages are processed. A logging failure is ignored so that the dialog still appears.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                if (!e.Exception.Message.Contains("SetCurrentCellAddressCore"))
                    MainForm.AddLogItem(LogItemType.Error, (int)ApplicationLogItemEvent.Exception, e.Exception.Message);
            }
            catch
            {
            }

            // this is bad call, but there was no other way to eliminate error in dratara 1 datagridviews (SetCurrentCellAddressCore error)
            if (!e.Exception.Message.Contains("SetCurrentCellAddressCore"))
            {
                // The dialog is modal and is disposed as soon as it closes.
                ExceptionReport dlg = new ExceptionReport(e.Exception);
                dlg.ShowDialog();
                dlg.Dispose();
            }
            else
            {
                Application.DoEvents();
            }

        }

        /// <summary>
        /// Returns the UTF-8 bytes of str as Base64; for example "ab" gives "YWI=", and Decode
        /// reverses it. A null str throws in GetBytes.
        /// </summary>
        public static String Encode(String str)
        {
            byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(encbuff);
        }

        public static String Decode(String str)
        {

            // Throws FormatException when str is not valid Base64.
            byte[] decbuff = Convert.FromBase64String(str);
            return System.Text.Encoding.UTF8.GetString(decbuff);
        }
    }
}
