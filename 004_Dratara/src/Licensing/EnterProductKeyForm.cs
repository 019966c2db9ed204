/*
 * The OK and Cancel buttons close this dialog through their DialogResult, and the caller then
 * reads ProductKey and UserName, both trimmed of outer spaces.
 */
using System;
using System.Windows.Forms;

namespace Dratara.Licensing
{
    /// <summary>
    /// Asks for the product key and the name of the licence owner.
    /// </summary>
    public class EnterProductKeyForm : Form
    {
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private TextBox textBox2;
        private Button button1;
        private Button button2;

        public EnterProductKeyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The key as typed, without the dashes of its printed form.
        /// </summary>
        public string ProductKey
        {
            // The box types in upper case; for example, " ABCD-EFGH" gives "ABCDEFGH".
            get { return textBox1.Text.Replace("-", string.Empty).Trim(); }
        }

        public string UserName
        {
            get { return textBox2.Text.Trim(); }
        }

        /// <summary>
        /// OK with no key keeps the dialog open: ProductKey.ValidateKey takes no empty key.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only OK is held back, so Cancel still closes the dialog even when the key is empty.
            e.Cancel = DialogResult == DialogResult.OK && string.IsNullOrEmpty(ProductKey);
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Size = new System.Drawing.Size(320, 16);
            this.label1.Name = "label1";
            this.label1.Text = "label1";
            this.textBox1.Location = new System.Drawing.Point(12, 28);
            this.textBox1.Size = new System.Drawing.Size(320, 20);
            this.textBox1.CharacterCasing = CharacterCasing.Upper;
            this.textBox1.Name = "textBox1";
            this.label2.Location = new System.Drawing.Point(12, 56);
            this.label2.Size = new System.Drawing.Size(320, 16);
            this.label2.Name = "label2";
            this.label2.Text = "label2";
            this.textBox2.Location = new System.Drawing.Point(12, 75);
            this.textBox2.Size = new System.Drawing.Size(320, 20);
            this.textBox2.Name = "textBox2";
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(176, 106);
            this.button1.Name = "button1";
            this.button1.Text = "button1";
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(257, 106);
            this.button2.Name = "button2";
            this.button2.Text = "button2";
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(344, 141);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterProductKeyForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
