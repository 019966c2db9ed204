/*
 * Lets a user pick two different attendance types for one vacation-leave record: the vacation type
 * and the leave-on-request type. On load, the record and the attendance types are filled into a
 * typed dataset, and the current row is copied into two fields. UpdateComboBoxes then rebuilds
 * both drop-down lists so that each list leaves out the type chosen in the other. Each user
 * selection writes to the field and the row, then rebuilds both lists. The caller reads the result
 * through the three read-only properties.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Dratara.TimeAndAttendance.DataSets;

    public class VacationLeaveEdit : UserControl
    {
        private IContainer components = null;
        private BindingSource vacationLeaveBindingSource;
        private VacationLeaveEditDataSet vacationLeaveDataSet1;
        private Label vacationLeaveLabel;
        private Label leaveOnRequestLabel;
        private ComboBox comboBox3;
        private ComboBox comboBox1;
        /// <summary>
        /// True only when the second constructor gets -1. This is what allows a fill with no rows
        /// to yield a new detached row.
        /// </summary>
        private bool _addingNew;
        private int _holidayLeaveID;
        private int _holLeaveAttTypeID;
        private int _holOnReq;
        /// <summary>
        /// While true, the SelectedValueChanged handlers do nothing, so selections set by code are
        /// not taken as user choices.
        /// </summary>
        private bool _noSelectedValueChanged;
        private string _rowError = string.Empty;
        private VacationLeaveEditDataSet.VacationLeaveRow _row;
        private System.Data.OleDb.OleDbConnection _dbcon;
        private DialogHostForm _parentForm;

        /// <summary>
        /// Edits the record with ID 1 through the given connection, never in adding-new mode.
        /// </summary>
        public VacationLeaveEdit(System.Data.OleDb.OleDbConnection dbcon)
        {
            //строка в БД с ID=1 обязательно должна быть по умолчанию.
            _holidayLeaveID = 1; 
            InitializeComponent();
            _dbcon = dbcon;
        }

        /// <summary>
        /// Leaves the connection null. An ID of -1 means a new record.
        /// </summary>
        public VacationLeaveEdit(int holidayLeaveID)
        {
            InitializeComponent();
            _holidayLeaveID = holidayLeaveID;
            _addingNew = (holidayLeaveID == -1);
        }

        /// <summary>
        /// Fill the dataset using the parameter containing Edit Key Field
        /// </summary>
        private bool FillDataSet()
        {
            try
            {
                if (_addingNew)
                {
                    //We need to do this in order not to raise a Constraint exception
                    vacationLeaveDataSet1.EnforceConstraints = false;
                }
                vacationLeaveDataSet1.FillEditDataSet(_holidayLeaveID, _dbcon);
                // A new record has no loaded row, so a detached one with no types chosen is used;
                // otherwise the fill must return at least one VacationLeave row.
                if (_addingNew && vacationLeaveDataSet1.VacationLeave.Rows.Count == 0)
                {
                    // The row comes from NewRow and is never added to the table here, so it stays
                    // detached; its values leave the control only through the properties.
                    _row = (VacationLeaveEditDataSet.VacationLeaveRow)vacationLeaveDataSet1.VacationLeave.NewRow();
                    _row.AttendanceTypeId = 0;
                    _row.LeaveOnRequestAttTypeID = 0;
                }
                else
                    _row = vacationLeaveDataSet1.VacationLeave[0];
                // Runs inside the try, so a DatabaseErrorException raised anywhere from the fill
                // to here returns false.
                UpdateComboBoxes();
            }
            catch (DataSets.DatabaseErrorException exp)
            {
                MainForm.ShowError(exp.Message);
                return false;
            }
            return true;
        }

        private void UpdateComboBoxes()
        {
            // The fields, not the row, drive the rebuild below, and the fallbacks can change them
            // without touching the row.
            _holLeaveAttTypeID = _row.AttendanceTypeId;
            _holOnReq = _row.LeaveOnRequestAttTypeID;

            // A vacation type of 0 is settled before either list is built.
            if (_holLeaveAttTypeID == 0)
            {
                // Takes the first type that differs from the on-request type. If both are 0, that
                // is simply the first type with a nonzero ID.
                foreach (VacationLeaveEditDataSet.AttendanceTypesRow attType in
                    vacationLeaveDataSet1.AttendanceTypes)
                {
                    if (attType.AttendanceTypeID != _holOnReq)
                    {
                        _holLeaveAttTypeID = attType.AttendanceTypeID;
                        break;
                    }
                }
            }

            // Clearing the lists and setting SelectedIndex below both raise selection events,
            // which would otherwise re-enter this method through the handlers.
            _noSelectedValueChanged = true;
            comboBox1.Items.Clear();
            comboBox3.Items.Clear();
            // Example with types 5, 7 and 9 and both row values 0: the vacation type becomes 5,
            // comboBox1 gets 7 and 9 and the on-request type becomes 7, and comboBox3 gets 5 and
            // 9.
            foreach (VacationLeaveEditDataSet.AttendanceTypesRow attType in
                vacationLeaveDataSet1.AttendanceTypes)
            {
                //для каждого элемента в два списка заносим все возможные типы только ОДИН раз,
                //кроме используемого в другом списке, т.е. у каждого списке не должно быть этого типа.
                if (attType.AttendanceTypeID != _holLeaveAttTypeID)
                {
                    comboBox1.Items.Add(new ComboItemData(attType));
                    // A 0 on-request type takes the first type that differs from the vacation
                    // type.
                    if (_holOnReq == 0)
                        _holOnReq = attType.AttendanceTypeID;
                }
                if (attType.AttendanceTypeID != _holOnReq)
                {
                    comboBox3.Items.Add(new ComboItemData(attType));
                    if (_holLeaveAttTypeID == 0)
                        _holLeaveAttTypeID = attType.AttendanceTypeID;
                }
            }

            //обновим комбобоксы
            foreach (ComboItemData cItem in comboBox3.Items)
            {
                if (cItem._row.AttendanceTypeID == _holLeaveAttTypeID)
                {
                    //делаем это для 'AttendanceType'
                    comboBox3.SelectedIndex = comboBox3.Items.IndexOf(cItem);
                }
            }
            foreach (ComboItemData cItem in comboBox1.Items)
            {
                if (cItem._row.AttendanceTypeID == _holOnReq)
                {
                    //делаем это для 'LeaveOnRequestAttTypeID'
                    comboBox1.SelectedIndex = comboBox1.Items.IndexOf(cItem);
                }
            }
            _noSelectedValueChanged = false;
        }

        private void VacationLeaveEdit_Load(object sender, System.EventArgs e)
        {
            Form parentFrm = FindForm();
            // If the fill fails, the error has already been shown; the hosting form is closed when
            // one is found.
            if (!FillDataSet())
            {
                if (parentFrm != null)
                    parentFrm.Close();
            }
        }

        /// <summary>
        /// Wraps an attendance-type row for the lists, which display it as "[Code]  Custom1".
        /// </summary>
        internal class ComboItemData
        {
            public VacationLeaveEditDataSet.AttendanceTypesRow _row;
            public ComboItemData(VacationLeaveEditDataSet.AttendanceTypesRow row)
            {
                _row = row;
            }

            public override string ToString()
            {
                return string.Format("[{0}]  {1}", _row.Code, _row.Custom1);
            }
        }

        private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        public int HolidayLeaveID
        {
            get { return _holidayLeaveID; }
        }
        public int HolidayLeaveAttendanceTypeID
        {
            get { return _holLeaveAttTypeID; }
        }
        public int LeaveOnRequestAttendanceTypeID
        {
            get { return _holOnReq; }
        }

        /// <summary>
        /// A user choice in the vacation list updates the field and the row, then rebuilds both
        /// lists so the new type drops out of comboBox1.
        /// </summary>
        private void comboBox3_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (!_noSelectedValueChanged)
            {
                ComboItemData cbItem = ((ComboItemData)comboBox3.SelectedItem);
                if (cbItem != null)
                {
                    _holLeaveAttTypeID = cbItem._row.AttendanceTypeID;
                    _row.AttendanceTypeId = _holLeaveAttTypeID;
                    UpdateComboBoxes();
                }
            }
        }

        /// <summary>
        /// Mirrors the vacation handler for the on-request list: the chosen type drops out of
        /// comboBox3 after the rebuild.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (!_noSelectedValueChanged)
            {
                ComboItemData cbItem = ((ComboItemData)comboBox1.SelectedItem);
                if (cbItem != null)
                {
                    _holOnReq = cbItem._row.AttendanceTypeID;
                    _row.LeaveOnRequestAttTypeID = _holOnReq;
                    UpdateComboBoxes();
                }
            }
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
        /// Label texts and layout come from resources. Both lists are DropDownList, so only listed
        /// items can be chosen, and only the vacation list also has an index-changed handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VacationLeaveEdit));
            this.vacationLeaveLabel = new System.Windows.Forms.Label();
            this.leaveOnRequestLabel = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.vacationLeaveBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.vacationLeaveDataSet1 = new Dratara.TimeAndAttendance.DataSets.VacationLeaveEditDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.vacationLeaveBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vacationLeaveDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // vacationLeaveLabel
            // 
            resources.ApplyResources(this.vacationLeaveLabel, "vacationLeaveLabel");
            this.vacationLeaveLabel.Name = "vacationLeaveLabel";
            this.vacationLeaveLabel.UseMnemonic = false;
            // 
            // leaveOnRequestLabel
            // 
            resources.ApplyResources(this.leaveOnRequestLabel, "leaveOnRequestLabel");
            this.leaveOnRequestLabel.Name = "leaveOnRequestLabel";
            this.leaveOnRequestLabel.UseMnemonic = false;
            // 
            // comboBox3
            // 
            this.comboBox3.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            this.comboBox3.SelectedValueChanged += new System.EventHandler(this.comboBox3_SelectedValueChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // vacationLeaveBindingSource
            // 
            this.vacationLeaveBindingSource.DataMember = "VacationLeave";
            this.vacationLeaveBindingSource.DataSource = this.vacationLeaveDataSet1;
            // 
            // vacationLeaveDataSet1
            // 
            this.vacationLeaveDataSet1.DataSetName = "VacationLeave";
            this.vacationLeaveDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // VacationLeaveEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.leaveOnRequestLabel);
            this.Controls.Add(this.vacationLeaveLabel);
            this.Name = "VacationLeaveEdit";
            this.Load += new System.EventHandler(this.VacationLeaveEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vacationLeaveBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vacationLeaveDataSet1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
