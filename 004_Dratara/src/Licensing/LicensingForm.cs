/*
 * Shows a license dialog: fills the expiry date into a resource-supplied label text, offers links
 * to program information and a key order page, and reports the user's choice to the caller through
 * DialogResult. button1 returns OK, button2 returns No and button4 returns Retry, and the caller
 * decides what each means. The window title is built at load time from the assembly title and
 * version.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.Licensing
{
	public class LicensingForm : Form
	{
		string _httpProgramInfoLink;
		byte _product;
		byte _productVersion;
		System.Version _applicationVersion;
		string _fileName;
		int _activationDays;
		int _udpBroadcastPort;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button button3;
		private CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;
		private System.Windows.Forms.Button button4;

		public LicensingForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores the remaining arguments in fields and formats label2 at once, replacing the {0}
		/// placeholder from the resources with the short expiry date.
		/// </summary>
		public LicensingForm(String httpProgramInfoLink, Byte product, Byte productVersion, System.Version applicationVersion, String fileName, int udpBroadcastPort, int activationDays, DateTime expiredDateTime)
		{
			InitializeComponent();

			_httpProgramInfoLink = httpProgramInfoLink;
			_productVersion = productVersion;
			_product = product;
			_applicationVersion = applicationVersion;
			_fileName = fileName;
			_activationDays = activationDays;
			_udpBroadcastPort = udpBroadcastPort;
			label2.Text = String.Format(label2.Text, expiredDateTime.Date.ToShortDateString());
		}
		
		/// <summary>
		/// Opens the link passed to the constructor with the shell's default handler.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(_httpProgramInfoLink);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		    this.Close();
		}

		private void LicensingForm_Load(object sender, EventArgs e)
		{
            // sets the form title to assemblyTitle (product name+version) of the current assembly (RCP MasterNET.exe), e.g. 'RCP 2.1.7.54'
            object[] myAttributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
            // If the title attribute is missing or empty, the resource title stays; the version is
            // appended in every case, separated by a space.
            if (myAttributes.Length > 0)
			{
                System.Reflection.AssemblyTitleAttribute myAssemblyTitleAttribute = (System.Reflection.AssemblyTitleAttribute)myAttributes[0];
			    if (myAssemblyTitleAttribute.Title != "")
                    this.Text = myAssemblyTitleAttribute.Title;
			}

            String s = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.Text += " " + s;
        }

		private void button3_Click(object sender, EventArgs e)
		{
            // The Polish order page is used only when the culture name contains pl-PL; every other
            // culture gets the English page.
            String udv = System.Windows.Forms.Application.CurrentCulture.Name;
            string link = "http://www.vendor.example/pl/rejestracja-czasu-pracy/zamow-klucz-licencji-rcp-master-2.html";
            if (!udv.Contains("pl-PL"))
                link = "http://www.vendor.example/en/time-and-attendance/rcp-master-2-license-key-order.html";
            System.Diagnostics.Process.Start(link);
        }

		private void button2_Click(object sender, EventArgs e)
		{
			// button2 also carries DialogResult.Cancel from the designer, but a button applies its
			// own result before raising Click, so this handler's No is what the caller receives.
			DialogResult = System.Windows.Forms.DialogResult.No;
			this.Close();
		}

        bool _conditionalEvaluation = false;
        public Boolean Conditional
        {
            get
            {
                return _conditionalEvaluation;
            }
            set
            {
                _conditionalEvaluation = value;
            }
        }

        DateTime _expiredDate;
        public DateTime ExpiredDate
        {
            get
            {
                return _expiredDate;
            }
            set
            {
                _expiredDate = value;
            }
        }

        private void LicensingForm_Shown(object sender, EventArgs e)
        {
            // After the parameterized constructor the placeholder is already gone and this Format
            // leaves the text unchanged; only the parameterless constructor path takes the date
            // from ExpiredDate here.
            label2.Text = String.Format(label2.Text, ExpiredDate.Date.ToShortDateString());
        }
        private void button4_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            Close();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both AcceptButton and CancelButton are button2, so Enter and Escape both end the dialog
		/// with No.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensingForm));
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.button3 = new System.Windows.Forms.Button();
			this.cachedWorkHistoryDisagreementReport1 = new CachedWorkHistoryDisagreementReport();
			this.button4 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ImageKey = global::Dratara.TimeAndAttendance.Strings.Misc.m539;
			this.label2.Name = "label2";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Image = global::Dratara.TimeAndAttendance.Properties.Resources.keys;
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Image = global::Dratara.TimeAndAttendance.Properties.Resources.GoLtrHS;
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ImageKey = global::Dratara.TimeAndAttendance.Strings.Misc.m539;
			this.label1.Name = "label1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ImageKey = global::Dratara.TimeAndAttendance.Strings.Misc.m539;
			this.label3.Name = "label3";
			// 
			// linkLabel1
			// 
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.linkLabel1.ImageKey = global::Dratara.TimeAndAttendance.Strings.Misc.m539;
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.ImageKey = global::Dratara.TimeAndAttendance.Strings.Misc.m539;
			this.label4.Name = "label4";
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			resources.ApplyResources(this.button4, "button4");
			this.button4.Image = global::Dratara.TimeAndAttendance.Properties.Resources.openHS;
			this.button4.Name = "button4";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// LicensingForm
			// 
			this.AcceptButton = this.button2;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ControlBox = false;
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.pictureBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicensingForm";
			this.Load += new System.EventHandler(this.LicensingForm_Load);
			this.Shown += new System.EventHandler(this.LicensingForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
