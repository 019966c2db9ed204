/*
 * Wraps the rud USB library: it opens a device by serial number, writes request strings, reads
 * replies and enumerates devices, and turns library results into booleans or strings. Every
 * library call stores its return code in returnLibrary, and each public method ends with message()
 * in a finally block, which shows a dialog for known error codes and then clears the code. The
 * handle, connection flag and return code are static, so all instances share one device
 * connection. A device must be opened with connect before read or write can use the handle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace RACSControllersSDK
{
    internal class UsbReader
    {
        /// <summary>
        /// Timeouts handed unchanged to rud3Read and rud3Write.
        /// </summary>
        private static uint readTimeOut = 1000;
        private static uint writeTimeOut = 100;
        private rud ter = new rud();
        /// <summary>
        /// Static state shared by every instance; Handle is the open device handle and stays zero
        /// until connect succeeds.
        /// </summary>
        private static bool Connect;

        private static IntPtr Handle = new IntPtr();
        /// <summary>
        /// Last library return code; message() reads it and then resets it to 0.
        /// </summary>
        private static uint returnLibrary;

        public UsbReader()
        {
            // Constructing any instance resets the shared handle and flags, which drops a handle
            // another instance may hold.
            Connect = false;
            Handle = IntPtr.Zero;
            returnLibrary = 0;
        }
        public bool IsConnect {
            get {
                // The result depends only on Handle being non-zero; reading the property also sets
                // Connect to true.
                Connect = true;
                
                if (Handle != IntPtr.Zero)
                    return true;
                
                return false;
            }
        }
        public static string getLibraryVersion()
        {
            StringBuilder version = new StringBuilder(64);
            try
            {
                // Returns an empty string when the library reports anything but RUD3_OK or throws.
                returnLibrary = rud.rud3LibVer(version, version.MaxCapacity);

                if (returnLibrary != rud.RUD3_OK)
                    return string.Empty;

                return version.ToString();
            }
            catch (Exception e)
            {
                message(e.Message);
                return string.Empty;
            }
            finally
            {
                message();
            }
        }
        public List<string[]> getDevices(ushort deviceTypeId)
        {
            uint deviceCount = 0;
            List<string[]> deviceList = new List<string[]>();

            // These builders are reused for every device, and each call overwrites the previous
            // contents.
            StringBuilder serialNumber = new StringBuilder(126);
            StringBuilder description = new StringBuilder(126);
            StringBuilder port = new StringBuilder(126);

            try
            {
                // If the count call fails, the list stays empty and message() reports the code.
                returnLibrary = rud.rud3GetDeviceCount(ref deviceCount, deviceTypeId);

                if (returnLibrary == rud.RUD3_OK)
                {
                    for (uint i = 0; i < deviceCount; i++)
                    {
                        returnLibrary = rud.rud3GetSerialNumber(i, deviceTypeId, serialNumber);
                        if (returnLibrary == rud.RUD3_OK)
                        {
                            returnLibrary = rud.rud3GetDescriptionBySerialNumber(serialNumber, description);
                            if (returnLibrary == rud.RUD3_OK)
                            {
                                returnLibrary = rud.rud3GetPort(serialNumber, port);
                            }
                        }

                        // A device is added only when all three lookups succeed; a failing one is
                        // skipped and the loop goes on. With three devices where the second one's
                        // port lookup fails, two arrays come back, each holding serial number,
                        // description and port in that order. Only the last call's code is left
                        // for message() to report.
                        if (returnLibrary == rud.RUD3_OK)
                        {
                            string[] matrix = new[] { serialNumber.ToString(), description.ToString(), port.ToString() };
                            deviceList.Add(matrix);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                message(e.Message);
            }
            finally
            {
                message();
            }

            return deviceList;
        }
        public bool connect(string serialNumber)
        {
            StringBuilder sercom = new StringBuilder(serialNumber);
            
            try
            {
                // The library fills the shared Handle by reference, and Connect mirrors whether
                // opening succeeded.
                returnLibrary = rud.rud3Open(ref Handle, sercom);

                if (returnLibrary == rud.RUD3_OK)
                    Connect = true;
                else
                    Connect = false;
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally
            {
                message();
            }
            return Connect;
        }
        public bool disconnect()
        {
            try
            {
                returnLibrary = rud.rud3Close(ref Handle);

                // Handle and Connect are cleared only on success; if closing fails without an
                // exception, Connect keeps its old value, so a connected reader returns false.
                if (returnLibrary == rud.RUD3_OK)
                {
                    Connect = false;
                    Handle = IntPtr.Zero;
                }
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally
            {
                message();
            }
            return !Connect;
        }
        public string read()
        {
            // Reply buffer of 64 characters, the same size passed to rud3Read.
            StringBuilder data = new StringBuilder(64);
            uint _outBuffer = 0;

            try
            {
                returnLibrary = rud.rud3Read(ref Handle, data, 64, out _outBuffer, readTimeOut);
                if (returnLibrary == rud.RUD3_OK)
                {
                    // On success the builder is cut to the count the library reported, so a
                    // 10-character reply returns exactly 10 characters.
                    data.Length = Convert.ToInt32(_outBuffer);
                }
            }
            catch (Exception e)
            {
                Connect = false;
                message(e.Message);
            }
            finally
            {
                message();
            }

            return data.ToString();
        }
        public bool write(string data)
        {
            bool writeStatus = false;
            try
            {
                uint charactersWritten;
                // The string length is passed as the count to write; the written count is not
                // checked, only the return code.
                returnLibrary = rud.rud3Write(ref Handle, data, (uint)data.Length, out charactersWritten, writeTimeOut);
                if (returnLibrary == rud.RUD3_OK)
                    writeStatus = true;
                else
                    writeStatus = false;
            }
            catch (Exception e)
            {
                // Any exception also clears Connect, while Handle is left as it was.
                Connect = false;
                message(e.Message);
            }
            finally
            {
                message();
            }
            return writeStatus;
        }
        private static void message()
        {
            // Codes without a case show nothing.
            switch (returnLibrary)
            {
                case rud.RUD3_ERROR:
                    MessageBox.Show("Dratara RUD library - error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_DEVICE_NOT_FOUND:
                    MessageBox.Show("Dratara RUD library  - devices not found", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_DEVICE_CANNOT_OPEN:
                    MessageBox.Show("Dratara RUD library - cannot open communication channel", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_INVALID_BUFFER_SIZE:
                    MessageBox.Show("Dratara RUD library - invalid buffer size", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_EPSO_ERROR:
                    MessageBox.Show("Dratara RUD library - epso error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_USB_HID_ERROR:
                    MessageBox.Show("Dratara RUD library - usb hid error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_TIMEOUT:
                    MessageBox.Show("Dratara RUD library - timeout", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_CARD_NOT_FOUND:
                    MessageBox.Show("Dratara RUD library - new card not found", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_DEVICE_CANNOT_CLOSE:
                    MessageBox.Show("Dratara RUD library - cannot close communication channel", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_WRITE_ERROR:
                    MessageBox.Show("Dratara RUD library - write error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case rud.RUD3_READ_ERROR:
                    MessageBox.Show("Dratara RUD library - read error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                default:
                    break;
            }

            // Clearing the code keeps a later message() call from showing the same error again.
            returnLibrary = 0;
        }
        private static void message(string msg)
        {
            MessageBox.Show(msg, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Resetting here means the message() in the finally block that follows a catch sees 0
            // instead of the stale library code.
            returnLibrary = 0;
        }
    }
}
