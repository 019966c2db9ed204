/*
 * Shows recorded system events for a date range in a read-only grid and can open a printable
 * report of the same range. A constructor stores the filter and connection, and Init turns the
 * filter into a from/to range that both date pickers display. On load, timer1 fires once,
 * reconnects if the application's connection string has changed, and calls FillDataSet.
 * FillDataSet counts the matching records first, then fills the dataset while the progress bar
 * follows RowChanged events. The refresh button runs the same fill, and the print button passes
 * the range and grid sort to ReportSystemEvents.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using Dratara.Rcl;
using Dratara.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class SystemEvents : UserControl, IDocument
    {
        /// <summary>
        /// Both stay -1 unless Init takes the Year or Month branch, which reads them from the
        /// parameter array.
        /// </summary>
        private int _year = -1;
        private int _month = -1;
        private EventsReportFilter _filter = EventsReportFilter.All;
        /// <summary>
        /// Set once timer2 has found a current row, so that timer2's one-time row nudge happens
        /// only once.
        /// </summary>
        private bool _loaded = false;

        public SystemEvents()
        {
            // Navrhovac formularov vyzaduje tento volany kod
            InitializeComponent();
            // With a null parameter array the filter keeps its default All, so Init takes only the
            // branch that reads no parameters.
            Init(null);
        }

        public SystemEvents(Object[] parameters)
        {
            // Navrhovac formularov vyzaduje tento volany kod
            InitializeComponent();
            // Index 0 is the filter and index 1 the connection. Init reads later indexes, and how
            // many depends on the filter.
            _filter = (EventsReportFilter)parameters[0];
            _dbcon = (OleDbConnection)parameters[1];
            Init(parameters);
        }

        private void Init(Object[] parameters)
        {
            switch (_filter)
            {
                // All starts from the pickers' own limits and then unchecks both pickers, so
                // printing uses open bounds unless the user checks a picker.
                case EventsReportFilter.All:
                    DateTime? mindate = dateTimePickerStrip1.DateTimePickerControl.MinDate;
                    if (mindate != null)
                    {
                        _fromDateTime = mindate.Value;
                        dateTimePickerStrip1.Value = _fromDateTime;
                    }
                    DateTime? maxdate = dateTimePickerStrip2.DateTimePickerControl.MaxDate;
                    if (maxdate != null)
                    {
                        _toDateTime = maxdate.Value;
                        dateTimePickerStrip2.Value = _toDateTime;
                    }
                    dateTimePickerStrip1.Checked = false;
                    dateTimePickerStrip2.Checked = false;
                    break;
                // Covers the whole year, from 1 January 00:00 to 31 December 23:59:59.
                case EventsReportFilter.Year:
                    _year = (Int32)parameters[2];
                    _fromDateTime = new DateTime(_year, 1, 1);
                    _toDateTime = new DateTime(_year, 12, 31, 23, 59, 59);
                    break;
                case EventsReportFilter.Month:
                    _year = (Int32)parameters[2];
                    _month = (Int32)parameters[3];
                    // For example, year 2024 and month 2 give DaysInMonth 29, so the range runs
                    // from 1 Feb 00:00 to 29 Feb 23:59:59.
                    _fromDateTime = new DateTime(_year, _month, 1);
                    _toDateTime = new DateTime(_year, _month, DateTime.DaysInMonth(_year, _month), 23, 59, 59);
                    break;
                default:
                    // Any other filter takes an explicit range plus an object ID at index 4. That
                    // ID is passed to the count, the fill and the report.
                    _fromDateTime = (DateTime)parameters[2];
                    _toDateTime = (DateTime)parameters[3];
                    _objectIDFilter = (Int32)parameters[4];
                    break;
            }
            // For a fixed filter the pickers only display the range and are disabled, so the user
            // cannot change it.
            if (_filter != EventsReportFilter.All)
            {
                dateTimePickerStrip1.Value = _fromDateTime;
                dateTimePickerStrip1.Checked = true;
                dateTimePickerStrip1.Enabled = false;
                dateTimePickerStrip2.Value = _toDateTime;
                dateTimePickerStrip2.Checked = true;
                dateTimePickerStrip2.Enabled = false;
            }
            _font = new Font(absenceTypesDataGridView.Font, FontStyle.Strikeout);
        }

        public void RefreshCurrentRow()
        {
        }

        void PassTypes_Load(object sender, EventArgs e)
        {
            // Stops the data load from running in the designer or before the application has
            // finished starting.
            if (DesignMode || Program.ApplicationStarted == false) return;
            timer1.Enabled = true;
        }

        DataSets.SystemEventsDataSet.SystemEventsRow GetCurrentRow()
        {
            if (systemEventsBindingSource.Current != null)
                return (SystemEventsDataSet.SystemEventsRow)((DataRowView)systemEventsBindingSource.Current).Row;
            else
                return null;
        }

        /// <summary>
        /// The count comes first so that it can set the progress bar maximum. Above 100000 records
        /// the user must confirm, or the method returns before filling.
        /// </summary>
        void FillDataSet(OleDbConnection dbcon)
        {
            DateTime fromDT = _fromDateTime;
            DateTime toDT = _toDateTime;
            Int32? total = SystemEventsDataSet.GetSystemEventsTableAdapter(dbcon).GetRecordCount(fromDT, toDT, _objectIDFilter);

            MainForm.StatusProgressBar.Value = 0;
            MainForm.StatusProgressBar.Maximum = total.Value;
            if (total > 100000) if (MessageBox.Show(LocalizedString.Format(Misc.m045, 45, total.ToString()), Misc.m046, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            MainForm.StatusProgressBar.Visible = true;
            MainForm.StatusLabel.Text = LocalizedString.Format(Misc.m136, 136, total.ToString());
            MainForm.RefreshStatus();

            // The handler is attached only for this fill, so that later row changes do not move
            // the progress bar. Removing it with a new delegate works because delegates with the
            // same target and method compare equal.
            systemEventsDataSet.SystemEvents.RowChanged += new DataRowChangeEventHandler(PassEvents_RowChanged);
            systemEventsDataSet.FillViewByControlPointDataSet(fromDT, toDT, _objectIDFilter, _dbcon);
            systemEventsDataSet.SystemEvents.RowChanged -= new DataRowChangeEventHandler(PassEvents_RowChanged);

            MainForm.StatusProgressBar.Visible = false;
            MainForm.StatusLabel.Text = Misc.m048;
        }

        private void PassEvents_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            int processed = systemEventsDataSet.SystemEvents.Rows.Count;
            // Refreshes the status bar only every 30 rows; for example, rows 30, 60 and 90 update
            // it, while row 31 does not.
            if (processed % 30 == 0)
            {
                MainForm.StatusProgressBar.Value = processed;
                MainForm.RefreshStatus();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled at once, so this load runs a single time after Load enables the timer.
            timer1.Enabled = false;

            if (_dbcon != null)
            {
                // Reopens the connection only when the main form's connection string differs from
                // the one this control holds.
                if (_dbcon.ConnectionString != MainForm.GetDatabaseConnectionString())
                {
                    if (_dbcon.State == ConnectionState.Open) _dbcon.Close();
                    _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
                    _dbcon.Open();
                }
            }

            FillDataSet(_dbcon);
        }

        private void toolStripButton14_Click(object sender, EventArgs e)
        {
            object [] parameters = null;
            DateTime fromDT = DateTime.MinValue;
            DateTime toDT = DateTime.MaxValue; ;
            DataGridViewColumn sortedColumn = absenceTypesDataGridView.SortedColumn;
            sortedColumn = absenceTypesDataGridView.Columns[0];
            SortOrder sortOrder = absenceTypesDataGridView.SortOrder;
            
            if (_filter == EventsReportFilter.All)
            {
                // An unchecked picker leaves its bound at DateTime.MinValue or MaxValue. A checked
                // end date is extended to 23:59:59 of that day.
                if (dateTimePickerStrip1.Checked) fromDT = dateTimePickerStrip1.Value.Date;
                if (dateTimePickerStrip2.Checked) toDT = dateTimePickerStrip2.Value.Date + new TimeSpan(23, 59, 59);
                // The All layout has six elements with no object ID. The other layout puts the
                // object ID at index 4, so the report must match each layout.
                parameters = new object[] { _filter, this._dbcon, fromDT, toDT, sortedColumn, sortOrder };
            }
            else
            {
                fromDT = _fromDateTime;
                toDT = _toDateTime;
                parameters = new object[] { _filter, this._dbcon, fromDT, toDT, _objectIDFilter, sortedColumn, sortOrder };
            }
            // The cast assumes the control is hosted in a TabbedDocsItem, whose title becomes part
            // of the report title.
            string title = LocalizedString.Format(Misc.m243, 243, ((TabbedDocsItem)Parent).Title);
            MainForm.DocumentsContainer.ShowDocument(typeof(ReportSystemEvents), title, parameters);
        }

        private void absenceTypesDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            if (!_loaded)
            {
                // Waits until the grid has a current row, then moves forward and back once to
                // raise position-change notifications. Starting from the first row, the position
                // ends where it began.
                if(systemEventsBindingSource.Current != null)
                {
                    systemEventsBindingSource.MoveNext();
                    systemEventsBindingSource.MovePrevious();
                    _loaded = true;
                    timer2.Enabled = false;
                }
            }
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            FillDataSet(_dbcon);
        }

        private string _headerControl2Text = String.Empty;
        private Boolean _notHandleCurrentChanged = false;
        /// <summary>
        /// These hold the range that Init sets and FillDataSet and the print button use. The object
        /// ID stays -1 unless the default filter branch sets it.
        /// </summary>
        private DateTime _fromDateTime = DateTime.Now;
        private DateTime _toDateTime = DateTime.Now;
        private Int32 _objectIDFilter = -1;
        private Font _font = null;
        private OleDbConnection _dbcon = null;
    }

}
