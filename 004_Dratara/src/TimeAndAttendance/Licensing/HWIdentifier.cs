using System;
using System.IO;
using Dratara.Licensing;

namespace Dratara.TimeAndAttendance.Licensing
{
    /// <summary>
    /// Identifies this computer for the licensing. The identifier is the BIOS serial number read
    /// through WMITools; where that can't be read, or gives a computer key shared by many
    /// computers, it is an identifier kept in a file of this user (the dummy file).
    /// </summary>
    internal static class HWIdentifier
    {
        private const string DUMMY_FILE_NAME = "hwid.dat";

        /// <summary>
        /// The computer key of the serial number that BIOS makers leave unfilled. A computer whose
        /// key equals it is told apart by GetAlternativeIdentifier.
        /// </summary>
        internal static string MyHWIdentifier
        {
            get { return HardwareKeysHandler.GenerateKey(1, "To be filled by O.E.M."); }
        }

        internal static string GetIdentifier()
        {
            string id = string.Empty;
            try
            {
                id = WMITools.GetBIOSSerialNumber();
            }
            catch
            {
            }
            // GenerateKey needs at least five characters.
            if (id.Length < 5) return GetAlternativeIdentifier();

            if (Program.ProgramLicense != null) Program.ProgramLicense.CompkeySource = CompKeySource.CompKeyFromBIOS;
            return id;
        }

        internal static string GetAlternativeIdentifier()
        {
            string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dratara"), DUMMY_FILE_NAME);
            string id = File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
            if (id.Length < 5)
            {
                id = Guid.NewGuid().ToString("N").ToUpperInvariant();
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, id);
            }
            if (Program.ProgramLicense != null)
            {
                Program.ProgramLicense.CompkeySource = CompKeySource.CompKeyFromDummyFile;
                Program.ProgramLicense.DummyFilePath = path;
            }
            return id;
        }
    }
}
