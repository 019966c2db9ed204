/*
 * Sorts license file paths by loading each file's licensing data and putting files whose
 * ActivationKey is set before those without one; files in the same state compare equal.
 */
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Orders license files so that activated ones come first.
    /// </summary>
    public class FileModificationComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            Dratara.Licensing.LicensingData dataX = Dratara.Licensing.LicensingDataTool.LoadLicensingData(x);
            Dratara.Licensing.LicensingData dataY = Dratara.Licensing.LicensingDataTool.LoadLicensingData(y);

            // Each call reloads both files; for example, x with a key and y without gives -1, so x
            // sorts first.
            if (dataX.ActivationKey == null && dataY.ActivationKey == null)
                return 0;
            else if (dataX.ActivationKey != null && dataY.ActivationKey == null)
                return -1;
            else if (dataY.ActivationKey != null && dataX.ActivationKey == null)
                return 1;
            else
                return 0;
        }
    }
}
