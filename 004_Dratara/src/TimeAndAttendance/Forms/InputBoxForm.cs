/*
 * Modal prompt for one line of text. The static ShowDialog sets the caption, prompt and starting
 * text, and copies the text back through the ref parameter only on OK, leaving it unchanged on
 * Cancel or close.
 */
using System;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    public class InputBoxForm : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;

        public InputBoxForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog with the caption and the prompt; value gives the text at the start and
        /// receives the text entered when the dialog ends with OK.
        /// </summary>
        public static DialogResult ShowDialog(string caption, string prompt, ref string value)
        {
            using (InputBoxForm form = new InputBoxForm())
            {
                form.Text = caption;
                form.label1.Text = prompt;
                form.textBox1.Text = value;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK) value = form.textBox1.Text;
                return result;
            }
        }

        /// <summary>
        /// AcceptButton and CancelButton let Enter and Escape press OK and Cancel, whose
        /// DialogResult values end the modal dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Size = new System.Drawing.Size(320, 32);
            this.label1.Name = "label1";
            this.textBox1.Location = new System.Drawing.Point(12, 44);
            this.textBox1.Size = new System.Drawing.Size(320, 20);
            this.textBox1.Name = "textBox1";
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(176, 74);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(257, 74);
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(344, 109);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBoxForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
