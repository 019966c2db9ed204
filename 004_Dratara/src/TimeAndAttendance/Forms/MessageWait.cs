/*
 * A small topmost tool window with no control box, centred on screen, whose single label fills it
 * and shows the Message text centred; Title sets the window caption. It has no buttons, so the
 * code that shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// A small window without buttons that tells the user to wait while something is switched.
    /// </summary>
    public class MessageWait : Form
    {
        private Label label1;

        public MessageWait()
        {
            label1 = new Label();
            SuspendLayout();
            label1.Name = "label1";
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(label1);
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // TopMost keeps the window above other windows while the work runs.
            TopMost = true;
            Name = "MessageWait";
            Text = "MessageWait";
            ResumeLayout(false);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Message
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }
    }
}
