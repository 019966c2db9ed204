/*
 * Finds the program's license file and copies it on request. LicenseFileName builds the fixed file
 * name. LFCompleteFileName searches the shared application data folder, the system folder when one
 * exists, and the parent of the user application data folder, recursing into subfolders. It sorts
 * the hits with FileModificationComparer so that an activated file comes first. If nothing is
 * found, it falls back to a path in that user folder. SaveLicenseFileAs copies the loaded license
 * file to a chosen name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Dratara.TimeAndAttendance
{
    public class LicenseFile
    {
        private static string _letters = "iqlnhbwd";

        public static string LicenseFileName
        {
            get
            {
                // The name is built by putting characters picked from _letters by index into
                // positional slots, and the result keeps a trailing {0} placeholder for the second
                // step.
                string format = "{0}{1}{2}{3}{4}{5}{6}";
                string name;
                object[] parts = new object[7];
                parts[0] = string.Empty;
                parts[1] = _letters[6];
                parts[2] = _letters[0];
                parts[3] = _letters[3];
                parts[4] = _letters[1];
                parts[5] = _letters[4];
                parts[6] = _letters[5];
                name = string.Format(format, parts) + "{0}";

                parts = new object[7];
                // The placeholder is filled with a literal, then more picked characters and a dot
                // are appended in order by Concat.
                parts[0] = string.Format(name, "g8");
                parts[1] = _letters[5];
                parts[2] = _letters[7];
                parts[3] = ".";
                parts[4] = _letters[7];
                parts[5] = _letters[2];
                parts[6] = _letters[2];
                name = string.Concat(parts);

                return name;
            }
        }

        /// <summary>
        /// Depth-first search: a match in targetDirectory adds that directory's LicenseFileName
        /// path, and then results from each subdirectory follow. An exception, such as from an
        /// unreadable folder, stops this branch but still returns what was gathered so far.
        /// </summary>
        public static List<string> DirectoriesWithPotentialLicenseFiles(string targetDirectory, string searchedFname)
        {
            List<string> result = new List<string>();

            try
            {
                string[] files = Directory.GetFiles(targetDirectory, searchedFname);

                foreach (string file in files)
                {
                    // The added path is always built from LicenseFileName, not from the matched
                    // file or searchedFname.
                    string path = string.Concat(targetDirectory, Path.DirectorySeparatorChar, LicenseFileName);
                    if (File.Exists(path))
                        result.Add(path);
                }

                string[] subDirectories = Directory.GetDirectories(targetDirectory);

                foreach (string subDirectory in subDirectories)
                    result.AddRange(DirectoriesWithPotentialLicenseFiles(subDirectory, searchedFname));
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Same search over several roots. Exceptions from listing a root itself are not caught
        /// here and reach the caller, while subfolders go through the overload that catches them.
        /// </summary>
        public static List<string> DirectoriesWithPotentialLicenseFiles(List<string> targetDirectories, string searchedFname)
        {
            List<string> result = new List<string>();

            foreach (string targetDirectory in targetDirectories)
            {
                string[] files = Directory.GetFiles(targetDirectory, searchedFname);

                foreach (string file in files)
                {
                    string path = string.Concat(targetDirectory, Path.DirectorySeparatorChar, LicenseFileName);
                    if (File.Exists(path))
                        result.Add(path);
                }

                string[] subDirectories = Directory.GetDirectories(targetDirectory);

                foreach (string subDirectory in subDirectories)
                    result.AddRange(DirectoriesWithPotentialLicenseFiles(subDirectory, searchedFname));
            }

            return result;
        }

        public static string LFCompleteFileName
        {
            get
            {
                List<string> directories = new List<string>();

                directories.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                // Mono gives no system folder (an empty path) outside Windows.
                string systemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
                if (systemPath.Length > 0) directories.Add(systemPath);

                // The parent of UserAppDataPath is used, so the search and the fallback do not
                // depend on the final per-version folder.
                DirectoryInfo userAppData = Directory.GetParent(System.Windows.Forms.Application.UserAppDataPath);
                directories.Add(userAppData.FullName);

                List<string> found = DirectoriesWithPotentialLicenseFiles(directories, LicenseFileName);
                // Activated files sort first, so found[0] prefers an activated license. List.Sort
                // is unstable, so the order among equal entries is not kept.
                found.Sort(new FileModificationComparer());

                if (found.Count > 0)
                    return found[0];
                else
                    return string.Concat(userAppData.FullName, Path.DirectorySeparatorChar, LicenseFileName);
            }
        }

        internal static void SaveLicenseFileAs(string filename)
        {
            // Does nothing when no license file is loaded; otherwise it overwrites any existing
            // target and then shows the target name in a message built from resource strings.
            if (Program.ProgramLicense.LicenseFileName != null)
            {
                File.Copy(Program.ProgramLicense.LicenseFileName, filename, true);
                System.Windows.Forms.MessageBox.Show(string.Format(Dratara.TimeAndAttendance.Strings.Misc.m898, filename), Dratara.TimeAndAttendance.Strings.Misc.m113, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
    }
}
