/*
 * Loads and saves a LicensingData record in a file, leaving the binary layout to LicensingData and
 * leaving each saved file marked hidden.
 */
using System;
using System.IO;

namespace Dratara.Licensing
{
	internal static class LicensingDataTool
	{
		internal static LicensingData LoadLicensingData(String fileName)
		{
			// A missing file yields null instead of an exception.
			if (!File.Exists(fileName))
			{
				return null;
			}

			Stream stream = File.Open(fileName, FileMode.Open);
			LicensingData licensingData = LicensingData.Deserialize(stream);
			stream.Close();

			return licensingData;
		}	

		internal static void SaveLicensingData(LicensingData licensingData, String fileName)
		{
            if (File.Exists(fileName))
            {
                // The hidden attribute from a previous save is cleared first, since opening a
                // hidden file with FileMode.Create fails on Windows.
                File.SetAttributes(fileName, FileAttributes.Normal);
                LicenseValidator._msglog.AddMessage(String.Format("Plik licencyjny {0} istnieje", fileName));
            }
            LicenseValidator._msglog.AddMessage(String.Format("Próba zapisu danych licencyjnych w pliku {0}", fileName));
			Stream stream = File.Open(fileName, FileMode.Create);
			LicensingData.Serialize(stream, licensingData);
			stream.Close();
            File.SetAttributes(fileName, FileAttributes.Hidden);
		}
	}
}
