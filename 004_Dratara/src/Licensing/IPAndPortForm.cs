/*
 * This dialog closes with OK only after the typed text parses as an IP address; the caller then
 * reads Address and Port.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Dratara.Licensing
{
    /// <summary>
    /// Asks for the address and the TCP port of the licence server.
    /// </summary>
    public class IPAndPortForm : Form
    {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private NumericUpDown numericUpDown1;
        private Button button1;
        private Button button2;

        public IPAndPortForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until OK succeeds, and only button1_Click sets it.
        /// </summary>
        public IPAddress Address { get; private set; }

        public int Port
        {
            // The spin box keeps the value within 1 to 65535.
            get { return (int)numericUpDown1.Value; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            IPAddress address;
            // A parse failure keeps the dialog open and selects the text for retyping; host names
            // are not resolved.
            if (!IPAddress.TryParse(textBox1.Text.Trim(), out address))
            {
                textBox1.Focus();
                textBox1.SelectAll();
                return;
            }
            Address = address;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.numericUpDown1 = new NumericUpDown();
            this.button1 = new Button();
            this.button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Size = new System.Drawing.Size(150, 16);
            this.label1.Name = "label1";
            this.label1.Text = "label1";
            this.textBox1.Location = new System.Drawing.Point(12, 28);
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Text = "127.0.0.1";
            this.label2.Location = new System.Drawing.Point(172, 9);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.Name = "label2";
            this.label2.Text = "label2";
            this.numericUpDown1.Location = new System.Drawing.Point(172, 28);
            this.numericUpDown1.Size = new System.Drawing.Size(80, 20);
            this.numericUpDown1.Minimum = 1;
            this.numericUpDown1.Maximum = 65535;
            this.numericUpDown1.Name = "numericUpDown1";
            this.button1.Location = new System.Drawing.Point(96, 62);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(177, 62);
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(264, 97);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPAndPortForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
