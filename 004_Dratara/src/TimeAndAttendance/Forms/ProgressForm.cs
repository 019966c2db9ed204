/*
 * Builds a dialog with no control box, holding a message label, a progress bar and a stop button,
 * and exposes OnProgressEvent as the callback a long job calls while it runs. The button only sets
 * a flag. Each callback pumps pending window messages, so a click can be handled mid-job, and the
 * flag reaches the job through the ref argument on that same callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Shows the progress of a long export or import; its button asks the running job to stop.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label label1;
        private ProgressBar progressBar1;
        private Button button1;
        /// <summary>
        /// Set by the button and never cleared, so once it is pressed every later callback asks the
        /// job to stop.
        /// </summary>
        private bool _break;

        public ProgressForm()
        {
            label1 = new Label();
            progressBar1 = new ProgressBar();
            button1 = new Button();
            SuspendLayout();
            label1.Name = "label1";
            label1.AutoEllipsis = true;
            label1.Location = new Point(12, 12);
            label1.Size = new Size(376, 20);
            progressBar1.Name = "progressBar1";
            progressBar1.Location = new Point(12, 38);
            progressBar1.Size = new Size(376, 20);
            button1.Name = "button1";
            button1.Text = "button1";
            button1.Location = new Point(313, 68);
            button1.Size = new Size(75, 23);
            button1.Click += delegate (object sender, EventArgs e) { _break = true; };
            Controls.Add(label1);
            Controls.Add(progressBar1);
            Controls.Add(button1);
            ClientSize = new Size(400, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "ProgressForm";
            Text = "ProgressForm";
            ResumeLayout(false);
        }

        /// <summary>
        /// Progress callback of the export and import (ImportExport.ProgressEvent).
        /// </summary>
        public void OnProgressEvent(int percent, int current, int count, string message, ref bool breakImporting)
        {
            // Clamped into the bar's range because setting Value outside Minimum..Maximum throws;
            // with the default 0..100, a percent of 120 shows as 100 and -5 shows as 0.
            progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(progressBar1.Maximum, percent));
            if (!string.IsNullOrEmpty(message))
                label1.Text = message;
            Application.DoEvents();
            if (_break)
                breakImporting = true;
        }
    }
}
