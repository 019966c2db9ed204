/*
 * Builds a fixed dialog from four strings passed in: a line "current -> new", the release notes in
 * a read-only scrolling box, and the download link. Clicking the link starts the link's text
 * through Process.Start. The single button closes the dialog with OK, by click, Enter or Escape
 * alike.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Tells that a newer version is published: the current and the new version, the release
    /// notes, and the link to the download, which the link label opens.
    /// </summary>
    public class UpdateAvailableForm : Form
    {
        private Label label1;
        private TextBox textBox1;
        private LinkLabel linkLabel1;
        private Button button1;

        public UpdateAvailableForm(string currentVersion, string newVersion, string link, string releaseInfo)
        {
            label1 = new Label();
            textBox1 = new TextBox();
            linkLabel1 = new LinkLabel();
            button1 = new Button();
            SuspendLayout();
            label1.Name = "label1";
            // For versions "2.0" and "2.1" the line reads "2.0 -> 2.1"; the strings are shown as
            // given.
            label1.Text = string.Format("{0} -> {1}", currentVersion, newVersion);
            label1.Location = new Point(12, 12);
            label1.Size = new Size(456, 20);
            textBox1.Name = "textBox1";
            textBox1.Multiline = true;
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Vertical;
            textBox1.Text = releaseInfo;
            textBox1.Location = new Point(12, 38);
            textBox1.Size = new Size(456, 200);
            // The notes box grows with the window while the link and button stay anchored to the
            // bottom edge below it.
            textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Text = link;
            linkLabel1.Location = new Point(12, 248);
            linkLabel1.Size = new Size(375, 20);
            linkLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The link label's current text is what gets started, so it is the same string passed
            // as link.
            linkLabel1.LinkClicked += delegate (object sender, LinkLabelLinkClickedEventArgs e) { Process.Start(linkLabel1.Text); };
            button1.Name = "button1";
            button1.Text = "button1";
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(393, 245);
            button1.Size = new Size(75, 23);
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(linkLabel1);
            Controls.Add(button1);
            AcceptButton = button1;
            // The same button is both AcceptButton and CancelButton, so Escape also ends the
            // dialog with OK.
            CancelButton = button1;
            ClientSize = new Size(480, 280);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "UpdateAvailableForm";
            Text = "UpdateAvailableForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
