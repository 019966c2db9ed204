namespace Dratara.TimeAndAttendance.Forms
{
    partial class EmplHolidaysEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label numDaysLabel;
            System.Windows.Forms.Label colorLabel;
            System.Windows.Forms.Label nameLabel;
            numDaysLabel = new System.Windows.Forms.Label();
            colorLabel = new System.Windows.Forms.Label();
            nameLabel = new System.Windows.Forms.Label();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmplHolidaysEdit));
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.numDaysTextBox = new System.Windows.Forms.TextBox();
            this.employeeHolidaysBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.employeeHolidaysDataSet = new Dratara.TimeAndAttendance.DataSets.EmplHolidaysEditDataSet();
            this.nameComboBox = new System.Windows.Forms.ComboBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.employeeHolidaysBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeHolidaysDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // numDaysLabel
            // 
            resources.ApplyResources(numDaysLabel, "numDaysLabel");
            numDaysLabel.Name = "numDaysLabel";
            // 
            // colorLabel
            // 
            resources.ApplyResources(colorLabel, "colorLabel");
            colorLabel.Name = "colorLabel";
            // 
            // nameLabel
            // 
            resources.ApplyResources(nameLabel, "nameLabel");
            nameLabel.Name = "nameLabel";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewComboBoxColumn2, "dataGridViewComboBoxColumn2");
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewComboBoxColumn3, "dataGridViewComboBoxColumn3");
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewComboBoxColumn4
            // 
            dataGridViewComboBoxColumn4.DataPropertyName = "AttendanceTypeID";
            this.dataGridViewComboBoxColumn4.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.dataGridViewComboBoxColumn4, "dataGridViewComboBoxColumn4");
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            this.dataGridViewComboBoxColumn4.ReadOnly = true;
            this.dataGridViewComboBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewComboBoxColumn5
            // 
            dataGridViewComboBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewComboBoxColumn5.DataPropertyName = "AttendanceTypeID";
            resources.ApplyResources(this.dataGridViewComboBoxColumn5, "dataGridViewComboBoxColumn5");
            this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
            // 
            // numDaysTextBox
            // 
            this.numDaysTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.employeeHolidaysBindingSource, "NumDays", true));
            resources.ApplyResources(this.numDaysTextBox, "numDaysTextBox");
            this.numDaysTextBox.Name = "numDaysTextBox";
            this.numDaysTextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            // 
            // employeeHolidaysBindingSource
            // 
            this.employeeHolidaysBindingSource.DataMember = "EmployeeHolidays";
            this.employeeHolidaysBindingSource.DataSource = this.employeeHolidaysDataSet;
            // 
            // employeeHolidaysDataSet
            // 
            this.employeeHolidaysDataSet.DataSetName = "EmployeeHolidaysDataSet";
            this.employeeHolidaysDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.employeeHolidaysDataSet.ConcurrencyViolation += new Dratara.TimeAndAttendance.DataSets.ConcurrencyViolationEventHandler(this.employeeHolidaysDataSet_ConcurrencyViolation);
            // 
            // nameComboBox
            // 
            this.nameComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.employeeHolidaysBindingSource, "AttendanceTypeID", true));
            this.nameComboBox.DataSource = this.employeeHolidaysDataSet.AttendanceTypes;
            this.nameComboBox.DisplayMember = "AttendanceTypeName";
            this.nameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nameComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.nameComboBox, "nameComboBox");
            this.nameComboBox.Name = "nameComboBox";
            this.nameComboBox.ValueMember = "AttendanceTypeID";
            this.nameComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.name_TextBox_Validating);
            this.nameComboBox.Validated += new System.EventHandler(this.name_TextBox_Validated);
            this.nameComboBox.TextChanged += new System.EventHandler(Control_TextChanged);
            this.nameComboBox.SelectedValueChanged += new System.EventHandler(this.nameComboBox_SelectedValueChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // EmplHolidaysEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.nameComboBox);
            this.Controls.Add(colorLabel);
            this.Controls.Add(numDaysLabel);
            this.Controls.Add(this.numDaysTextBox);
            this.Name = "EmplHolidaysEdit";
            this.Load += new System.EventHandler(this.EmployeeHolidaysEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.employeeHolidaysBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeHolidaysDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private DataSets.EmplHolidaysEditDataSet employeeHolidaysDataSet;
        private System.Windows.Forms.BindingSource employeeHolidaysBindingSource;
        private System.Windows.Forms.TextBox numDaysTextBox;
        private System.Windows.Forms.ComboBox nameComboBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox textBox1;
    }
}
