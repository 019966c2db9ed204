/*
 * Copies temporary event files into an archive folder and reads back which subsystem an archived
 * file belongs to. When the type is first used, the archive path is read from the DatabaseInfo key
 * "ArchiveFolderPath" through a connection built from the main form's connection string. A static
 * list of file names ensures each temporary file is archived at most once while the process runs.
 * Copied files gain a first line "Subsystem=<id>", which GetSubsystemIDFromFileName later parses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

using Dratara.TimeAndAttendance.DataLayerClasses;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance
{
    public class RCPMasterArchiver
    {
        /// <summary>
        /// Utility object for DatabaseInfo table access
        /// </summary>
        private static DatabaseInfoDataLayer dl = new DatabaseInfoDataLayer { DbCon = new OleDbConnection(Forms.MainForm.GetDatabaseConnectionString()) };
        /// <summary>
        /// Path on disk where branch nodes archive directories get located
        /// </summary>
        static readonly string ARCHIVEPATH = dl.GetKey("ArchiveFolderPath");

        /// <summary>
        /// Holds names already handled, including empty files. The list is exposed through
        /// TempFileNames.
        /// </summary>
        static private List<string> _tempfilenames = new List<string>();

        /// <summary>
        /// Copies the given temp fname to final destination
        /// </summary>
        /// <param name="fname"></param>
        static public void CopyFnameToFinalDestination(int subsystemId, string fname)
        {
            try
            {
                if (!_tempfilenames.Contains(fname))
                {
                    // The counter is advanced before the length check, so an empty file still uses
                    // up a control number.
                    Dratara.Properties.Settings.Default.ArchiveControlNo += 1;
                    FileInfo fi = new FileInfo(fname);
                    if (fi.Length > 0)
                    {
                        // For example, if ArchiveControlNo becomes 42, the destination is
                        // "<archive path>\0000000042_events.arch". The ten-digit padding keeps the
                        // files sorted by name in numbering order.
                        string fdest = string.Format("{0}\\{1}_{2}", ARCHIVEPATH, Dratara.Properties.Settings.Default.ArchiveControlNo.ToString().PadLeft(10, '0'), "events.arch");
                        string[] filelines = File.ReadAllLines(fname);
                        List<string> _newLines = new List<string>();
                        _newLines.AddRange(filelines);
                        // The subsystem header goes in front of the original lines so that the
                        // header is always the first line read back.
                        _newLines.Insert(0, string.Format("Subsystem={0}", subsystemId));
                        System.IO.File.WriteAllLines(fdest, _newLines.ToArray());
                    }
                    _tempfilenames.Add(fname);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the tempfilenames
        /// </summary>
        static public List<string> TempFileNames
        {
            get
            {
                return _tempfilenames;
            }
        }

        static public string GetArchiveDirectory
        {
            get
            {
                return ARCHIVEPATH;
            }
        }

        /// <summary>
        /// Returns 0 when the file cannot be read, is empty, has no "Subsystem=" in its first line,
        /// or holds a number that is not a valid short.
        /// </summary>
        static public int GetSubsystemIDFromFileName(string fname)
        {
            int id = 0;
            try
            {
                using (StreamReader sr = new StreamReader(fname))
                {
                    string firstline = sr.ReadLine();
                    if (firstline.Contains("Subsystem="))
                    { 
                        // The text after the first "=" is parsed. For example, "Subsystem=12"
                        // yields "12" and then 12.
                        string xx = firstline.Substring(firstline.IndexOf("=") + 1);
                        // Values outside the short range throw here, and the catch turns that into
                        // 0.
                        id = System.Convert.ToInt16(xx);
                    }
                }
            }
            catch
            {
                return 0;
            }
            return id;
        }
    }
}
