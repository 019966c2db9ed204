/*
 * Edits one employee transponder record inside a host dialog. On Load it fills a typed dataset
 * with the record (or a new one when the ID is -1), sets EmployeeTAID and a UserID, and binds four
 * text boxes to that row, and any text change enables the host's save button. When the host closes
 * with OK, the closing handler sets _closing and runs ValidateChildren, so the transponder number
 * is checked for presence, numeric form and uniqueness against the database. Only then is the row
 * written back, and a failed check or write cancels the close. A card reader can fill the number
 * field from a card.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.Forms.RudSelector;
using Dratara.TimeAndAttendance.Forms.RudReader;


namespace Dratara.TimeAndAttendance.Forms
{
    public partial class EmployeeTranspondersDetailsEditControl : UserControl
    {
        int _transponderID;
        int _userID;
        string _employeeTAID;
        string _descriptiveName;
        string _comment1;
        string _comment2;
        int? _calendarID;
        int _addressSelected;
        int _subsystemSelected;

        IRudReader _rud2;

        long _transponderNo;

        /// <summary>
        /// True when the constructor got transponderID -1; the uniqueness checks then reject any
        /// existing match, not only matches on other records.
        /// </summary>
        bool _addingNew;

        private string _rowError = string.Empty;
        private bool _channelError = false;
        private bool _readingCard = false;
        /// <summary>
        /// Set by the closing handler and cleared again on a duplicate text match;
        /// textBox2_Validating does nothing while it is false, so leaving the field during editing
        /// shows no validation errors.
        /// </summary>
        private bool _closing = false;
        /// <summary>
        /// True once a reader exists, either passed to the constructor or created on the first
        /// button click, so the reader selection runs at most once per control.
        /// </summary>
        private bool _readerSelected = false;
        bool _employee;
        DialogHostForm _parentForm;
        System.Data.OleDb.OleDbConnection _dbcon;

        #region Designer surface

        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox custom1TextBox;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Button button1;
        private Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet employeeTranspondersEditDataSet1;
        private System.Windows.Forms.BindingSource employeeTranspondersBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private RACSControllersSDK.RACSChannel racsChannel1;
        private RACSControllersSDK.RACS4Subsystem racS4Subsystem1;
        private System.Windows.Forms.Label label1;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// A transponderID of -1 marks a new record, and a userID of -1 makes Load allocate one;
        /// the connection and reader are only stored here, and the database is first touched in
        /// Load.
        /// </summary>
        public EmployeeTranspondersDetailsEditControl(System.Data.OleDb.OleDbConnection con, int transponderID, int userID, string employeeTAID, IRudReader rud2)
        {
            InitializeComponent();
            _addingNew = transponderID == -1;
            _transponderID = transponderID;
            _userID = userID;
            _employeeTAID = employeeTAID;
            _dbcon = con;
            _rud2 = rud2;
            _readerSelected = (_rud2 != null);

        }

        /// <summary>
        /// Returns the highest stored UserID plus one, or 101 when the table has no rows; for
        /// example, a maximum of 250 gives 251.
        /// </summary>
        private int GetFirstFreeUserID()
        {
            int userID = 101;
            EmployeeTranspondersEditDataSet et = new EmployeeTranspondersEditDataSet();
            et.FillWholeDataSet(_dbcon);

            if (et.EmployeeTransponders.Count > 0)
            {
                int i = EmployeeTranspondersEditDataSet.GetEmployeesTranspondersTableAdapter(_dbcon).GetMaxUserID().Value;
                return i + 1;
            }
            else
            {
                return userID;
            }
        }



        private void EmployeeTranspondersDetailsEditControl_Load(object sender, EventArgs e)
        {
            // Skips all database work in the designer and before application startup, since the
            // connection may not be usable then.
            if (DesignMode || !Program.ApplicationStarted) return;

            Form parent = FindForm();
            if (!FillDataSet())
            {
                // If the dataset cannot be filled, the error has already been shown, and the host
                // form is closed because there is no row to edit.
                if (parent != null) parent.Close();
            }
            else
            {
                // Row 0 is the record this control edits; every later step and the save read and
                // write it.
                EmployeeTranspondersEditDataSet.EmployeeTranspondersRow data = employeeTranspondersEditDataSet1.EmployeeTransponders[0];

                data.EmployeeTAID = _employeeTAID;

                #region Get unique UserID

                // A new UserID is computed only when the caller passed -1, so an existing value is
                // kept on edit.
                if (_userID == -1)
                {
                    _userID = GetFirstFreeUserID();
                }
               
                data.UserID = _userID;

                #endregion
            

                #region Prepare Comment 1 and 2 to binding of data
                // Whitespace-only comments become empty strings, and if reading the value throws,
                // the column is set to empty as well, so the bound text box starts with a plain
                // empty value.
                try
                {
                    if (data.Comment1.Trim() == string.Empty)
                    {
                        data.Comment1 = string.Empty;
                        _comment1 = string.Empty;
                    }
                }
                catch
                {
                    data.Comment1 = string.Empty;
                    _comment1 = string.Empty;
                }

                try
                {
                    if (data.Comment2.Trim() == string.Empty)
                    {
                        data.Comment2 = string.Empty;
                        _comment2 = string.Empty;
                    }
                }
                catch
                {
                    data.Comment2 = string.Empty;
                    _comment2 = string.Empty;
                }
                #endregion

                if (parent != null)
                {
                    parent.FormClosing += new FormClosingEventHandler(EmployeeTranspondersEdit_FormClosing);
                    if (parent is DialogHostForm)
                    {
                        _parentForm = (DialogHostForm)parent;
                        // Save starts disabled. The bound values set above cannot enable it
                        // because _parentForm was still null, so only a later text change through
                        // Control_TextChanged turns it on.
                        _parentForm.Controls["button1"].Enabled = false;
                    }
                }

                if (_employee)
                {
                    label1.Text = "Opis:";
                }
            }
        }

        /// <summary>
        /// Validates and saves only when the dialog closes with OK; setting e.Cancel keeps the
        /// dialog open after a validation or database error, so the user can correct the input.
        /// </summary>
        private void EmployeeTranspondersEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            _closing = true;
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                if (!this.ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase();
            }
        }



        #region Communication with parent

        /// <summary>
        /// Setting this also forwards the text to the host dialog when one was found in Load.
        /// </summary>
        internal string RowError
        {
            get
            {
                return _rowError;
            }
            set
            {
                _rowError = value;
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }

        internal int TransponderID
        {
            get
            {
                return _transponderID;
            }
        }

        internal int UserId
        {
            get
            {
                return _userID;
            }
        }

        /// <summary>
        /// Gives 0 for empty or non-numeric text instead of throwing; for example, "abc" gives 0
        /// and "00123" gives 123.
        /// </summary>
        internal long TransponderNo
        {
            get
            {
                if (textBox2.Text.Trim() == "")
                {
                    return 0;
                }
                else
                {
                    try
                    {
                        return Convert.ToInt64(textBox2.Text);
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
        }
        #endregion



        public bool IsEmployee
        {
            get
            {
                return _employee;
            }
            set
            {
                _employee = value;
            }
        }

        #region Private methods
        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }


        /// <summary>
        /// The wait cursor is restored in the finally block even when the fill fails and false is
        /// returned.
        /// </summary>
        private bool FillDataSet()
        {
            MainForm.SetWaitCursor(true);
            try
            {
                try
                {
                    employeeTranspondersEditDataSet1.FillEditDataSet(_dbcon, _transponderID);
                }
                catch (DataSets.DatabaseErrorException ex)
                {
                    MainForm.ShowError(ex.Message);
                    RowError = ex.RowError;
                    return false;
                }
            }
            finally
            {
                MainForm.SetWaitCursor(false);
            }
            return true;
        }


        /// <summary>
        /// After a successful write, the saved row's values are copied back into the fields, so the
        /// TransponderID and UserId properties return what was stored; unreadable name or comment
        /// values fall back to empty.
        /// </summary>
        private bool UpdateDatabase()
        {
            try
            {
              
                    employeeTranspondersEditDataSet1.UpdateDatabase(_dbcon,true);               

                _transponderID = employeeTranspondersEditDataSet1.EmployeeTransponders[0].TransponderID;
                _employeeTAID = employeeTranspondersEditDataSet1.EmployeeTransponders[0].EmployeeTAID;
                try
                {
                    _descriptiveName = employeeTranspondersEditDataSet1.EmployeeTransponders[0].DescriptiveName;
                }
                catch
                {
                    _descriptiveName = string.Empty;
                }
                _userID = employeeTranspondersEditDataSet1.EmployeeTransponders[0].UserID;

                try
                {
                    _comment1 = employeeTranspondersEditDataSet1.EmployeeTransponders[0].Comment1;
                }
                catch
                {
                    _comment1 = string.Empty;
                }
                try
                {
                    _comment2 = employeeTranspondersEditDataSet1.EmployeeTransponders[0].Comment2;
                }
                catch
                {
                    _comment2 = string.Empty;
                }

            }
            catch (DataSets.DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs only during the OK close: an empty field gives Misc.m004, and text that does not
        /// parse as Int64 gives Misc.m755. Both cancel validation and skip the uniqueness check.
        /// </summary>
        private void textBox2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_closing)
            {
                if (string.IsNullOrEmpty(textBox2.Text))
                {
                    errorProvider1.SetError(textBox2, Misc.m004);
                    e.Cancel = true;
                }
                else
                {
                    bool nval = true;
                    try
                    {
                        long val = Int64.Parse(textBox2.Text);
                    }
                    catch
                    {
                        nval = false;
                    }

                    if (!nval)
                    {
                        errorProvider1.SetError(textBox2, Misc.m755);
                        e.Cancel = true;
                        return;
                    }
                }

                // Reached only for a number that parses, so the database lookups below get numeric
                // text.
                ValidateUniqueTransponderNo(e);
            }
        }

        /// <summary>
        /// Creates the connection if there is none and reopens a closed one with a fresh connection
        /// string; an already open connection is left as it is.
        /// </summary>
        public void TryOpenDBConnection()
        {
            if (_dbcon == null)
            {
                _dbcon = new System.Data.OleDb.OleDbConnection(MainForm.GetDatabaseConnectionString());
            }

            if (_dbcon.State == System.Data.ConnectionState.Closed)
            {
                _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                _dbcon.Open();
            }
        }

        /// <summary>
        /// Runs two checks: an exact text match in the database and a numeric match over all rows.
        /// Either one sets e.Cancel and shows an error on textBox2.
        /// </summary>
        private void ValidateUniqueTransponderNo(System.ComponentModel.CancelEventArgs e)
        {
            EmployeeTranspondersEditDataSet dataSet = new EmployeeTranspondersEditDataSet();
            TryOpenDBConnection();


            dataSet.FillWholeDataSet(_dbcon);

            EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable dt = Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.GetEmployeesTranspondersTableAdapter(_dbcon).GetDataByTransponderNo(textBox2.Text);
            if (dt.Count > 0)
            {
                EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable dts = dt;
                // A text match is a duplicate when adding, or when the matching row is a different
                // record; when editing, finding the record itself is allowed.
                if (_addingNew || employeeTranspondersEditDataSet1.EmployeeTransponders[0].TransponderID != ((EmployeeTranspondersEditDataSet.EmployeeTranspondersRow)dts.Rows[0]).TransponderID)
                {
                    errorProvider1.SetError(textBox2, "Numer karty musi być unikatowy.\nW bazie danych jest już taki transponder.");
                    _closing = false;
                    e.Cancel = true;
                }                
            }


            // Compares numeric values across all rows, so "0123" and "123" count as the same
            // number. This check applies only when adding a new record.
            EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable transDT = Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.GetEmployeesTranspondersTableAdapter(_dbcon).GetData();
            bool nval = true;
            long val = 0;
            try
            {
                val = Int64.Parse(textBox2.Text);
            }
            catch
            {
                nval = false;
            }
            if (nval)
            {
                if (CheckIfTheSameNumericalTransponderExists(val, transDT))
                {
                    if (_addingNew)
                    {
                        errorProvider1.SetError(textBox2, Misc.m784);
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Parses each stored TransponderNo as Int64 and returns true at the first row equal to
        /// num; it returns false for an empty table.
        /// </summary>
        private bool CheckIfTheSameNumericalTransponderExists(long num, EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable dt1)
        {
            foreach (EmployeeTranspondersEditDataSet.EmployeeTranspondersRow row in dt1)
            {
                if (Int64.Parse(row.TransponderNo) == num)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a reader if none exists yet, reads a card, and writes the decimal value into
        /// textBox2. The field is left as it was if the read returns the initial sentinel string or
        /// an empty string.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            string cardValue = "FFFFFFFFFF";


            {
                if (!_readerSelected)
                {
                    var rudSelector = new RudReader.RudSelector();

                    _rud2 =
                        new Dratara.TimeAndAttendance.Forms.RudReader.RudReader()
                        {
                            Rud = rudSelector.TrySelectRud()
                        };
                }
            }
            if (_rud2 != null)
            {
                _readerSelected = true;
                textBox2.Text = string.Empty;
                button1.Enabled = false;
                cardValue = _rud2.DoReadOnRud2();

            }
            // Reached with the initial string unchanged when no reader is present, so no number is
            // written then.
            if (cardValue != "FFFFFFFFFF" && cardValue != string.Empty)
            {
                // The reader result is parsed as hexadecimal; for example, "00000000FF" gives 255,
                // so textBox2 shows "255".
                ulong cardBitValue = System.Convert.ToUInt64(cardValue, 16);
                ulong resultValue = GetLastFiveHexDigit((ulong)cardBitValue);
                textBox2.Text = resultValue.ToString();


            }
            textBox2.Enabled = true;
            button1.Enabled = true;
            // The result of this call is not read, and it only reports errors when _closing is
            // set, so after a read it marks textBox2 only during a close.
            textBox2_Validating(textBox2, new System.ComponentModel.CancelEventArgs());
            Application.DoEvents();

        }
        /// <summary>
        /// Shifts left and then right by 24 bits, which clears the top 24 bits and keeps the low
        /// 40; for example, 0x1234567890ABCDEF becomes 0x7890ABCDEF.
        /// </summary>
        private ulong GetLastFiveHexDigit(ulong cardvalue)
        {
            ulong num = cardvalue << 24;
            ulong num1 = num >> 24;
            return num1;
        }
        /// <summary>
        /// Makes the first controller found active on the first comm channel, stops the search, and
        /// unsubscribes this handler, so later finds are ignored.
        /// </summary>
        private void racS4Subsystem1_OnControllerFound(int controllerAddress, string controllerName)
        {
            if (MainForm.CommChannels[0].RacsSubsystem != null)
            {
                MainForm.CommChannels[0].RacsSubsystem.SetActiveController(controllerAddress);
                MainForm.CommChannels[0].RacsSubsystem.CancelSearch = true;
                MainForm.CommChannels[0].RacsSubsystem.OnControllerFound -= new RACSControllersSDK.ControllerFoundEvent(racS4Subsystem1_OnControllerFound);

            }
        }


        /// <summary>
        /// Clears the error mark once the sender has passed validation.
        /// </summary>
        private void Control_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        #endregion

        #region Designer properties
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// textBox2, custom1TextBox, textBox3 and textBox4 are bound through the binding source to
        /// TransponderNo, Comment1, Comment2 and DescriptiveName of the EmployeeTransponders table,
        /// and each one's TextChanged goes to Control_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label custom1Label;
            System.Windows.Forms.Label label3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeTranspondersDetailsEditControl));
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.employeeTranspondersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.employeeTranspondersEditDataSet1 = new Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet();
            this.custom1TextBox = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cachedWorkHistoryDisagreementReport1 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
            label2 = new System.Windows.Forms.Label();
            custom1Label = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.employeeTranspondersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeTranspondersEditDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // custom1Label
            // 
            resources.ApplyResources(custom1Label, "custom1Label");
            custom1Label.Name = "custom1Label";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Info;
            this.textBox2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.employeeTranspondersBindingSource, "TransponderNo", true));
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.TextChanged += new System.EventHandler(this.Control_TextChanged);
            this.textBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox2_Validating);
            this.textBox2.Validated += new System.EventHandler(this.Control_Validated);
            // 
            // employeeTranspondersBindingSource
            // 
            this.employeeTranspondersBindingSource.DataMember = "EmployeeTransponders";
            this.employeeTranspondersBindingSource.DataSource = this.employeeTranspondersEditDataSet1;
            // 
            // employeeTranspondersEditDataSet1
            // 
            this.employeeTranspondersEditDataSet1.DataSetName = "EmployeeTranspondersEditDataSet";
            this.employeeTranspondersEditDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // custom1TextBox
            // 
            this.custom1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.employeeTranspondersBindingSource, "Comment1", true));
            resources.ApplyResources(this.custom1TextBox, "custom1TextBox");
            this.custom1TextBox.Name = "custom1TextBox";
            this.custom1TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // textBox3
            // 
            this.textBox3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.employeeTranspondersBindingSource, "Comment2", true));
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // textBox4
            // 
            this.textBox4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.employeeTranspondersBindingSource, "DescriptiveName", true));
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.textBox4.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // EmployeeTranspondersDetailsEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(label3);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(custom1Label);
            this.Controls.Add(this.custom1TextBox);
            this.Controls.Add(label2);
            this.Controls.Add(this.textBox2);
            this.Name = "EmployeeTranspondersDetailsEditControl";
            this.Load += new System.EventHandler(this.EmployeeTranspondersDetailsEditControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.employeeTranspondersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeTranspondersEditDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion







    }
}
