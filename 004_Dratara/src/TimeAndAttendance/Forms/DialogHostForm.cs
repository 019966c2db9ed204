/*
 * Sizes a dialog from the control it hosts: the control fills the top, and a 40-pixel strip below
 * it holds the error label and the OK and Cancel buttons. Anchors keep the strip at the bottom
 * when the form is resized. The buttons' DialogResult values end ShowDialog, and SetError writes
 * to the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// A dialog that hosts an edit control, with OK (button1) and Cancel (button2) and a line for
    /// the control's error text. The hosted control checks its data in the form's FormClosing.
    /// </summary>
    public class DialogHostForm : Form
    {
        private const int ButtonsHeight = 40;
        private Button button1;
        private Button button2;
        private Label errorLabel;

        public DialogHostForm(Control content)
        {
            button1 = new Button();
            button2 = new Button();
            errorLabel = new Label();
            SuspendLayout();

            Size size = content.Size;
            // The width is at least 260 so the label and both buttons fit. For example, a 200×100
            // control gives a 260×140 client area.
            ClientSize = new Size(Math.Max(size.Width, 260), size.Height + ButtonsHeight);
            content.Location = new Point(0, 0);
            // The control is stretched to the full client width but keeps its own height; its four
            // anchors let it grow with the form.
            content.Size = new Size(ClientSize.Width, size.Height);
            content.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            button2.Name = "button2";
            button2.Text = "button2";
            button2.DialogResult = DialogResult.Cancel;
            button2.Size = new Size(75, 23);
            // Cancel sits 85 pixels from the right edge and OK (below) sits 170 pixels from it. At
            // a width of 260 they start at x 175 and x 90, leaving a 10-pixel gap between the two
            // 75-pixel buttons.
            button2.Location = new Point(ClientSize.Width - 85, ClientSize.Height - 32);
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            button1.Name = "button1";
            button1.Text = "button1";
            button1.DialogResult = DialogResult.OK;
            button1.Size = new Size(75, 23);
            button1.Location = new Point(ClientSize.Width - 170, ClientSize.Height - 32);
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            errorLabel.Name = "errorLabel";
            errorLabel.ForeColor = Color.Red;
            errorLabel.AutoEllipsis = true;
            errorLabel.Location = new Point(8, ClientSize.Height - 32);
            // The label is 180 pixels narrower than the form, but never under 10. At 260 it spans
            // x 8 to 88, just before OK at 90.
            errorLabel.Size = new Size(Math.Max(ClientSize.Width - 180, 10), 23);
            errorLabel.TextAlign = ContentAlignment.MiddleLeft;
            errorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Controls.Add(content);
            Controls.Add(errorLabel);
            Controls.Add(button1);
            Controls.Add(button2);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = button1;
            CancelButton = button2;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "DialogHostForm";
            Text = "DialogHostForm";
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the hosted control's error text under it; an empty text clears it.
        /// </summary>
        public void SetError(string text)
        {
            errorLabel.Text = text;
        }
    }
}
