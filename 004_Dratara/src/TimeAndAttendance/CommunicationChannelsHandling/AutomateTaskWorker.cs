using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling
{
    /// <summary>
    /// Runs the automated task, the download of events from all communication channels, once
    /// after a delay, on the UI thread.
    /// </summary>
    public static class AutomateTaskWorker
    {
        private static Timer _timer;

        /// <summary>
        /// The delay is in seconds; a new call replaces a task still waiting.
        /// </summary>
        public static void StartOnDelay(int seconds)
        {
            if (_timer != null) _timer.Dispose();
            _timer = new Timer { Interval = seconds * 1000 };
            _timer.Tick += delegate
            {
                _timer.Stop();
                CommunicationOperations.DownloadEventsFromAllCommunicationChannels(true);
            };
            _timer.Start();
        }
    }
}
