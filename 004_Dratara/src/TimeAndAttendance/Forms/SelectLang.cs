/*
 * Lists the program's three languages by their native names, preselects the one saved in the
 * settings, and on OK saves the choice and applies it. The list box rows follow the order of
 * _cultureNames, so the selected index picks the culture name.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Asks for the language of the user interface and stores it in the settings (UICultureName).
    /// </summary>
    public class SelectLang : Form
    {
        /// <summary>
        /// The languages of the program: Polish, English and Lithuanian (LanguageValidator).
        /// </summary>
        private static readonly string[] _cultureNames = { "pl-PL", "en", "lt-LT" };

        private ListBox listBox1;
        private Button button1;
        private Button button2;

        public SelectLang()
        {
            InitializeComponent();
            foreach (string name in _cultureNames)
            {
                listBox1.Items.Add(new CultureInfo(name).NativeName);
            }
            int current = Array.IndexOf(_cultureNames, Properties.Settings.Default.UICultureName);
            // A saved name that is not in the list gives -1, so the first entry, pl-PL, is
            // selected.
            listBox1.SelectedIndex = current < 0 ? 0 : current;
        }

        /// <summary>
        /// Returns true when a language was chosen; it is then saved and set for this thread and
        /// the application.
        /// </summary>
        public static bool ShowSelection()
        {
            using (SelectLang form = new SelectLang())
            {
                if (form.ShowDialog() != DialogResult.OK || form.listBox1.SelectedIndex < 0)
                    return false;

                string name = _cultureNames[form.listBox1.SelectedIndex];
                Properties.Settings.Default.UICultureName = name;
                Properties.Settings.Default.Save();
                // CreateSpecificCulture turns the neutral "en" into a specific culture, which
                // Application.CurrentCulture needs; the UI culture set here affects only the
                // current thread.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(name);
                Application.CurrentCulture = CultureInfo.CreateSpecificCulture(name);
                return true;
            }
        }

        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Size = new System.Drawing.Size(220, 82);
            this.listBox1.Name = "listBox1";
            this.listBox1.DoubleClick += delegate { this.DialogResult = DialogResult.OK; };
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(76, 104);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(157, 104);
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(244, 139);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLang";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
