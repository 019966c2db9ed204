/*
 * Shows a fixed, unclosable window with the product name and version, centred on the screen. One
 * static field holds the window that is shown, so ShowSplash and CloseSplash always act on the
 * same instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The window shown while the program starts: the product name and version. ShowSplash and
    /// CloseSplash keep one at a time.
    /// </summary>
    public class SplashForm : Form
    {
        /// <summary>
        /// Null while no splash is shown. ShowSplash does nothing while it is set and CloseSplash
        /// does nothing while it is null, so either may be called twice.
        /// </summary>
        private static SplashForm _splash;

        private Label label1;

        public SplashForm()
        {
            this.label1 = new Label();
            this.label1.Dock = DockStyle.Fill;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
            this.label1.Text = Application.ProductName + " " + Application.ProductVersion;
            this.Controls.Add(this.label1);
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 200);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "SplashForm";
        }

        public static void ShowSplash()
        {
            if (_splash != null) return;
            _splash = new SplashForm();
            _splash.Show();
            // Refresh paints the window at once rather than waiting for the message loop, which
            // the startup work that follows may keep busy.
            _splash.Refresh();
        }

        public static void CloseSplash()
        {
            if (_splash == null) return;
            _splash.Close();
            _splash.Dispose();
            // Clearing the field lets a later ShowSplash create a fresh window instead of
            // returning early.
            _splash = null;
        }
    }
}
