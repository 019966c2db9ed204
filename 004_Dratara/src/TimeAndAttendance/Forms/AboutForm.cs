/*
 * Builds a fixed-size modal dialog in code that shows the name and version of the running
 * assembly. It has one button, which closes the dialog with OK.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        private Label label1;
        private Button button1;

        public AboutForm()
        {
            label1 = new Label();
            button1 = new Button();
            // Layout is suspended while the controls are set up, and ResumeLayout(false) ends the
            // suspension without forcing an immediate layout pass.
            SuspendLayout();
            // The text is read once, when the dialog is built; Version prints in four parts, e.g.
            // 1.2.0.0.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            label1.Name = "label1";
            label1.Text = string.Format("{0} {1}", name.Name, name.Version);
            label1.Location = new Point(12, 12);
            label1.Size = new Size(296, 40);
            button1.Name = "button1";
            button1.Text = "button1";
            // The button is both AcceptButton and CancelButton, so Enter, Esc and a click all
            // close the dialog with OK, with no click handler needed.
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(233, 60);
            button1.Size = new Size(75, 23);
            Controls.Add(label1);
            Controls.Add(button1);
            AcceptButton = button1;
            CancelButton = button1;
            ClientSize = new Size(320, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "AboutForm";
            Text = "AboutForm";
            ResumeLayout(false);
        }
    }
}
