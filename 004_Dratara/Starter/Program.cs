using System;
using System.Diagnostics;
using System.Text;

namespace Starter
{
    /// <summary>
    /// Starts the program named by the first argument again, with "/STARTER" and the other
    /// arguments, and ends. Dratara runs itself through it when its process is 64-bit; the flag
    /// tells the new process not to relaunch. This executable is built for x86, so on Windows the
    /// program it starts runs in a 32-bit process.
    /// </summary>
    static class Program
    {
        const string STARTER_PARAM = "/STARTER";

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0) return 1;

            StringBuilder arguments = new StringBuilder(STARTER_PARAM);
            for (int i = 1; i < args.Length; i++)
            {
                arguments.Append(" \"").Append(args[i]).Append('"');
            }

            ProcessStartInfo startInfo = new ProcessStartInfo(args[0], arguments.ToString());
            startInfo.UseShellExecute = false;
            Process.Start(startInfo);
            return 0;
        }
    }
}
