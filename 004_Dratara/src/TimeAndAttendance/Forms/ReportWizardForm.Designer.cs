using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportWizardForm
    {
        /// <summary>A group of the group step, shown by its name.</summary>
        internal class GroupItem
        {
            public GroupItem(string name, int groupID)
            {
                Name = name;
                GroupID = groupID;
            }

            public string Name { get; private set; }
            public int GroupID { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>The groups checked on the group step, which only the all-employees filter shows; null for the others.</summary>
        private List<int> GetGroupsIDFilter()
        {
            if (_filter != EmployeesReportFilter.All)
                return null;
            List<int> result = new List<int>();
            foreach (GroupItem item in checkedListBox2.CheckedItems)
                result.Add(item.GroupID);
            return result;
        }

        /// <summary>The employees' work-history reports that the period-sums fill wrote, as one document.</summary>
        private string ConvertReporWorktHistoryToXML(ReportEmplWorkHistRepDataSet dataSet)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("rcpMasterReport");
                writer.WriteRaw(dataSet.WorkHistoryXml);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            return sb.ToString();
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            buttonGenerate.Enabled = false;
            buttonPrev.Enabled = false;
            buttonEnd.Enabled = false;
            listBox1.Items.Clear();
            try
            {
                if (radioButtonRCPMaster.Checked)
                    GenerateRCPMasterReports(false);
                else
                    GenerateR2platnikReports();
            }
            catch (UserBreakException)
            {
                AddToListBox(Strings.Misc.m545);
            }
            finally
            {
                buttonGenerate.Enabled = true;
                buttonPrev.Enabled = true;
                buttonEnd.Enabled = true;
            }
        }

        private void buttonBreak_Click(object sender, EventArgs e)
        {
            _breakProgressByUser = true;
        }

        private void buttonEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Moves the progress bar while a long export runs.</summary>
        private void longSaveTimer_Tick(object sender, EventArgs e)
        {
            _longSaveTimerTickCount++;
            _elapsedTime += TimeSpan.FromMilliseconds(longSaveTimer.Interval);
            progressBar1.Value = _longSaveTimerTickCount * _progressStep % (progressBar1.Maximum + 1);
            label6.Text = _elapsedTime.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                _dbcon.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.horizontalLine1 = new Dratara.Windows.Forms.HorizontalLine();
            this.pictureBox1 = new PictureBox();
            this.buttonNext = new Button();
            this.buttonPrev = new Button();
            this.buttonEnd = new Button();
            this.panelType = new Panel();
            this.groupBox3 = new GroupBox();
            this.radioButtonRCPMaster = new RadioButton();
            this.radioButtonR2platnik = new RadioButton();
            this.panelRCPMasterReportType = new Panel();
            this.label3 = new Label();
            this.checkedListBox1 = new CheckedListBox();
            this.panelR2platnikReportType = new Panel();
            this.label8 = new Label();
            this.checkedListBox3 = new CheckedListBox();
            this.panelPeriod = new Panel();
            this.groupBox1 = new GroupBox();
            this.timePeriodFilter1 = new TimePeriodFilter();
            this.panelOptions = new Panel();
            this.groupBox2 = new GroupBox();
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.checkBox1 = new CheckBox();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button4 = new Button();
            this.label4 = new Label();
            this.comboBox1 = new ComboBox();
            this.panelGroups = new Panel();
            this.label5 = new Label();
            this.checkedListBox2 = new CheckedListBox();
            this.panelProgress = new Panel();
            this.label7 = new Label();
            this.label2 = new Label();
            this.label6 = new Label();
            this.progressBar1 = new ProgressBar();
            this.listBox1 = new ListBox();
            this.buttonGenerate = new Button();
            this.buttonBreak = new Button();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.passEventsTreeViewTableAdapter = new Dratara.TimeAndAttendance.DataSets.EventsViewDataSetTableAdapters.EventsTreeViewTableAdapter();
            this.employeeGroupsTableAdapter = new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
            this.longSaveTimer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // the frame: picture on the left, the step panels on the right, the buttons below
            // 
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(120, 330);
            this.horizontalLine1.Location = new Point(0, 332);
            this.horizontalLine1.Name = "horizontalLine1";
            this.horizontalLine1.Size = new Size(560, 2);
            this.buttonPrev.Location = new Point(290, 342);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new Size(80, 24);
            this.buttonPrev.Text = "buttonPrev";
            this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);
            this.buttonNext.Location = new Point(376, 342);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(80, 24);
            this.buttonNext.Text = "buttonNext";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            this.buttonEnd.Location = new Point(470, 342);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new Size(80, 24);
            this.buttonEnd.Text = "buttonEnd";
            this.buttonEnd.Click += new EventHandler(this.buttonEnd_Click);
            foreach (Panel panel in new[] { panelType, panelRCPMasterReportType, panelR2platnikReportType, panelPeriod, panelOptions, panelGroups, panelProgress })
            {
                panel.Location = new Point(126, 6);
                panel.Size = new Size(428, 320);
            }
            // 
            // step 1: the kind of report
            // 
            this.panelType.Name = "panelType";
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Location = new Point(6, 6);
            this.groupBox3.Size = new Size(416, 90);
            this.radioButtonRCPMaster.Name = "radioButtonRCPMaster";
            this.radioButtonRCPMaster.Location = new Point(12, 24);
            this.radioButtonRCPMaster.AutoSize = true;
            this.radioButtonRCPMaster.Checked = true;
            this.radioButtonRCPMaster.Text = "radioButtonRCPMaster";
            this.radioButtonR2platnik.Name = "radioButtonR2platnik";
            this.radioButtonR2platnik.Location = new Point(12, 52);
            this.radioButtonR2platnik.AutoSize = true;
            this.radioButtonR2platnik.Text = "radioButtonR2platnik";
            this.groupBox3.Controls.Add(this.radioButtonRCPMaster);
            this.groupBox3.Controls.Add(this.radioButtonR2platnik);
            this.panelType.Controls.Add(this.groupBox3);
            // 
            // step 2: the reports
            // 
            this.panelRCPMasterReportType.Name = "panelRCPMasterReportType";
            this.label3.Name = "label3";
            this.label3.Location = new Point(6, 6);
            this.label3.AutoSize = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Location = new Point(6, 28);
            this.checkedListBox1.Size = new Size(416, 280);
            this.checkedListBox1.Items.AddRange(new object[] {
                "checkedListBox1.Items", "checkedListBox1.Items1", "checkedListBox1.Items2", "checkedListBox1.Items3",
                "checkedListBox1.Items4", "checkedListBox1.Items5", "checkedListBox1.Items6", "checkedListBox1.Items7", "checkedListBox1.Items8", "checkedListBox1.Items9",
                "checkedListBox1.Items10" });
            this.checkedListBox1.ItemCheck += new ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.panelRCPMasterReportType.Controls.Add(this.label3);
            this.panelRCPMasterReportType.Controls.Add(this.checkedListBox1);
            // 
            // step 3: the payroll exports
            // 
            this.panelR2platnikReportType.Name = "panelR2platnikReportType";
            this.label8.Name = "label8";
            this.label8.Location = new Point(6, 6);
            this.label8.AutoSize = true;
            this.checkedListBox3.Name = "checkedListBox3";
            this.checkedListBox3.CheckOnClick = true;
            this.checkedListBox3.Location = new Point(6, 28);
            this.checkedListBox3.Size = new Size(416, 280);
            this.checkedListBox3.Items.AddRange(new object[] { "checkedListBox3.Items" });
            this.checkedListBox3.ItemCheck += new ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.panelR2platnikReportType.Controls.Add(this.label8);
            this.panelR2platnikReportType.Controls.Add(this.checkedListBox3);
            // 
            // step 4: the period
            // 
            this.panelPeriod.Name = "panelPeriod";
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new Point(6, 6);
            this.groupBox1.Size = new Size(416, 90);
            this.timePeriodFilter1.Name = "timePeriodFilter1";
            this.timePeriodFilter1.Location = new Point(12, 24);
            this.groupBox1.Controls.Add(this.timePeriodFilter1);
            this.panelPeriod.Controls.Add(this.groupBox1);
            // 
            // step 5: one report, one per employee or one per group; the folder and the format
            // 
            this.panelOptions.Name = "panelOptions";
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new Point(6, 6);
            this.groupBox2.Size = new Size(416, 130);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Location = new Point(12, 20);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Text = "radioButton1";
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Location = new Point(12, 44);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Text = "radioButton2";
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Location = new Point(12, 68);
            this.radioButton3.AutoSize = true;
            this.radioButton3.Text = "radioButton3";
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Location = new Point(32, 96);
            this.checkBox1.AutoSize = true;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.Visible = false;
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.label1.Name = "label1";
            this.label1.Location = new Point(6, 146);
            this.label1.AutoSize = true;
            this.label1.Text = "label1";
            this.textBox1.Name = "textBox1";
            this.textBox1.Location = new Point(6, 166);
            this.textBox1.Size = new Size(380, 20);
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.button4.Name = "button4";
            this.button4.Location = new Point(392, 165);
            this.button4.Size = new Size(30, 22);
            this.button4.Text = "button4";
            this.button4.Click += new EventHandler(this.button4_Click);
            this.label4.Name = "label4";
            this.label4.Location = new Point(6, 196);
            this.label4.AutoSize = true;
            this.label4.Text = "label4";
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new Point(6, 216);
            this.comboBox1.Size = new Size(200, 21);
            this.comboBox1.Items.AddRange(new object[] { "PDF", "Excel", "Excel (data)", "Word", "RTF", "Crystal Reports", "HTML", "XML" });
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.textBox1_TextChanged);
            this.panelOptions.Controls.Add(this.groupBox2);
            this.panelOptions.Controls.Add(this.label1);
            this.panelOptions.Controls.Add(this.textBox1);
            this.panelOptions.Controls.Add(this.button4);
            this.panelOptions.Controls.Add(this.label4);
            this.panelOptions.Controls.Add(this.comboBox1);
            // 
            // step 6: the groups
            // 
            this.panelGroups.Name = "panelGroups";
            this.label5.Name = "label5";
            this.label5.Location = new Point(6, 6);
            this.label5.AutoSize = true;
            this.checkedListBox2.Name = "checkedListBox2";
            this.checkedListBox2.CheckOnClick = true;
            this.checkedListBox2.Location = new Point(6, 28);
            this.checkedListBox2.Size = new Size(416, 280);
            this.checkedListBox2.ItemCheck += new ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.panelGroups.Controls.Add(this.label5);
            this.panelGroups.Controls.Add(this.checkedListBox2);
            // 
            // step 7: generating
            // 
            this.panelProgress.Name = "panelProgress";
            this.label7.Name = "label7";
            this.label7.Location = new Point(6, 6);
            this.label7.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.Location = new Point(6, 28);
            this.label2.Size = new Size(416, 16);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Location = new Point(6, 48);
            this.progressBar1.Size = new Size(416, 18);
            this.label6.Name = "label6";
            this.label6.Location = new Point(6, 70);
            this.label6.Size = new Size(416, 16);
            this.listBox1.Name = "listBox1";
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new Point(6, 90);
            this.listBox1.Size = new Size(416, 190);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Location = new Point(256, 290);
            this.buttonGenerate.Size = new Size(80, 24);
            this.buttonGenerate.Text = "buttonGenerate";
            this.buttonGenerate.Click += new EventHandler(this.buttonGenerate_Click);
            this.buttonBreak.Name = "buttonBreak";
            this.buttonBreak.Location = new Point(342, 290);
            this.buttonBreak.Size = new Size(80, 24);
            this.buttonBreak.Text = "buttonBreak";
            this.buttonBreak.Click += new EventHandler(this.buttonBreak_Click);
            this.panelProgress.Controls.Add(this.label7);
            this.panelProgress.Controls.Add(this.label2);
            this.panelProgress.Controls.Add(this.progressBar1);
            this.panelProgress.Controls.Add(this.label6);
            this.panelProgress.Controls.Add(this.listBox1);
            this.panelProgress.Controls.Add(this.buttonGenerate);
            this.panelProgress.Controls.Add(this.buttonBreak);
            // 
            // longSaveTimer
            // 
            this.longSaveTimer.Interval = 1000;
            this.longSaveTimer.Tick += new EventHandler(this.longSaveTimer_Tick);
            // 
            // ReportWizardForm
            // 
            this.ClientSize = new Size(560, 376);
            this.Controls.Add(this.panelProgress);
            this.Controls.Add(this.panelGroups);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.panelPeriod);
            this.Controls.Add(this.panelR2platnikReportType);
            this.Controls.Add(this.panelRCPMasterReportType);
            this.Controls.Add(this.panelType);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.horizontalLine1);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonEnd);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.ReportWizardForm_Load);
            this.ResumeLayout(false);
        }
    }
}
