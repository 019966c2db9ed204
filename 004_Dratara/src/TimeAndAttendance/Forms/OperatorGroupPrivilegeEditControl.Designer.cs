namespace Dratara.TimeAndAttendance.Forms
{
	using System.ComponentModel;
	using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
	using System.Data.OleDb;

    public partial class OperatorGroupPrivilegeEditControl : UserControl
    {
        private System.Windows.Forms.GroupBox groupBox2;
        private CheckedListBox checkedListBox2;
        private System.ComponentModel.IContainer components = null;
		private Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter employeeGroupsTableAdapter;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorGroupPrivilegeEditControl));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
			this.employeeGroupsTableAdapter=new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkedListBox2);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// checkedListBox2
			// 
			this.checkedListBox2.CheckOnClick = true;
			this.checkedListBox2.FormattingEnabled = true;
			this.checkedListBox2.Items.AddRange(new object[] {
            resources.GetString("checkedListBox2.Items")});
			resources.ApplyResources(this.checkedListBox2, "checkedListBox2");
			this.checkedListBox2.Name = "checkedListBox2";
			// 
			// employeeGroupsTableAdapter
			// 
			this.employeeGroupsTableAdapter.ClearBeforeFill = true;
			// 
			// OperatorGroupPrivilegeEditControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Name = "OperatorGroupPrivilegeEditControl";
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
