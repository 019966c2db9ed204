/*
 * Builds four tab pages of settings in code; each row is a label and text box, or a check box,
 * named after its setting. The controls are filled from Settings.Default, and when the host closes
 * with OK the values are written back and saved. The picture folder, save-pictures option, and
 * archive folder are only exposed as properties and are neither loaded nor saved here. Read-only
 * mode leaves only labels enabled, disables the host's button1, and skips saving. The SMTP port
 * must be empty or a whole number, or the close is cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Settings = Dratara.Properties.Settings;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The program's options, hosted in a DialogHostForm: automatic import of RCP events, e-mail
    /// (SMTP) and reports, the work mode (direct PR602LCD support) and the folders of the data
    /// file (pictures and archive). The settings are saved when the dialog closes with OK; the
    /// folders are read and written by the caller. Each label shows the name of its setting.
    /// </summary>
    public class Options : UserControl
    {
        /// <summary>
        /// When true, every input is disabled, and Options_FormClosing writes nothing.
        /// </summary>
        private readonly bool _readOnly;
        private TabControl tabControl1;
        private CheckBox autoImportRCPEventsCheckBox;
        private TextBox autoImportRCPEventsFileNameTextBox;
        private CheckBox autoImportRCPEventsOptionsCheckBox;
        private TextBox serverSMTPTextBox;
        private TextBox portSMTPTextBox;
        private TextBox emailSMTPTextBox;
        private TextBox loginSMTPTextBox;
        private TextBox passwordSMTPTextBox;
        private CheckBox authSMTPCheckBox;
        private CheckBox sendReportsToEmployeesCheckBox;
        private TextBox reportsDirectoryTextBox;
        private TextBox reportsFileFormatTextBox;
        private CheckBox directPR602LCDSupportCheckBox;
        private TextBox pictureDatabaseFolderTextBox;
        private CheckBox savePicturesOptionCheckBox;
        private TextBox archiveFolderTextBox;

        public Options(bool readOnly)
        {
            _readOnly = readOnly;
            tabControl1 = new TabControl();
            SuspendLayout();
            tabControl1.Name = "tabControl1";
            tabControl1.Dock = DockStyle.Fill;

            TabPage page = AddPage("tabPage1");
            // Each page starts at y = 12, and every AddTextBox or AddCheckBox call moves y down
            // 28. For example, the three rows on the first page sit at 12, 40 and 68.
            int y = 12;
            autoImportRCPEventsCheckBox = AddCheckBox(page, "AutoImportRCPEvents", ref y);
            autoImportRCPEventsFileNameTextBox = AddTextBox(page, "AutoImportRCPEventsFileName", ref y);
            autoImportRCPEventsOptionsCheckBox = AddCheckBox(page, "AutoImportRCPEventsOptions", ref y);

            page = AddPage("tabPage2");
            y = 12;
            serverSMTPTextBox = AddTextBox(page, "ServerSMTP", ref y);
            portSMTPTextBox = AddTextBox(page, "PortSMTP", ref y);
            emailSMTPTextBox = AddTextBox(page, "EmailSMTP", ref y);
            authSMTPCheckBox = AddCheckBox(page, "AuthSMTP", ref y);
            loginSMTPTextBox = AddTextBox(page, "LoginSMTP", ref y);
            passwordSMTPTextBox = AddTextBox(page, "PasswordSMTP", ref y);
            passwordSMTPTextBox.UseSystemPasswordChar = true;
            sendReportsToEmployeesCheckBox = AddCheckBox(page, "SendReportsToEmployees", ref y);
            reportsDirectoryTextBox = AddTextBox(page, "ReportsDirectory", ref y);
            reportsFileFormatTextBox = AddTextBox(page, "ReportsFileFormat", ref y);

            page = AddPage("tabPage3");
            y = 12;
            directPR602LCDSupportCheckBox = AddCheckBox(page, "DirectPR602LCDSupport", ref y);

            page = AddPage("tabPage4");
            y = 12;
            pictureDatabaseFolderTextBox = AddTextBox(page, "PictureDatabaseFolder", ref y);
            savePicturesOptionCheckBox = AddCheckBox(page, "SavePicturesOption", ref y);
            archiveFolderTextBox = AddTextBox(page, "ArchiveFolder", ref y);

            Controls.Add(tabControl1);
            Name = "Options";
            Size = new Size(460, 330);
            ResumeLayout(false);

            // Only the settings kept by this control are loaded here; the folder boxes and
            // SavePicturesOption are left for the caller to set.
            Settings s = Settings.Default;
            autoImportRCPEventsCheckBox.Checked = s.AutoImportRCPEvents;
            autoImportRCPEventsFileNameTextBox.Text = s.AutoImportRCPEventsFileName;
            autoImportRCPEventsOptionsCheckBox.Checked = s.AutoImportRCPEventsOptions;
            serverSMTPTextBox.Text = s.ServerSMTP;
            portSMTPTextBox.Text = s.PortSMTP;
            emailSMTPTextBox.Text = s.EmailSMTP;
            authSMTPCheckBox.Checked = s.AuthSMTP;
            loginSMTPTextBox.Text = s.LoginSMTP;
            passwordSMTPTextBox.Text = s.PasswordSMTP;
            sendReportsToEmployeesCheckBox.Checked = s.SendReportsToEmployees;
            reportsDirectoryTextBox.Text = s.ReportsDirectory;
            reportsFileFormatTextBox.Text = s.ReportsFileFormat;
            directPR602LCDSupportCheckBox.Checked = s.DirectPR602LCDSupport;

            // Labels stay enabled, and every text box and check box on every page is disabled.
            if (readOnly)
                foreach (TabPage p in tabControl1.TabPages)
                    foreach (Control c in p.Controls)
                        c.Enabled = c is Label;
            Load += new EventHandler(Options_Load);
        }

        public string PictureDatabaseFolder
        {
            get { return pictureDatabaseFolderTextBox.Text; }
            set { pictureDatabaseFolderTextBox.Text = value; }
        }

        public bool SavePicturesOption
        {
            get { return savePicturesOptionCheckBox.Checked; }
            set { savePicturesOptionCheckBox.Checked = value; }
        }

        public string ArchiveFolder
        {
            get { return archiveFolderTextBox.Text; }
            set { archiveFolderTextBox.Text = value; }
        }

        public void SetTab(int index)
        {
            tabControl1.SelectedIndex = index;
        }

        private void Options_Load(object sender, EventArgs e)
        {
            // FindForm works only once the control is placed in a form. With no form, no closing
            // hook is added and nothing is ever saved.
            Form form = FindForm();
            if (form == null)
                return;
            // The host's button named button1 is looked up among the host's direct controls and
            // disabled in read-only mode.
            if (_readOnly && form.Controls["button1"] != null)
                form.Controls["button1"].Enabled = false;
            form.FormClosing += new FormClosingEventHandler(Options_FormClosing);
        }

        private void Options_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((Form)sender).DialogResult != DialogResult.OK || _readOnly)
                return;
            int port;
            // An empty port is accepted and so is "25", but "25a" fails. On failure, the second
            // tab (the SMTP page) is selected and the port box gets focus. The box name
            // "portSMTPTextBox" is passed to a DialogHostForm host as the error, and the close is
            // cancelled.
            if (portSMTPTextBox.Text.Length > 0 && !int.TryParse(portSMTPTextBox.Text, out port))
            {
                tabControl1.SelectedIndex = 1;
                portSMTPTextBox.Select();
                if (sender is DialogHostForm)
                    ((DialogHostForm)sender).SetError(portSMTPTextBox.Name);
                e.Cancel = true;
                return;
            }
            // The port is checked before anything is assigned, so a rejected close leaves every
            // setting unchanged.
            Settings s = Settings.Default;
            s.AutoImportRCPEvents = autoImportRCPEventsCheckBox.Checked;
            s.AutoImportRCPEventsFileName = autoImportRCPEventsFileNameTextBox.Text;
            s.AutoImportRCPEventsOptions = autoImportRCPEventsOptionsCheckBox.Checked;
            s.ServerSMTP = serverSMTPTextBox.Text;
            s.PortSMTP = portSMTPTextBox.Text;
            s.EmailSMTP = emailSMTPTextBox.Text;
            s.AuthSMTP = authSMTPCheckBox.Checked;
            s.LoginSMTP = loginSMTPTextBox.Text;
            s.PasswordSMTP = passwordSMTPTextBox.Text;
            s.SendReportsToEmployees = sendReportsToEmployeesCheckBox.Checked;
            s.ReportsDirectory = reportsDirectoryTextBox.Text;
            s.ReportsFileFormat = reportsFileFormatTextBox.Text;
            s.DirectPR602LCDSupport = directPR602LCDSupportCheckBox.Checked;
            // Save persists the values; the folder properties stay for the caller to read and
            // store.
            s.Save();
        }

        private TabPage AddPage(string name)
        {
            // The same string is used as both the tab's text and its name.
            TabPage page = new TabPage(name);
            page.Name = name;
            page.AutoScroll = true;
            tabControl1.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// The label's name and text are the setting name, and the box is named with a lowercase
        /// first letter plus "TextBox". For example, "PortSMTP" gives "portSMTPTextBox", the name
        /// Options_FormClosing reports. The label sits 3 pixels lower to line up with the box. An
        /// empty setting name fails at setting[0].
        /// </summary>
        private static TextBox AddTextBox(TabPage page, string setting, ref int y)
        {
            Label label = new Label();
            label.Name = setting;
            label.Text = setting;
            label.Location = new Point(12, y + 3);
            label.Size = new Size(180, 20);
            TextBox box = new TextBox();
            box.Name = char.ToLower(setting[0]) + setting.Substring(1) + "TextBox";
            box.Location = new Point(196, y);
            box.Size = new Size(230, 20);
            box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            page.Controls.Add(label);
            page.Controls.Add(box);
            y += 28;
            return box;
        }

        /// <summary>
        /// The check box spans the row and shows the setting name as its text. For example,
        /// "AuthSMTP" gives a box named "authSMTPCheckBox".
        /// </summary>
        private static CheckBox AddCheckBox(TabPage page, string setting, ref int y)
        {
            CheckBox box = new CheckBox();
            box.Name = char.ToLower(setting[0]) + setting.Substring(1) + "CheckBox";
            box.Text = setting;
            box.Location = new Point(12, y);
            box.Size = new Size(414, 22);
            page.Controls.Add(box);
            y += 28;
            return box;
        }
    }
}
