/*
 * Declares the entry points of a native card-reader library, called with the C calling convention,
 * plus the status codes and device filters used with them. Each import returns a uint status,
 * where RUD3_OK is 0. rud3Open, rud3Close, rud3Write and rud3Read share a handle passed by
 * reference as an IntPtr. Two managed overloads fill in ALL_DEVICES where the caller gives no
 * device type.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RACSControllersSDK
{
    class rud
    {
        // RUD dll error code
        internal const uint RUD3_OK = 0;
        internal const uint RUD3_ERROR = 1;
        internal const uint RUD3_DEVICE_NOT_FOUND = 2;
        internal const uint RUD3_DEVICE_CANNOT_OPEN = 4;
        internal const uint RUD3_INVALID_BUFFER_SIZE = 5;
        internal const uint RUD3_EPSO_ERROR = 6;
        internal const uint RUD3_USB_HID_ERROR = 7;
        internal const uint RUD3_TIMEOUT = 8;
        internal const uint RUD3_CARD_NOT_FOUND = 9;
        internal const uint RUD3_DEVICE_CANNOT_CLOSE = 10;
        internal const uint RUD3_WRITE_ERROR = 11;
        internal const uint RUD3_READ_ERROR = 12;

        // RUD dll device type
        internal const uint FTD_UNKNOW = 0;               /* unknown						       */
        /// <summary>
        /// FTD_ values describe a device type, while ALL_DEVICES, RUD_3 and RUD_2 are the ushort
        /// filters passed as DeviceType to rud3GetDeviceCount and rud3GetSerialNumber.
        /// </summary>
        internal const uint FTD_RUD3 = 3;		          /* RUD-3/RUD-2 smart card reader   */

        // extended RUD dll call
        public const ushort ALL_DEVICES = 0;  /* for all rud devices - RUD_2, RUD_3 */
        public const ushort RUD_3 = 1;
        public const ushort RUD_2 = 6;

        /// <summary>
        /// No CharSet is given, so strings and StringBuilders marshal as ANSI; text written by the
        /// library is copied back into each StringBuilder, which needs enough capacity beforehand.
        /// </summary>
        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3LibVer(StringBuilder Version, int Length);

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDeviceCount(ref uint DeviceCount, ushort DeviceType);

        /// <summary>
        /// Get Device Count without DeviceType
        /// </summary>
        /// <param name="DeviceCount">Device count</param>
        /// <returns></returns>
        public static uint rud3GetDeviceCount(ref uint DeviceCount)
        {
            // Filter 0 means RUD_2 and RUD_3 devices alike; DeviceCount is by reference, so a
            // value the library writes reaches the caller.
            return rud3GetDeviceCount(ref DeviceCount, ALL_DEVICES);
        }

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetSerialNumber(uint DeviceCount, ushort DeviceType, StringBuilder SerialNumber);

        /// <summary>
        /// GetSerialNumber without DeviceType
        /// </summary>
        /// <param name="DeviceCount">Device count</param>
        /// <param name="SerialNumber">Serial number</param>
        /// <returns></returns>
        public static uint rud3GetSerialNumber(uint DeviceCount, StringBuilder SerialNumber)
        {
            // Passes ALL_DEVICES as the type; SerialNumber needs capacity for the returned text.
            return rud3GetSerialNumber(DeviceCount, ALL_DEVICES, SerialNumber);
        }

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetIndex(StringBuilder SerialNumber, uint DeviceCount);

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDescriptionBySerialNumber(StringBuilder SerialNumber, StringBuilder Description);

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDescriptionByIndex(uint DeviceIndex, StringBuilder Description);

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetPort(StringBuilder SerialNumber, StringBuilder Port);

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDeviceType(StringBuilder SerialNumber, uint DeviceType);

        /// <summary>
        /// RudHandle is by reference, so the value the library stores becomes visible to the caller
        /// for later calls.
        /// </summary>
        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Open(ref IntPtr RudHandle, StringBuilder SerialNumber);

        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Close(ref IntPtr RudHandle);

        /// <summary>
        /// Buff goes out as an ANSI string with BuffLength as its length; the count written returns
        /// through NumberOfByteWriten.
        /// </summary>
        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Write(ref IntPtr RudHandle, string Buff, uint BuffLength, out uint NumberOfByteWriten, uint TimeOut);

        /// <summary>
        /// The StringBuilder receives the data, so its capacity should cover BuffLength;
        /// NumberOfByteReaden returns the count read.
        /// </summary>
        [DllImport("DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Read(ref IntPtr RudHandle, StringBuilder Buff, uint BuffLength, out uint NumberOfByteReaden, uint TimeOut);
    }
}
