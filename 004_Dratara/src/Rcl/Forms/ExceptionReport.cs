/*
 * Builds in code a dialog that shows an exception's full text in a read-only, scrollable box and
 * the exception type's full name in the title. A single button closes it. Layout is suspended
 * while the controls are set up and resumed at the end.
 */
using System;
using System.Windows.Forms;

namespace Dratara.Rcl.Forms
{
    /// <summary>
    /// Shows an exception that reached the application's handler: its type, message and stack
    /// trace, which the user can copy.
    /// </summary>
    public class ExceptionReport : Form
    {
        private TextBox textBox1;
        private Button button1;

        public ExceptionReport(Exception ex)
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            this.textBox1.Multiline = true;
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.WordWrap = false;
            // Anchored on all four sides, the box grows with the form, and the button stays at the
            // bottom right.
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Size = new System.Drawing.Size(560, 300);
            this.textBox1.Name = "textBox1";
            // Each "\r\n" becomes "\n" first, so the second replace does not double it, and every
            // break then becomes Environment.NewLine.
            this.textBox1.Text = ex.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(497, 322);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            // Because this one OK button is both the accept and the cancel button, Enter and
            // Escape both close the dialog.
            this.AcceptButton = this.button1;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(584, 357);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Name = "ExceptionReport";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ex.GetType().FullName;
            this.ResumeLayout(false);
        }
    }
}
