/*
 * Two masked boxes take a password and its repetition, and NewPassword reads the first. When the
 * control loads, it hooks the closing of whatever form holds it. An OK close is then refused while
 * the two entries differ: the second box is cleared, focused and, on a DialogHostForm, marked as
 * the error.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Asks for the new password of the data file twice, hosted in a DialogHostForm; it closes
    /// with OK only when both entries are the same.
    /// </summary>
    public class SetDBPassword : UserControl
    {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private TextBox textBox2;

        public SetDBPassword()
        {
            label1 = new Label();
            label2 = new Label();
            textBox1 = new TextBox();
            textBox2 = new TextBox();
            SuspendLayout();
            label1.Name = "label1";
            label1.Text = "label1";
            label1.Location = new Point(12, 15);
            label1.Size = new Size(120, 20);
            textBox1.Name = "textBox1";
            textBox1.UseSystemPasswordChar = true;
            textBox1.Location = new Point(138, 12);
            textBox1.Size = new Size(150, 20);
            label2.Name = "label2";
            label2.Text = "label2";
            label2.Location = new Point(12, 41);
            label2.Size = new Size(120, 20);
            textBox2.Name = "textBox2";
            textBox2.UseSystemPasswordChar = true;
            textBox2.Location = new Point(138, 38);
            textBox2.Size = new Size(150, 20);
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(label2);
            Controls.Add(textBox2);
            Name = "SetDBPassword";
            Size = new Size(300, 70);
            ResumeLayout(false);
            PerformLayout();
            // FindForm is null until the control sits on a form, so the handler is attached on
            // Load. A control shown without a form never checks the entries, and every close goes
            // through.
            Load += delegate
            {
                Form form = FindForm();
                if (form != null)
                    form.FormClosing += new FormClosingEventHandler(SetDBPassword_FormClosing);
                textBox1.Select();
            };
        }

        public string NewPassword
        {
            get { return textBox1.Text; }
        }

        private void SetDBPassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close other than OK passes untouched, and so does an OK close with equal entries.
            // Two empty entries count as equal.
            if (((Form)sender).DialogResult != DialogResult.OK || textBox1.Text == textBox2.Text)
                return;
            // Only a DialogHostForm shows the error mark; on any other form the second entry is
            // just cleared.
            if (sender is DialogHostForm)
                ((DialogHostForm)sender).SetError(textBox2.Name);
            textBox2.Clear();
            textBox2.Select();
            // Cancelling keeps the form open with the first entry kept, so the user retypes only
            // the repetition.
            e.Cancel = true;
        }
    }
}
