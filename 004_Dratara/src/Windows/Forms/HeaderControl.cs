/*
 * Shows a caption strip docked to the top of its parent: an image on the left, the text filling
 * the middle and a close button on the right. Clicking the button raises CloseButtonClick. Text
 * reads and writes the caption label rather than the control's own text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.Windows.Forms
{
    /// <summary>
    /// A caption bar: an image, a text and, when shown, a close button.
    /// </summary>
    public class HeaderControl : UserControl
    {
        private PictureBox pictureBox1;
        private Label label1;
        private Button buttonClose;

        public event EventHandler CloseButtonClick;

        public HeaderControl()
        {
            pictureBox1 = new PictureBox();
            label1 = new Label();
            buttonClose = new Button();
            SuspendLayout();
            pictureBox1.Dock = DockStyle.Left;
            pictureBox1.Size = new Size(24, 24);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.Name = "pictureBox1";
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            label1.Name = "label1";
            buttonClose.Dock = DockStyle.Right;
            buttonClose.Size = new Size(24, 24);
            buttonClose.Text = "buttonClose";
            buttonClose.Name = "buttonClose";
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // The label is added first so that it is docked last. WinForms docks controls in
            // reverse order of the collection, so the Fill label takes the space that the picture
            // and the button leave.
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(buttonClose);
            Dock = DockStyle.Top;
            Size = new Size(200, 24);
            Name = "HeaderControl";
            ResumeLayout(false);
        }

        public Image HeaderImage
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        public string HeaderText
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        public bool ButtonCloseVisible
        {
            get { return buttonClose.Visible; }
            set { buttonClose.Visible = value; }
        }

        public override string Text
        {
            get { return HeaderText; }
            set { HeaderText = value; }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing happens. The sender is this control, not the button.
            if (CloseButtonClick != null)
                CloseButtonClick(this, e);
        }
    }
}
