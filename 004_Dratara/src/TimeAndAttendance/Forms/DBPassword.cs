/*
 * A user control that asks for a database password in a masked text box and checks it when its
 * parent form closes. At runtime, loading the control hooks the parent form's closing event. If
 * the form closes with OK, a connection string is built from the stored file name and the typed
 * password, and the given data set is filled from that database. A wrong password or a database
 * error shows a message and cancels the close. The data set and file name are only set by the
 * second constructor; with the parameterless one they stay null.
 */
using System;
using System.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Data;

namespace Dratara.TimeAndAttendance.Forms
{
    public class DBPassword : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBox1;

        private DataSets.DatabaseInfoDataSetTableAdapters.DatabaseInfoTableAdapter _databaseInfoTableAdapter;
        private DataSets.DatabaseInfoDataSet _databaseInfoDataSet;
        private string _fileName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBPassword));
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.UseSystemPasswordChar = true;
            // 
            // DBPassword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "DBPassword";
            this.Load += new EventHandler(this.DBPassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DBPassword()
        {
            InitializeComponent();
        }

        public DBPassword(Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSet databaseInfoDataSet, string fileName)
        {
            InitializeComponent();

            _databaseInfoTableAdapter = Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSet.GetDatabaseInfoTableAdapter(new System.Data.OleDb.OleDbConnection(MainForm.GetDatabaseConnectionString()));

            _databaseInfoDataSet = databaseInfoDataSet;
            _fileName = fileName;
        }

        public string Password
        {
            get { return textBox1.Text; }
            internal set { textBox1.Text = value; }
        }
        private void DBPassword_Load(object sender, EventArgs e)
        {
            // In the designer or before application startup nothing is hooked, so closing the form
            // never checks the password.
            if (this.DesignMode || !Program.ApplicationStarted)
                return;

            Form form = this.FindForm();

            if (form != null)
                form.FormClosing += new FormClosingEventHandler(control_FormClosing);

            // Puts the caret in the password box so the user can type at once.
            textBox1.Select();
        }
        void control_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other dialog result, such as Cancel, lets the form close without opening the
            // database.
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                try
                {
                    string connectionString = Connection.GetConnectionString(_fileName, textBox1.Text);

                    _databaseInfoDataSet.FillViewDataSet(new System.Data.OleDb.OleDbConnection(connectionString));
                }
                catch (DataSets.DatabaseInvalidPasswordException err)
                {
                    MessageBox.Show(err.Message, Dratara.TimeAndAttendance.Strings.Misc.m025, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Cancelling keeps the dialog open so the user can retype the password.
                    e.Cancel = true;
                }
                catch (DataSets.DatabaseErrorException err)
                {
                    MessageBox.Show(err.Message, Dratara.TimeAndAttendance.Strings.Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }
    }
}
