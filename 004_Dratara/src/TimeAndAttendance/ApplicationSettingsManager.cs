/*
 * Exports the application's user settings to an INI-style text file and imports them back. The
 * parameterless Save and Import methods ask for a path with a file dialog that opens in the
 * Documents folder, and they report the outcome in a message box. The overloads that take a path
 * do the actual work. Export writes one [RCP Master Settings] section: a header line with the save
 * time and operator, then one key=value line per setting. Import first checks that the file
 * contains the section marker. It then copies each key over the matching setting, passing the
 * current value as the default, saves the settings, writes an automatic backup copy to Documents
 * and reloads the main form's recent-files list.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Forms;
using System.Deployment.Application;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// All state lives in Properties.Settings.Default, which both directions read or write
    /// directly; the class holds no fields of its own.
    /// </summary>
    public class ApplicationSettingsManager
    {
        /// <summary>
        /// Nothing is written when the dialog is cancelled; on OK the file is written before the
        /// confirmation, so an exception from the write skips the message.
        /// </summary>
        public static void SaveSettingsToExternalFile()
        {
            SaveFileDialog  sfd1 = new SaveFileDialog ();
            // Starts in the Documents folder, the same folder where SaveUserConfigFile puts its
            // automatic backup.
            sfd1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The import dialog uses the same filter string, so both dialogs list the same file
            // type.
            sfd1.Filter = Strings.Misc.m651;
            sfd1.Title = Strings.Misc.m652;

            if (sfd1.ShowDialog() == DialogResult.OK)
            {
                SaveSettingsToExternalFile(sfd1.FileName);
                MessageBox.Show(string.Format(Strings.Misc.m653, sfd1.FileName), Strings.Misc.m113, MessageBoxButtons.OK);
            }
        }
        
        /// <summary>
        /// Writes every setting listed below to fname and replaces any existing file with that
        /// name.
        /// </summary>
        public static void SaveSettingsToExternalFile(string fname)
        {
            // Placeholders {0} to {23} follow the order of the settings in the argument list,
            // while {24} and {25} (current time and operator) fill the header line, which has no
            // '=' sign. To add a setting, add a key line here, an argument at the matching index,
            // and a matching read in ImportSettingsFromExternalFile. Values use their default
            // ToString, so booleans appear as True/False and dates in the current culture's
            // format.
            string configFileValue = string.Format(
                "[RCP Master Settings]\r\n" +
                "Settings saved:{24} by {25}\r\n" +
                "UICultureName={0}\r\n" +
                "LastAppVersion={1}\r\n" +
                "RecentFiles={2}\r\n" +
                "FirstStart={3}\r\n" +
                "AutoImportRCPEventsFileName={4}\r\n" +
                "AutoImportRCPEvents={5}\r\n" +
                "AuthSMTP={6}\r\n" +
                "AutoImportRCPEventsOptions={7}\r\n" +
                "CalcDateTimeMonth={8}\r\n" +
                "CalcDateTimePeriodBegin={9}\r\n" +
                "CalcDateTimePeriodEnd={10}\r\n" +
                "EmailSMTP={11}\r\n" +
                "EvalDateExpired={12}\r\n" +
                "LastLogin={13}\r\n" +
                "LoginSMTP={14}\r\n" +
                "PasswordSMTP={15}\r\n" +
                "PersonalFunctionsKeyCode={16}\r\n" +
                "PortSMTP={17}\r\n" +
                "ReportsDirectory={18}\r\n" +
                "ReportsFileFormat={19}\r\n" +
                "ResetLicense={20}\r\n" +
                "SendReportsToEmployees={21}\r\n" +
                "ServerSMTP={22}\r\n" +
                "SettingsKey={23}\r\n",
            Properties.Settings.Default.UICultureName,
            Properties.Settings.Default.LastAppVersion,
            Properties.Settings.Default.RecentFiles,
            Properties.Settings.Default.FirstStart,
            Properties.Settings.Default.AutoImportRCPEventsFileName,
            Properties.Settings.Default.AutoImportRCPEvents,
            Properties.Settings.Default.AuthSMTP,
            Properties.Settings.Default.AutoImportRCPEventsOptions,
            Properties.Settings.Default.CalcDateTimeMonth,
            Properties.Settings.Default.CalcDateTimePeriodBegin,
            Properties.Settings.Default.CalcDateTimePeriodEnd,
            Properties.Settings.Default.EmailSMTP,
            Properties.Settings.Default.EvalDateExpired,
            Properties.Settings.Default.LastLogin,
            Properties.Settings.Default.LoginSMTP,
            Properties.Settings.Default.PasswordSMTP,
            Properties.Settings.Default.PersonalFunctionsKeyCode,
            Properties.Settings.Default.PortSMTP,
            Properties.Settings.Default.ReportsDirectory,
            Properties.Settings.Default.ReportsFileFormat,
            Properties.Settings.Default.ResetLicense,
            Properties.Settings.Default.SendReportsToEmployees,
            Properties.Settings.Default.ServerSMTP,
            Properties.Settings.Default.SettingsKey,
            DateTime.Now,
            MainForm.OperatorLogin
            );
            // Encoding.Default is the system's active code page under .NET Framework, so the text
            // is stored in that encoding.
            File.WriteAllText(fname, configFileValue, Encoding.Default);
        }

        /// <summary>
        /// Result 0 shows the success message and -1 (marker not found) shows the failure message;
        /// cancelling the dialog shows nothing.
        /// </summary>
        public static void ImportSettingsFromExternalFile()
        {
            OpenFileDialog ofd1 = new OpenFileDialog();
            ofd1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofd1.Filter = Strings.Misc.m651;
            ofd1.Title = Strings.Misc.m654;

            if (ofd1.ShowDialog() == DialogResult.OK)
            {
                int res = ImportSettingsFromExternalFile(ofd1.FileName);
                if (res == 0)
                {
                    MessageBox.Show(string.Format(Strings.Misc.m655, ofd1.FileName), Strings.Misc.m113, MessageBoxButtons.OK);
                }
                else if (res == -1)
                {
                    MessageBox.Show(string.Format(Strings.Misc.m656, ofd1.FileName), Strings.Misc.m113, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Returns -1 without touching any setting when the marker is absent, otherwise 0 after
        /// every value is assigned, saved and backed up.
        /// </summary>
        public static int ImportSettingsFromExternalFile(string fname)
        {
            // It will check existing "[RCP Master Settings]" declaration in the file before setting parameters
            if(!LookInsideUserConfigForPrevVersion(fname, "[RCP Master Settings]"))
                return -1;

            // The reader names the section without brackets, while the marker check above searches
            // for the bracketed text.
            IniFileManipulation importer = new IniFileManipulation(fname);
            
            Properties.Settings.Default.UICultureName = importer.GetString("RCP Master Settings", "UICultureName", Properties.Settings.Default.UICultureName);
            Properties.Settings.Default.LastAppVersion = importer.GetString("RCP Master Settings", "LastAppVersion", Properties.Settings.Default.LastAppVersion);
            Properties.Settings.Default.RecentFiles = importer.GetString("RCP Master Settings", "RecentFiles", Properties.Settings.Default.RecentFiles);
            Properties.Settings.Default.FirstStart = importer.GetBoolean("RCP Master Settings", "FirstStart", Properties.Settings.Default.FirstStart);
            Properties.Settings.Default.AutoImportRCPEventsFileName = importer.GetString("RCP Master Settings", "AutoImportRCPEventsFileName", Properties.Settings.Default.AutoImportRCPEventsFileName);
            Properties.Settings.Default.AutoImportRCPEvents = importer.GetBoolean("RCP Master Settings", "AutoImportRCPEvents", Properties.Settings.Default.AutoImportRCPEvents);
            Properties.Settings.Default.AuthSMTP = importer.GetBoolean("RCP Master Settings", "AuthSMTP", Properties.Settings.Default.AuthSMTP);
            Properties.Settings.Default.AutoImportRCPEventsOptions = importer.GetBoolean("RCP Master Settings", "AutoImportRCPEventsOptions", Properties.Settings.Default.AutoImportRCPEventsOptions);
            Properties.Settings.Default.CalcDateTimeMonth = importer.GetInt32("RCP Master Settings", "CalcDateTimeMonth", Properties.Settings.Default.CalcDateTimeMonth);
            // Dates travel as text: the stored string is parsed with Convert.ToDateTime under the
            // current culture. The fallback is the current value's long date string, which carries
            // no time of day, so the time becomes midnight if that fallback is used. A
            // FormatException here leaves the earlier settings assigned in memory but not saved.
            Properties.Settings.Default.CalcDateTimePeriodBegin = Convert.ToDateTime(importer.GetString("RCP Master Settings", "CalcDateTimePeriodBegin", Properties.Settings.Default.CalcDateTimePeriodBegin.ToLongDateString()));
            Properties.Settings.Default.CalcDateTimePeriodEnd = Convert.ToDateTime(importer.GetString("RCP Master Settings", "CalcDateTimePeriodEnd", Properties.Settings.Default.CalcDateTimePeriodEnd.ToLongDateString()));
            Properties.Settings.Default.EmailSMTP = importer.GetString("RCP Master Settings", "EmailSMTP", Properties.Settings.Default.EmailSMTP);
            Properties.Settings.Default.EvalDateExpired = importer.GetBoolean("RCP Master Settings", "EvalDateExpired", Properties.Settings.Default.EvalDateExpired);
            Properties.Settings.Default.LastLogin = importer.GetString("RCP Master Settings", "LastLogin", Properties.Settings.Default.LastLogin);
            Properties.Settings.Default.LoginSMTP = importer.GetString("RCP Master Settings", "LoginSMTP", Properties.Settings.Default.LoginSMTP);
            Properties.Settings.Default.PasswordSMTP = importer.GetString("RCP Master Settings", "PasswordSMTP", Properties.Settings.Default.PasswordSMTP);
            Properties.Settings.Default.PersonalFunctionsKeyCode = importer.GetString("RCP Master Settings", "PersonalFunctionsKeyCode", Properties.Settings.Default.PersonalFunctionsKeyCode);
            Properties.Settings.Default.PortSMTP = importer.GetString("RCP Master Settings", "PortSMTP", Properties.Settings.Default.PortSMTP);
            Properties.Settings.Default.ReportsDirectory = importer.GetString("RCP Master Settings", "ReportsDirectory", Properties.Settings.Default.ReportsDirectory);
            Properties.Settings.Default.ReportsFileFormat = importer.GetString("RCP Master Settings", "ReportsFileFormat", Properties.Settings.Default.ReportsFileFormat);
            Properties.Settings.Default.ResetLicense = importer.GetBoolean("RCP Master Settings", "ResetLicense", Properties.Settings.Default.ResetLicense);
            Properties.Settings.Default.SendReportsToEmployees = importer.GetBoolean("RCP Master Settings", "SendReportsToEmployees", Properties.Settings.Default.SendReportsToEmployees);
            Properties.Settings.Default.ServerSMTP = importer.GetString("RCP Master Settings", "ServerSMTP", Properties.Settings.Default.ServerSMTP);
            Properties.Settings.Default.SettingsKey = importer.GetString("RCP Master Settings", "SettingsKey", Properties.Settings.Default.SettingsKey);
            
            // Persists the imported values to the user configuration; until this call they exist
            // only in memory.
            Properties.Settings.Default.Save();

            // Writes a backup of the just-imported values, stamped with the current time and
            // operator.
            SaveUserConfigFile();

            // RecentFiles may have changed, so the main form's list is reloaded from it.
            MainForm.LoadRecentFiles();
            return 0;
        }

        /// <summary>
        /// Returns true as soon as any line contains prev_version as a plain substring anywhere in
        /// the line; an empty file gives false. StreamReader throws if fname does not exist.
        /// </summary>
        public static bool LookInsideUserConfigForPrevVersion(string fname, string prev_version)
        {
            using (StreamReader sr = new StreamReader(fname ))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Contains(prev_version))
                        return true;
                }
            }
            return false;
        }

        // ############################################
        // Save user config file silently when somehow changed
        // 
        private static void SaveUserConfigFile()
        {
			// Always the same file name in the Documents folder, so each import overwrites the
			// previous backup.
			string fname = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Personal),"rcp_master_auto_saved.rcpsettings");
			SaveSettingsToExternalFile( fname );
        }
    }
}
