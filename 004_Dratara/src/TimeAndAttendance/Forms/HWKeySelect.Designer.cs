namespace Dratara.TimeAndAttendance.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class HWKeySelect : UserControl
    {
        private Label commPortLbl;
        private ComboBox SerialPortCombo;
        private Button button1;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HWKeySelect));
            this.commPortLbl = new System.Windows.Forms.Label();
            this.SerialPortCombo = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // commPortLbl
            // 
            resources.ApplyResources(this.commPortLbl, "commPortLbl");
            this.commPortLbl.Name = "commPortLbl";
            // 
            // SerialPortCombo
            // 
            this.SerialPortCombo.BackColor = System.Drawing.SystemColors.Info;
            this.SerialPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialPortCombo.FormattingEnabled = true;
            resources.ApplyResources(this.SerialPortCombo, "SerialPortCombo");
            this.SerialPortCombo.Name = "SerialPortCombo";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // HWKeySelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.commPortLbl);
            this.Controls.Add(this.SerialPortCombo);
            this.Name = "HWKeySelect";
            this.Load += new System.EventHandler(this.HWKeySelect_Load);
            this.ResumeLayout(false);

        }
    }
}
