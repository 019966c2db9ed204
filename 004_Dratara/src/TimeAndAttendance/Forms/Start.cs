/*
 * Builds the start page: three buttons that hand off to MainForm's static file commands, and a
 * top-down scrolling panel of links to the recent files. The panel is filled from
 * MainForm.GetRecentFiles when the page is built and rebuilt each time MainForm raises
 * RefreshRecentFilesMenusEvent. Clicking a link loads the file named by its text. The subscription
 * is removed on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The start page: new data file, open a data file, the demo file, and the recent files, each
    /// of which opens that file.
    /// </summary>
    public class Start : UserControl
    {
        private Button newButton;
        private Button openButton;
        private Button demoButton;
        private FlowLayoutPanel recentFilesPanel;

        public Start()
        {
            newButton = new Button();
            openButton = new Button();
            demoButton = new Button();
            recentFilesPanel = new FlowLayoutPanel();
            SuspendLayout();
            newButton.Name = "newButton";
            newButton.Text = "newButton";
            newButton.Location = new Point(12, 12);
            newButton.Size = new Size(120, 23);
            newButton.Click += delegate (object sender, EventArgs e) { MainForm.FileNew(); };
            openButton.Name = "openButton";
            openButton.Text = "openButton";
            openButton.Location = new Point(138, 12);
            openButton.Size = new Size(120, 23);
            openButton.Click += delegate (object sender, EventArgs e) { MainForm.FileOpen(); };
            demoButton.Name = "demoButton";
            demoButton.Text = "demoButton";
            demoButton.Location = new Point(264, 12);
            demoButton.Size = new Size(120, 23);
            demoButton.Click += delegate (object sender, EventArgs e) { MainForm.LoadDemoFile(); };
            recentFilesPanel.Name = "recentFilesPanel";
            recentFilesPanel.FlowDirection = FlowDirection.TopDown;
            recentFilesPanel.WrapContents = false;
            recentFilesPanel.AutoScroll = true;
            recentFilesPanel.Location = new Point(12, 47);
            recentFilesPanel.Size = new Size(580, 300);
            recentFilesPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(newButton);
            Controls.Add(openButton);
            Controls.Add(demoButton);
            Controls.Add(recentFilesPanel);
            Name = "Start";
            Size = new Size(604, 359);
            ResumeLayout(false);

            // The page fills itself once before subscribing, so it shows the current list before
            // the first refresh is raised.
            FillRecentFiles(this, EventArgs.Empty);
            MainForm.RefreshRecentFilesMenusEvent += FillRecentFiles;
        }

        private void FillRecentFiles(object sender, EventArgs e)
        {
            // Rebuilt from scratch on each call; without the clear, every refresh would append a
            // second copy of the list.
            recentFilesPanel.Controls.Clear();
            foreach (string fileName in MainForm.GetRecentFiles())
            {
                LinkLabel link = new LinkLabel();
                link.Text = fileName;
                link.AutoSize = true;
                link.LinkClicked += delegate (object s, LinkLabelLinkClickedEventArgs args)
                {
                    // The file name comes from the clicked label's own text, not from the loop
                    // variable.
                    MainForm.LoadDatabaseFile(((LinkLabel)s).Text);
                };
                recentFilesPanel.Controls.Add(link);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                MainForm.RefreshRecentFilesMenusEvent -= FillRecentFiles;
            base.Dispose(disposing);
        }
    }
}
