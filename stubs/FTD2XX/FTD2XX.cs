// Stand-in for FTDI's managed D2XX wrapper (FTD2XX_NET.FTDI) and its ChipID library
// (FTChipID.ChipID): only the members the SDK calls. No FTDI driver is present, so it sees no
// USB converter or RUD reader: the device counts are 0 and nothing can be opened.
using System;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_OTHER_ERROR = 18
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = 0;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceID(ref uint deviceId)
        {
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        /// <summary>
        /// Fills the list with one node per device; with no device there is none.
        /// </summary>
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            return devicelist.Length == 0 ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS GetCOMPort(out string comPortName)
        {
            comPortName = string.Empty;
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS Close()
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS ResetDevice()
        {
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }
    }
}

namespace FTChipID
{
    public class ChipIDException : Exception
    {
        public ChipIDException(string message) : base(message) { }
    }

    /// <summary>
    /// Reads the chip id of FTDI devices. An index with no device throws ChipIDException.
    /// </summary>
    public static class ChipID
    {
        public static void GetNumDevices(ref int numDevices)
        {
            numDevices = 0;
        }

        public static void GetDeviceDescription(int index, ref string description, int length)
        {
            throw new ChipIDException("No device at index " + index);
        }

        public static void GetDeviceSerialNumber(int index, ref string serialNumber, int length)
        {
            throw new ChipIDException("No device at index " + index);
        }

        public static void GetDeviceChipID(int index, ref int chipId)
        {
            throw new ChipIDException("No device at index " + index);
        }
    }
}
