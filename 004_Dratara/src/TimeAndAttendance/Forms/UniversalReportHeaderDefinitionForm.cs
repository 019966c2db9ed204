/*
 * Dialog for editing six report header texts: a title, three subtitles, a page title and a page
 * footer. Each property setter writes its field and its text box. Each box's TextChanged handler
 * copies the text back, so the fields hold the latest edit for callers to read after the dialog
 * closes. When individual is true, the second and third subtitle boxes are disabled and left
 * unset. The button sets DialogResult to OK and closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Dratara.TimeAndAttendance.Forms
{
    public class UniversalReportHeaderDefinitionForm : System.Windows.Forms.Form
    {
        private Label label1;
        private TextBox reportTitletxtBox;
        private TextBox reportSubtitle1txtBox;
        private Label label2;
        private TextBox reportSubtitle2TxtBox;
        private Label label4;
        private Label label3;
        private TextBox reportSubtitle3TxtBox;
        private Button button1;
        private Label label5;
        private TextBox pageTitleTxtBox;
        private Label label6;
        private TextBox pageFooterTxtBx;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Subtitle2 and Subtitle3 return these empty defaults when the constructor skips them for
        /// individual reports.
        /// </summary>
        private string _reportTitle = string.Empty;
        private string _reportSubtitle1 = string.Empty;
        private string _reportSubtitle2 = string.Empty;
        private string _reportSubtitle3 = string.Empty;

        private string _pageTitle = string.Empty;
        private string _pageFooter = string.Empty;



        public UniversalReportHeaderDefinitionForm(
            string rTitle, string rStitle1, string rStitle2, string rStitle3, string rPagetitle, string rPageFooter,
            bool individual)
        {
            // Must run first because the property setters below write into text boxes this call
            // creates.
            InitializeComponent();

            Title = rTitle;
            Subtitle1 = rStitle1;
            if (!individual)
            {
                Subtitle2 = rStitle2;
                Subtitle3 = rStitle3;
            }
            else
            {
                reportSubtitle2TxtBox.Enabled = false;
                reportSubtitle3TxtBox.Enabled = false;
            }

            PageTitle = rPagetitle;
            PageFooter = rPageFooter;
        }

        public string PageTitle
        {
            // Setting the box's Text can raise TextChanged, whose handler stores the same text
            // into the field again.
            get {return _pageTitle; } set {_pageTitle = value; pageTitleTxtBox.Text = value; }
        }

        public string PageFooter
        {
            get { return _pageFooter; }
            set { _pageFooter = value; pageFooterTxtBx.Text = value; }
        }

        public string Title
        {
            get { return _reportTitle; }
            set { _reportTitle = value; reportTitletxtBox.Text = value; }
        }

        public string Subtitle1
        {
            get { return _reportSubtitle1; }
            set { _reportSubtitle1 = value; reportSubtitle1txtBox.Text = value; }
        }

        public string Subtitle2
        {
            get { return _reportSubtitle2; }
            set { _reportSubtitle2 = value; reportSubtitle2TxtBox.Text = value; }
        }

        public string Subtitle3
        {
            get { return _reportSubtitle3; }
            set { _reportSubtitle3 = value; reportSubtitle3TxtBox.Text = value; }
        }

        /// <summary>
        /// Keeps _reportTitle equal to the box so edits typed in the dialog reach the Title
        /// property.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            _reportTitle = reportTitletxtBox.Text;
        }

        /// <summary>
        /// Only this button reports OK. The fields still hold edits if the dialog closes another
        /// way, so DialogResult, not the field values, shows whether edits were confirmed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniversalReportHeaderDefinitionForm));
            this.label1 = new System.Windows.Forms.Label();
            this.reportTitletxtBox = new System.Windows.Forms.TextBox();
            this.reportSubtitle1txtBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.reportSubtitle2TxtBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.reportSubtitle3TxtBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.pageTitleTxtBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pageFooterTxtBx = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // reportTitletxtBox
            // 
            resources.ApplyResources(this.reportTitletxtBox, "reportTitletxtBox");
            this.reportTitletxtBox.Name = "reportTitletxtBox";
            this.reportTitletxtBox.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // reportSubtitle1txtBox
            // 
            resources.ApplyResources(this.reportSubtitle1txtBox, "reportSubtitle1txtBox");
            this.reportSubtitle1txtBox.Name = "reportSubtitle1txtBox";
            this.reportSubtitle1txtBox.TextChanged += new System.EventHandler(this.reportSubtitle1txtBox_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // reportSubtitle2TxtBox
            // 
            resources.ApplyResources(this.reportSubtitle2TxtBox, "reportSubtitle2TxtBox");
            this.reportSubtitle2TxtBox.Name = "reportSubtitle2TxtBox";
            this.reportSubtitle2TxtBox.TextChanged += new System.EventHandler(this.reportSubtitle2TxtBox_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // reportSubtitle3TxtBox
            // 
            resources.ApplyResources(this.reportSubtitle3TxtBox, "reportSubtitle3TxtBox");
            this.reportSubtitle3TxtBox.Name = "reportSubtitle3TxtBox";
            this.reportSubtitle3TxtBox.TextChanged += new System.EventHandler(this.reportSubtitle3TxtBox_TextChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pageTitleTxtBox
            // 
            resources.ApplyResources(this.pageTitleTxtBox, "pageTitleTxtBox");
            this.pageTitleTxtBox.Name = "pageTitleTxtBox";
            this.pageTitleTxtBox.TextChanged += new System.EventHandler(this.pageTitleTxtBox_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // pageFooterTxtBx
            // 
            resources.ApplyResources(this.pageFooterTxtBx, "pageFooterTxtBx");
            this.pageFooterTxtBx.Name = "pageFooterTxtBx";
            this.pageFooterTxtBx.TextChanged += new System.EventHandler(this.pageFooterTxtBx_TextChanged);
            // 
            // UniversalReportHeaderDefinitionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pageFooterTxtBx);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pageTitleTxtBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.reportSubtitle3TxtBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.reportSubtitle2TxtBox);
            this.Controls.Add(this.reportSubtitle1txtBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.reportTitletxtBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UniversalReportHeaderDefinitionForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Same pattern as textBox1_TextChanged for the remaining boxes, each wired to its box in
        /// InitializeComponent.
        /// </summary>
        private void reportSubtitle1txtBox_TextChanged(object sender, EventArgs e)
        {
            _reportSubtitle1 = reportSubtitle1txtBox.Text;
        }

        private void reportSubtitle2TxtBox_TextChanged(object sender, EventArgs e)
        {
            _reportSubtitle2 = reportSubtitle2TxtBox.Text;
        }

        private void reportSubtitle3TxtBox_TextChanged(object sender, EventArgs e)
        {
            _reportSubtitle3 = reportSubtitle3TxtBox.Text;
        }

        private void pageTitleTxtBox_TextChanged(object sender, EventArgs e)
        {
            _pageTitle = pageTitleTxtBox.Text;
        }

        private void pageFooterTxtBx_TextChanged(object sender, EventArgs e)
        {
            _pageFooter = pageFooterTxtBx.Text;
        }
    }
}
