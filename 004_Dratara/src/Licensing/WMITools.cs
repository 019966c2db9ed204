/*
 * Reads hardware and operating-system identifiers from WMI on the local machine. Each getter names
 * a WMI class and one of its properties and hands them to GetWMIString, which returns the first
 * non-blank, trimmed value among that class's instances, or an empty string when none has one.
 * Only the BIOS getter catches failures, and it turns any query error into one generic exception.
 */
using System;
using System.Management;

namespace Dratara.Licensing
{
    static class WMITools
    {
        #region Bios

        internal static string GetBIOSSerialNumber()
        {
            try
            {
                return GetWMIString("Win32_BIOS", "SerialNumber");
            }
            catch
            {
                // The caught exception is not attached as an inner exception, so callers see only
                // this message.
                throw new Exception("Error Bios Reading");
            }
        }

        #endregion

        #region Processor

        internal static string GetProcessorID()
        {
            return GetWMIString("Win32_Processor", "ProcessorID");
        }

        #endregion

        #region MAC address

        internal static string GetMACAddress()
        {
            return GetWMIString("Win32_NetworkAdapter", "MACAddress");
        }

        #endregion

        #region OS Serial Number

        internal static string GetOSSerialNumber()
        {
            return GetWMIString("Win32_OperatingSystem", "SerialNumber");
        }

        #endregion

        #region Logical Disk Serial ID

        internal static string GetLogicalDisk()
        {
            return GetWMIString("Win32_LogicalDisk", "VolumeSerialNumber");
        }

        #endregion

        /// <summary>
        /// Instances are visited in the order WMI returns them, so with several adapters or disks
        /// the result is the first instance that has a non-blank value. Instances whose value is
        /// null or only whitespace are skipped.
        /// </summary>
        internal static string GetWMIString(string objectName, string propertyName)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"\\" + "localhost" + @"\root\cimv2", "Select * from " + objectName);

            foreach (ManagementObject share in searcher.Get())
            {
                object propertyValue = share.GetPropertyValue(propertyName);
                if (propertyValue != null)
                {
                    // This cast throws if the property holds a non-string value.
                    string propValue = ((string)propertyValue);
                    propValue = propValue.Trim();
                    if (!string.IsNullOrEmpty(propValue))
                        return propValue;
                }
            }
            return string.Empty;
        }
    }
}
