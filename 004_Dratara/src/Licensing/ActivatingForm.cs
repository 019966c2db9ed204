/*
 * Shows the product key and hardware key read-only, takes an activation key, and on acceptance
 * writes it into the caller's LicensingData object and saves that object to the given file. The
 * object is changed in place, so the caller sees the new key after the dialog closes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Dratara.Licensing
{
    /// <summary>
    /// Activates a single workstation licence: shows the product key and the hardware key that the
    /// vendor activates (the link opens the vendor's page) and takes the activation key. A key
    /// that ActivationKey accepts for them is stored in the licence data and its file.
    /// </summary>
    public class ActivatingForm : Form
    {
        private readonly string _link;
        private readonly string _fileName;
        private readonly LicensingData _licensingData;
        private readonly string _hwKey;

        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private LinkLabel linkLabel1;
        private Button button1;
        private Button button2;

        public ActivatingForm(string link, string fileName, LicensingData licensingData, string hwKey)
        {
            _link = link;
            _fileName = fileName;
            _licensingData = licensingData;
            _hwKey = hwKey;
            InitializeComponent();
            // A null product key shows as an empty box, because ProductKey.Format is only called
            // on a non-null key.
            textBox1.Text = licensingData.ProductKey == null ? string.Empty : ProductKey.Format(licensingData.ProductKey);
            textBox2.Text = hwKey;
            linkLabel1.Text = link;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Dashes and outer spaces are dropped, so "AB-CD " becomes "ABCD"; the box already
            // forces upper case.
            string activationKey = textBox3.Text.Replace("-", string.Empty).Trim();
            // A local copy is needed because ValidateKey takes the hardware key by ref; the value
            // it hands back is not used here.
            string hwKey = _hwKey;
            if (activationKey.Length > 0 && ActivationKey.ValidateKey(activationKey, _licensingData.ProductKey, ref hwKey))
            {
                _licensingData.ActivationKey = activationKey;
                LicensingDataTool.SaveLicensingData(_licensingData, _fileName);
            }
            // OK is set whether or not the key was accepted, so the outcome shows only in whether
            // ActivationKey changed.
            this.DialogResult = DialogResult.OK;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(_link.StartsWith("http") ? _link : "http://" + _link);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBox3 = new TextBox();
            this.linkLabel1 = new LinkLabel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Size = new System.Drawing.Size(360, 16);
            this.label1.Name = "label1";
            this.label1.Text = "label1";
            this.textBox1.Location = new System.Drawing.Point(12, 28);
            this.textBox1.Size = new System.Drawing.Size(360, 20);
            this.textBox1.ReadOnly = true;
            this.textBox1.Name = "textBox1";
            this.label2.Location = new System.Drawing.Point(12, 56);
            this.label2.Size = new System.Drawing.Size(360, 16);
            this.label2.Name = "label2";
            this.label2.Text = "label2";
            this.textBox2.Location = new System.Drawing.Point(12, 75);
            this.textBox2.Size = new System.Drawing.Size(360, 20);
            this.textBox2.ReadOnly = true;
            this.textBox2.Name = "textBox2";
            this.label3.Location = new System.Drawing.Point(12, 103);
            this.label3.Size = new System.Drawing.Size(360, 16);
            this.label3.Name = "label3";
            this.label3.Text = "label3";
            this.textBox3.Location = new System.Drawing.Point(12, 122);
            this.textBox3.Size = new System.Drawing.Size(360, 20);
            this.textBox3.CharacterCasing = CharacterCasing.Upper;
            this.textBox3.Name = "textBox3";
            this.linkLabel1.Location = new System.Drawing.Point(12, 152);
            this.linkLabel1.Size = new System.Drawing.Size(360, 16);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.button1.Location = new System.Drawing.Point(216, 178);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(297, 178);
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(384, 213);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivatingForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
