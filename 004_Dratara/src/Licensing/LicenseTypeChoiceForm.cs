/*
 * Offers two radio buttons with the first checked by default, and the caller reads
 * SingleWorkstationVersion after OK.
 */
using System;
using System.Windows.Forms;

namespace Dratara.Licensing
{
    /// <summary>
    /// Asks which licence is entered: a single workstation product key, or a licence taken from
    /// the licence server.
    /// </summary>
    public class LicenseTypeChoiceForm : Form
    {
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Button button1;
        private Button button2;

        public LicenseTypeChoiceForm()
        {
            InitializeComponent();
        }

        public bool SingleWorkstationVersion
        {
            // False means the second choice, the licence server.
            get { return radioButton1.Checked; }
        }

        private void InitializeComponent()
        {
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 12);
            this.radioButton1.Size = new System.Drawing.Size(260, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "radioButton1";
            this.radioButton2.Location = new System.Drawing.Point(12, 38);
            this.radioButton2.Size = new System.Drawing.Size(260, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "radioButton2";
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(116, 70);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(197, 70);
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(284, 105);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseTypeChoiceForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
