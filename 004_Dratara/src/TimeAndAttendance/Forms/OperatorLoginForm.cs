/*
 * Builds a fixed login dialog in code and prefills the login from the LastLogin setting. When the
 * dialog closes with OK, it queries the Operators table of the given data file for rows with that
 * login. It accepts the first row whose stored password equals the typed one. A match sets
 * OperatorID, replaces Login with the stored spelling, and assigns it to LastLogin. With no match,
 * it shows the error label, clears the password, and cancels the close so the user can retry.
 * Cancel closes without any query.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Data;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Asks for the operator's login and password and checks them against the Operators table of
    /// the data file being opened. It closes with OK only for a known operator; the login is kept
    /// in the settings for the next time.
    /// </summary>
    public class OperatorLoginForm : Form
    {
        private readonly string _dataFileName;
        private Label label1;
        private Label label2;
        private TextBox loginTextBox;
        private TextBox passwordTextBox;
        private Label errorLabel;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Stays 0 until a matching login and password are found.
        /// </summary>
        private int _operatorId;

        public OperatorLoginForm(string dataFileName)
        {
            _dataFileName = dataFileName;
            label1 = new Label();
            label2 = new Label();
            loginTextBox = new TextBox();
            passwordTextBox = new TextBox();
            errorLabel = new Label();
            button1 = new Button();
            button2 = new Button();
            SuspendLayout();
            label1.Name = "label1";
            label1.Text = "label1";
            label1.Location = new Point(12, 15);
            label1.Size = new Size(90, 20);
            loginTextBox.Name = "loginTextBox";
            loginTextBox.Location = new Point(108, 12);
            loginTextBox.Size = new Size(180, 20);
            label2.Name = "label2";
            label2.Text = "label2";
            label2.Location = new Point(12, 41);
            label2.Size = new Size(90, 20);
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.UseSystemPasswordChar = true;
            passwordTextBox.Location = new Point(108, 38);
            passwordTextBox.Size = new Size(180, 20);
            errorLabel.Name = "errorLabel";
            errorLabel.ForeColor = Color.Red;
            errorLabel.Location = new Point(12, 64);
            errorLabel.Size = new Size(276, 20);
            button1.Name = "button1";
            button1.Text = "button1";
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(132, 90);
            button1.Size = new Size(75, 23);
            button2.Name = "button2";
            button2.Text = "button2";
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new Point(213, 90);
            button2.Size = new Size(75, 23);
            Controls.Add(label1);
            Controls.Add(loginTextBox);
            Controls.Add(label2);
            Controls.Add(passwordTextBox);
            Controls.Add(errorLabel);
            Controls.Add(button1);
            Controls.Add(button2);
            AcceptButton = button1;
            CancelButton = button2;
            ClientSize = new Size(300, 125);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "OperatorLoginForm";
            Text = "OperatorLoginForm";
            ResumeLayout(false);
            PerformLayout();

            // The last accepted login is shown again, and Shown then moves focus straight to the
            // password box.
            loginTextBox.Text = Properties.Settings.Default.LastLogin;
            FormClosing += new FormClosingEventHandler(OperatorLoginForm_FormClosing);
            Shown += delegate (object sender, EventArgs e)
            {
                if (loginTextBox.Text.Length > 0) passwordTextBox.Select(); else loginTextBox.Select();
            };
        }

        public string Login
        {
            get { return loginTextBox.Text; }
            set { loginTextBox.Text = value; }
        }

        public string Password
        {
            get { return passwordTextBox.Text; }
            set { passwordTextBox.Text = value; }
        }

        public int OperatorID
        {
            get { return _operatorId; }
        }

        /// <summary>
        /// Any non-OK result, such as the Cancel button or closing the window, returns without
        /// touching the database.
        /// </summary>
        private void OperatorLoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            // Each OK press opens and disposes its own connection, using the data file's name and
            // the program's database password.
            using (OleDbConnection conn = new OleDbConnection(Connection.GetConnectionString(_dataFileName, MainForm.DatabasePassword)))
            using (OleDbCommand cmd = new OleDbCommand("SELECT OperatorID, Login, [Password] FROM Operators WHERE Login = ?", conn))
            {
                // OleDb binds the ? placeholders by position, so the parameter's name plays no
                // part in the match.
                cmd.Parameters.AddWithValue("@Login", Login);
                conn.Open();
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    // More than one row may have the login, so each row is tried until one
                    // password matches.
                    while (reader.Read())
                    {
                        // A null stored password is treated as empty, so it matches an empty
                        // password box.
                        string password = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                        if (password == Password)
                        {
                            _operatorId = Convert.ToInt32(reader.GetValue(0));
                            // The login is replaced by the value stored in the database before it
                            // is kept for next time.
                            Login = reader.GetString(1);
                            Properties.Settings.Default.LastLogin = Login;
                            return;
                        }
                    }
                }
            }
            // Reaching this point means no row matched. The error is shown, the password is
            // cleared and focused, and the close is cancelled so the dialog stays open.
            errorLabel.Text = errorLabel.Name;
            passwordTextBox.Clear();
            passwordTextBox.Select();
            e.Cancel = true;
        }
    }
}
