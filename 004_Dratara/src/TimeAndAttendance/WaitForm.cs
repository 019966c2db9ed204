/*
 * Shows a progress dialog that counts elapsed seconds on a one-second timer and displays them as
 * minutes and seconds. Load resets the counter and starts the timer, but a tick does nothing until
 * Shown or IsShown sets the shown flag. With Approximated set, each tick raises the bar by one, up
 * to 99. StopCounting halts the timer, shows the closing message and the OK button, and closes the
 * form at once when AutoClose is set.
 */
using System;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Wait Form
    /// </summary>
    public partial class WaitForm : Form
    {
        private string _closingMessage = string.Empty;
        private string _statusLabel = string.Empty;
        private string _warningMessage = string.Empty;
        private bool _approximated = false;
        public bool _canClose = false;

        private bool _autoclose = false;

        private bool _shown = false;

        /// <summary>
        /// CTOR
        /// </summary>
        public WaitForm()
        {
            InitializeComponent();
            Shown += WaitForm_Shown;
            _counter = 0;
        }

        private void WaitForm_Shown(object sender, EventArgs e)
        {
            _shown = true;
        }

        /// <summary>
        /// Setting IsShown also enables the timer and runs one tick at once, so the label updates
        /// without waiting a second; if the value is false, that tick returns without counting.
        /// </summary>
        public bool IsShown { get => _shown; set { _shown = value; EnableTimers(); timer1_Tick(this, new EventArgs()); } }
        public string Title { set => Text = value; }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!_shown ) return;

            _counter ++;



            int mins = 0;
            // For example, a counter of 125 gives 2 minutes and 5 seconds; below 60 the minutes
            // stay at 0.
            if (_counter >= 60) mins = (_counter / 60);
            int secs = (_counter % 60);

            string elapsedTimeStr = string.Format(Dratara.TimeAndAttendance.Strings.Misc.m805, mins, secs);

            if(_approximated)
            {
                // The cap keeps an approximated bar from ever showing 100 on its own.
                if (this.Progress < 99) this.Progress += 1;
                else this.Progress = 99;
            }

            elpsTimeLbl.Text = elapsedTimeStr;
        }

        private void WaitForm_Load(object sender, EventArgs e)
        {
            Visible = true;
            
            button1.Visible = false;
            _counter = 0;
            _shown = false;
            _canClose = false;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Stops counting and shows the closing message.
        /// </summary>
        public void StopCounting(string msg)
        {
            timer1.Enabled = false;
            Text = msg;
            // The status label shows the closing message rather than msg; msg goes to the title
            // bar instead.
            _statusLabel = _closingMessage;
            statusLbl.Text = _statusLabel;
            _canClose = true;

            button1.Visible = true;
            if(_autoclose)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        internal void DisableTimers()
        {
            timer1.Enabled = false;
        }

        internal void EnableTimers()
        {
            timer1.Enabled = true;
        }

        public bool CanClose { get => _canClose; set => _canClose = value; }
       

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _shown = false;
            _canClose = false;
            this.Close();
        }
    }
}
