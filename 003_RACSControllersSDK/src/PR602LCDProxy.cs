using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RACSControllersSDK
{
    /// <summary>
    /// P/Invoke wrapper of the PR602LCD controller library (PR602LCD.dll, libPR602LCD.so under
    /// mono), which holds the channel (COM, UT-4DR TCP or UDP), the configuration being built and
    /// the datapack protocol. Every function returns 0 on success.
    /// </summary>
    public static class PR602LCDProxy
    {
        const string Library = "PR602LCD.dll";

        /// <summary>
        /// type 1: COM port comPort; type 2: TCP "ip:port:..." in param; type 10: UDP. Returns 6
        /// when a channel is already open.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602CreateChannel(int type, int comPort, StringBuilder param, int timeout);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602OpenChannel();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602DestroyChannel();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602CreateConfig(StringBuilder config);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602UpdateConfigDefinition(StringBuilder config);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602FreeConfig();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602SendConfig(int controller, fProgressClb progress);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602UpdateUser(int controller, StringBuilder user);

        /// <summary>
        /// Percent done of the running operation.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602GetProgress();

        /// <summary>
        /// recLine is 1 when a controller answers at the address; returns 11 on an address conflict.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602FindController(int address, out int recLine);

        [DllImport(Library, EntryPoint = "pr602ReadCard", CallingConvention = CallingConvention.Cdecl)]
        static extern int pr602ReadCardCode(int controller, StringBuilder card, int size);

        /// <summary>
        /// The card held to the controller's reader; "FFFFFFFFFF" when there is none.
        /// </summary>
        public static int pr602ReadCard(int controller, out string card)
        {
            StringBuilder code = new StringBuilder(32);
            int result = pr602ReadCardCode(controller, code, code.Capacity);
            card = code.ToString();
            return result;
        }

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602NumberOfEvents(int controller, out int number);

        /// <summary>
        /// Writes the controller's events to the file, one event line each.
        /// </summary>
        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int pr602ReceiveRCPEvents(int controller, StringBuilder fileName, out int number);

        [DllImport(Library, EntryPoint = "pr602SetRTCTime", CallingConvention = CallingConvention.Cdecl)]
        static extern int pr602SetRTCTimeParts(int year, int month, int day, int hour, int minute, int second);

        public static int pr602SetRTCTime(DateTime time)
        {
            return pr602SetRTCTimeParts(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
        }
    }
}
