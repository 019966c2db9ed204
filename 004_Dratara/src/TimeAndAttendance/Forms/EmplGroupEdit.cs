/*
 * Edits one employee group record (a name and two custom fields) held in a typed dataset that is
 * bound to three text boxes. On Load it fills the dataset for the given ID, hooks the host form's
 * FormClosing and disables the host's "button1" until any bound text changes. When the host closes
 * with DialogResult.OK, the name is validated (required, not used by another group) and the
 * dataset is written back; any failure cancels the close. Errors are shown, and once a
 * DialogHostForm host is known they are also passed to it through RowError.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
    public class EmplGroupEdit : System.Windows.Forms.UserControl
    {
        private bool _addingNew;
        private int _employeeGroupID;
        private string _groupName;
        private DialogHostForm _parentForm;
        private OleDbConnection _dbcon;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox name_TextBox;
        private System.Windows.Forms.TextBox custom1TextBox;
        private System.Windows.Forms.TextBox custom2TextBox;
        private System.Windows.Forms.BindingSource employeeGroupsBindingSource;
        private EmplGroupsDataSet emplGroupsDataSet;
        private string _rowError = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public EmplGroupEdit()
        {
            InitializeComponent();
        }

        public EmplGroupEdit(OleDbConnection dbcon, int employeeGroupID)
        {
            InitializeComponent();
            _employeeGroupID = employeeGroupID;
            // An ID of -1 means a new group, so the duplicate-name check treats any existing row
            // with that name as a conflict.
            _addingNew = (employeeGroupID == -1);
            _dbcon = dbcon;
        }

        /// <summary>
        /// Returns false after showing the error and recording RowError, which makes Load close the
        /// host.
        /// </summary>
        private Boolean FillDataSet()
        {
            MainForm.SetWaitCursor(true);
            try
            {
                emplGroupsDataSet.FillEditDataSet(_employeeGroupID, _dbcon);
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                this.RowError = ex.RowError;
                return false;
            }
            finally
            {
                // Runs even when a non-database exception escapes, so the wait cursor is always
                // restored.
                MainForm.SetWaitCursor(false);
            }
            return true;
        }

        internal string RowError
        {
            get { return _rowError; }
            // Forwards to the host only after Load has set _parentForm; errors raised during
            // FillDataSet happen before that and are only stored.
            set
            {
                _rowError = value;
                if (_parentForm != null) _parentForm.SetError(value);
            }
        }

        internal int EmployeeGroupID
        {
            get { return _employeeGroupID; }
        }

        internal string GroupName
        {
            get { return _groupName; }
        }

        private Boolean UpdateDatabase()
        {
            try
            {
                emplGroupsDataSet.UpdateDatabase(_dbcon);
                // Reads row 0 back after the update, so callers get the saved row's ID and name
                // through EmployeeGroupID and GroupName.
                _employeeGroupID = emplGroupsDataSet.EmployeeGroups[0].EmployeeGroupID;
                _groupName = emplGroupsDataSet.EmployeeGroups[0].Name;
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                this.RowError = ex.RowError;
                return false;
            }
            return true;
        }

        private void name_TextBox_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError(name_TextBox, String.Empty);
        }

        private void name_TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Setting e.Cancel makes ValidateChildren in the closing handler return false, which
            // keeps the dialog open.
            if (String.IsNullOrEmpty(name_TextBox.Text))
            {
                errorProvider1.SetError(name_TextBox, Misc.m004);
                e.Cancel = true;
                return;
            }
            try
            {
                EmplGroupsDataSet.EmployeeGroupsDataTable dt = EmplGroupsDataSet.GetEmployeeGroupsTableAdapter(_dbcon).GetDataByName(name_TextBox.Text);
                if (dt.Count > 0)
                {
                    // When editing, a match is accepted only if it is the row being edited; for
                    // example, editing group 5 is fine if the lookup returns ID 5 but is a
                    // conflict if it returns ID 7.
                    if (_addingNew || emplGroupsDataSet.EmployeeGroups[0].EmployeeGroupID != dt[0].EmployeeGroupID)
                    {
                        errorProvider1.SetError(name_TextBox, Misc.m033);
                        e.Cancel = true;
                    }
                }
            }
            catch (System.SystemException ex)
            {
                // A failed lookup is reported but does not cancel, so the name passes validation.
                MainForm.ShowError(ex.Message);
                this.RowError = ex.Message;
            }
        }

        private void EmployeeGroupEdit_Load(object sender, EventArgs e)
        {
            // Skips database access in the designer and before the application has started.
            if (this.DesignMode || !Program.ApplicationStarted) return;
            Form parentForm = this.FindForm();
            if (FillDataSet())
            {
                if (parentForm != null)
                {
                    parentForm.FormClosing += new FormClosingEventHandler(EmployeeGroupEdit_FormClosing);
                    if (parentForm is DialogHostForm)
                    {
                        _parentForm = (DialogHostForm)parentForm;
                        // Stays disabled until Control_TextChanged sees an edit.
                        _parentForm.Controls["button1"].Enabled = false;
                    }
                }
                name_TextBox.Select();
            }
            else if (parentForm != null)
            {
                // Nothing was loaded, so the host is closed instead of showing an empty editor.
                parentForm.Close();
            }
        }

        private void EmployeeGroupEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result validates and saves; any other result closes without saving.
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                if (!this.ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase();
            }
        }

        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null) _parentForm.Controls["button1"].Enabled = true;
        }

        private void emplGroupsDataSet_ConcurrencyViolation(object sender, ConcurrencyViolationEventArgs e)
        {
            // Whether the violation counts as handled is taken from the message helper's return
            // value.
            e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoValidate is Disable, so validation runs only through ValidateChildren in the closing
        /// handler and not when focus leaves a box.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.Label name_Label;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmplGroupEdit));
            name_TextBox = new System.Windows.Forms.TextBox();
            employeeGroupsBindingSource = new System.Windows.Forms.BindingSource(components);
            emplGroupsDataSet = new EmplGroupsDataSet();
            custom1TextBox = new System.Windows.Forms.TextBox();
            custom2TextBox = new System.Windows.Forms.TextBox();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            name_Label = new System.Windows.Forms.Label();
            System.Windows.Forms.Label custom1Label = new System.Windows.Forms.Label();
            System.Windows.Forms.Label custom2Label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)employeeGroupsBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emplGroupsDataSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            this.SuspendLayout();
            // 
            // name_Label
            // 
            resources.ApplyResources(name_Label, "name_Label");
            name_Label.Name = "name_Label";
            // 
            // custom1Label
            // 
            resources.ApplyResources(custom1Label, "custom1Label");
            custom1Label.Name = "custom1Label";
            // 
            // custom2Label
            // 
            resources.ApplyResources(custom2Label, "custom2Label");
            custom2Label.Name = "custom2Label";
            // 
            // name_TextBox
            // 
            resources.ApplyResources(name_TextBox, "name_TextBox");
            name_TextBox.BackColor = System.Drawing.SystemColors.Info;
            name_TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", employeeGroupsBindingSource, "Name", true));
            name_TextBox.Name = "name_TextBox";
            name_TextBox.Validated += new System.EventHandler(name_TextBox_Validated);
            name_TextBox.Validating += new System.ComponentModel.CancelEventHandler(name_TextBox_Validating);
            name_TextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            // 
            // employeeGroupsBindingSource
            // 
            employeeGroupsBindingSource.DataMember = "EmployeeGroups";
            employeeGroupsBindingSource.DataSource = emplGroupsDataSet;
            // 
            // emplGroupsDataSet
            // 
            emplGroupsDataSet.DataSetName = "EmplGroupsDataSet";
            emplGroupsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            emplGroupsDataSet.ConcurrencyViolation += new ConcurrencyViolationEventHandler(emplGroupsDataSet_ConcurrencyViolation);
            // 
            // custom1TextBox
            // 
            resources.ApplyResources(custom1TextBox, "custom1TextBox");
            custom1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", employeeGroupsBindingSource, "Custom1", true));
            custom1TextBox.Name = "custom1TextBox";
            custom1TextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            // 
            // custom2TextBox
            // 
            resources.ApplyResources(custom2TextBox, "custom2TextBox");
            custom2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", employeeGroupsBindingSource, "Custom2", true));
            custom2TextBox.Name = "custom2TextBox";
            custom2TextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // EmplGroupEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(name_Label);
            this.Controls.Add(name_TextBox);
            this.Controls.Add(custom1Label);
            this.Controls.Add(custom1TextBox);
            this.Controls.Add(custom2Label);
            this.Controls.Add(custom2TextBox);
            this.Name = "EmplGroupEdit";
            this.Load += new System.EventHandler(EmployeeGroupEdit_Load);
            ((System.ComponentModel.ISupportInitialize)employeeGroupsBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)emplGroupsDataSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
