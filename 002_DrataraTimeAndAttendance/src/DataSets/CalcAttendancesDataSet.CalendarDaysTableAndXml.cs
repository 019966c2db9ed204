/*
 * Extends the calculation data set with its calendar-days table and with XML export of calculated
 * results. CalendarDaysDataTable wraps the CalendarDays table and keeps its column objects in
 * fields that InitVars rebinds after cloning or deserialization. EmployeeAttendanceReportToXml
 * writes one employeeAttendanceReport element, optionally with a header read through a queries
 * adapter. It then hands the same XmlWriter in turn to AttendancePeriodsToXml, SumResultToXml and
 * SumOverallToXml, which each write their own child element. Durations go through FormatTime as
 * hours:minutes, and ViewType decides which optional elements a period row gets.
 * CreateDtoSumRowFromNormalDay builds the Day-flagged summary row for one calculated work day.
 */
namespace Dratara.TimeAndAttendance.DataSets {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Collections.Generic;
    using System.Linq;
    using Dratara.TimeAndAttendance.Data;
    using Dratara.TimeAndAttendance.DTO;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
    
    
    public partial class CalcAttendancesDataSet : DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [XmlSchemaProvider("GetTypedTableSchema")]
        public partial class CalendarDaysDataTable : global::System.Data.TypedTableBase<CalendarDaysRow> {

            /// <summary>
            /// Column objects looked up by InitVars and exposed through the matching Column
            /// properties.
            /// </summary>
            private DataColumn columnDayDefinitionID;

            private DataColumn columnFlag;

            private DataColumn columnMonth;

            private DataColumn columnDay;

            private DataColumn columnCalendarID;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public CalendarDaysDataTable() {
                this.TableName = "CalendarDays";
                // InitClass runs between BeginInit and EndInit, so the table finishes
                // initialization only after all its columns are set up.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal CalendarDaysDataTable(DataTable table) {
                // Copies another table's settings. Case sensitivity, locale and namespace are
                // taken only where they differ from that table's data set; otherwise they are left
                // to follow the data set this table joins. The table must belong to a data set,
                // since table.DataSet is read.
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected CalendarDaysDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // The base constructor restores the columns from the stream; InitVars then binds
                // the column fields to them.
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn DayDefinitionIDColumn {
                get {
                    return this.columnDayDefinitionID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn FlagColumn {
                get {
                    return this.columnFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn MonthColumn {
                get {
                    return this.columnMonth;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn DayColumn {
                get {
                    return this.columnDay;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DataColumn CalendarIDColumn {
                get {
                    return this.columnCalendarID;
                }
            }

            /// <summary>
            /// Counts every row in Rows, including rows marked deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at index to CalendarDaysRow; index must lie within 0 to Count - 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public CalendarDaysRow this[int index] {
                get {
                    return ((CalendarDaysRow)(this.Rows[index]));
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event CalendarDaysRowChangeEventHandler CalendarDaysRowChanging;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event CalendarDaysRowChangeEventHandler CalendarDaysRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event CalendarDaysRowChangeEventHandler CalendarDaysRowDeleting;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event CalendarDaysRowChangeEventHandler CalendarDaysRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddCalendarDaysRow(CalendarDaysRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Adds a row built from values in column order DayDefinitionID, Flag, Month, Day,
            /// CalendarID. The id comes from the first column of the given day-definition row; with
            /// no parent, the null slot makes ItemArray use the column's default value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public CalendarDaysRow AddCalendarDaysRow(DayDefinitionsRow parentDayDefinitionsRowByDayDefinitions_CalendarDays, bool Flag, byte Month, byte Day, int CalendarID) {
                CalendarDaysRow rowCalendarDaysRow = ((CalendarDaysRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        Flag,
                        Month,
                        Day,
                        CalendarID};
                if ((parentDayDefinitionsRowByDayDefinitions_CalendarDays != null)) {
                    columnValuesArray[0] = parentDayDefinitionsRowByDayDefinitions_CalendarDays[0];
                }
                rowCalendarDaysRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCalendarDaysRow);
                return rowCalendarDaysRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public CalendarDaysRow FindByMonthDayDayDefinitionIDCalendarID(byte Month, byte Day, int DayDefinitionID, int CalendarID) {
                // Values must follow the primary key's column order Month, Day, DayDefinitionID,
                // CalendarID; null is returned when no row matches.
                return ((CalendarDaysRow)(this.Rows.Find(new object[] {
                            Month,
                            Day,
                            DayDefinitionID,
                            CalendarID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override DataTable Clone() {
                // base.Clone builds the copy through CreateInstance and copies the schema.
                // InitVars then points the column fields at the copy's own columns instead of
                // leaving them unset.
                CalendarDaysDataTable cln = ((CalendarDaysDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override DataTable CreateInstance() {
                // Lets Clone and the base class create an empty instance of this typed table.
                return new CalendarDaysDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                // Columns are matched by name; a name that is not present leaves its field null.
                this.columnDayDefinitionID = base.Columns["DayDefinitionID"];
                this.columnFlag = base.Columns["Flag"];
                this.columnMonth = base.Columns["Month"];
                this.columnDay = base.Columns["Day"];
                this.columnCalendarID = base.Columns["CalendarID"];
            }
        }
        
        /// <summary>
        /// Two four-hour spans shared by every instance of the data set, since they are static.
        /// </summary>
        internal static TimeSpan BUFFER_DAY_DEF_TIME_START = new TimeSpan(4, 0, 0);
        internal static TimeSpan BUFFER_DAY_DEF_TIME_END = new TimeSpan(4, 0, 0);

        /// <summary>
        /// Table adapters held in static fields, so any adapter stored here would be shared by
        /// every data-set instance; all start as null.
        /// </summary>
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.EventsTableAdapter _eventsTableAdapter = null;
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.CalendarDaysTableAdapter _calendarDaysTableAdapter = null;
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.EmployeeCalendarDaysTableAdapter _employeeCalendarDaysTableAdapter = null;
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.DayDefinitionsTableAdapter _dayDefinitionsTableAdapter = null;
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.EmployeeAbsencesTableAdapter _employeeAbsencesTableAdapter = null;
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.AttendanceTypesTableAdapter _attendanceTypesTableAdapter = null;
        private static Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.DayDefinitionPeriodsTableAdapter _dayDefPeriodsTableAdapter = null;

        /// <summary>
        /// Public static adapter field starting as null; EmployeeAttendanceReportToXml creates its
        /// own local QueriesTableAdapter instead of using it.
        /// </summary>
        public static CalcAttendancesDataSetTableAdapters.QueriesTableAdapter _queriesTableAdapter = null;

        /// <summary>
        /// Writes attendancePeriods with one workDay element per Day-flagged row. A day row opens a
        /// new workDay, closing the previous one, and writes its own item inside it; later rows add
        /// items to that workDay. Rows before the first day row go directly under
        /// attendancePeriods. Example: flags Day, 0, 0, Day, 0 give two workDay elements holding
        /// three and two items.
        /// </summary>
        public void AttendancePeriodsToXml(XmlWriter writer)
        {
            // firstTime stays true until a day row is seen, so it tells whether a workDay element
            // is open and needs closing.
            Boolean firstTime = true;
            Int32 idx = 0;
            try
            {
                writer.WriteStartElement("attendancePeriods");
                firstTime = true;
                foreach (AttendancePeriodsRow row in AttendancePeriods)
                {
                    idx++;
                    try
                    {
                        // A row counts as a day row when the Day bit is set in Flags, whatever
                        // other bits it carries.
                        Boolean isday = (row.Flags & (int)AttendanceRowFlags.Day) == (int)AttendanceRowFlags.Day;// Work Day Sum
                        if (isday)
                        {
                            if (!firstTime)
                                writer.WriteEndElement();
                            else
                                firstTime = false;
                            writer.WriteStartElement("workDay");

                            writer.WriteStartElement("item");
                        }
                        else
                        {
                            writer.WriteStartElement("item");
                        }

                        if (isday)
                        {
                            // The dateTime element stays empty when the row has no in time.
                            writer.WriteStartElement("dateTime");
                            if (!row.IsInDateTimeNull())
                                writer.WriteString(row.InDateTime.ToString("d"));
                            writer.WriteEndElement();

                            writer.WriteStartElement("dayDefinitionCode");
                            // For day rows AttendanceTypeID holds the day definition id, as
                            // CreateDtoSumRowFromNormalDay fills it, so the code comes from
                            // DayDefinitions. That definition row must be loaded there.
                            if (!row.IsAttendanceTypeIDNull()) writer.WriteString(DayDefinitions.FindByDayDefinitionID(row.AttendanceTypeID).Code);
                        }
                        else
                        {
                            writer.WriteStartElement("dateTime");
                            if (!row.IsInDateTimeNull())
                                writer.WriteString(row.InDateTime.ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("attendanceTypeCode");
                            // Id 0 writes an empty code element instead of looking up an
                            // attendance type.
                            if (!row.IsAttendanceTypeIDNull())
                                if (row.AttendanceTypeID != 0) writer.WriteString(AttendanceTypes.FindByAttendanceTypeID(row.AttendanceTypeID).Code);
                        }
                        // Closes dayDefinitionCode or attendanceTypeCode, whichever branch opened
                        // it.
                        writer.WriteEndElement();
                        #region Detailed Events
                        // Event code and control point are written only in the DaysDetails view.
                        // They stay empty when the row has no in-event or the event is not in
                        // Events.
                        if (ViewType == CalcViewType.DaysDetails)
                        {
                            EventsRow eventRow = null;
                            if (!row.IsInEventIDNull()) eventRow = Events.FindByEventID(row.InEventID);
                            writer.WriteStartElement("eventTypeCode");
                            if (!(eventRow == null)) writer.WriteString(eventRow.EventCode.ToString());
                            writer.WriteEndElement();
                            writer.WriteStartElement("controlPointTAID");
                            if (!(eventRow == null)) writer.WriteString(eventRow.ControlPointTAID);
                            writer.WriteEndElement();
                        }
                        #endregion

                        // Comments appear in both day views; Sunday/holiday and night sums appear
                        // only in DaysAttendanceSum and PeriodAgreeOfFact below.
                        if (ViewType == CalcViewType.DaysSimple || ViewType == CalcViewType.DaysDetails)
                        {
                            writer.WriteStartElement("comment");
                            if (!row.IsCommentNull())
                                writer.WriteString(row.Comment);
                            writer.WriteEndElement();
                        }
                        writer.WriteStartElement("totalTime");
                        if (!row.IsTimePeriodNull()) writer.WriteString(FormatTime(row.TimePeriod));
                        writer.WriteEndElement();
                        // timeAccountedFor carries the calculated period next to the raw total.
                        writer.WriteStartElement("timeAccountedFor");
                        if (!row.IsCalcTimePeriodNull()) writer.WriteString(FormatTime(row.CalcTimePeriod));
                        writer.WriteEndElement();
                        if (ViewType == CalcViewType.DaysAttendanceSum || ViewType == CalcViewType.PeriodAgreeOfFact)
                        {
                            writer.WriteStartElement("sunAndHolidays");
                            if (!row.IsSunAndHolidayPeriod_ToWorkTimeNull()) writer.WriteString(FormatTime(row.SunAndHolidayPeriod_ToWorkTime));
                            writer.WriteEndElement();
                            writer.WriteStartElement("nightHours");
                            if (!row.IsNightTimePeriod_ToWorkTimeNull()) writer.WriteString(FormatTime(row.NightTimePeriod_ToWorkTime));
                            writer.WriteEndElement();
                        }

                        writer.WriteStartElement("edited");
                        if (!row.IsInEditedNull())
                            writer.WriteString(row.InEdited.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("flags");
                        // Flags of 0 leave the flags element empty; otherwise the set flags are
                        // listed by name through EnumFlagsToString.
                        if (row.Flags != 0)
                            writer.WriteString(EnumFlagsToString(((AttendanceRowFlags)row.Flags)));
                        writer.WriteEndElement();

                        // Closes the row's item element; a day row's workDay stays open for the
                        // rows that follow.
                        writer.WriteEndElement();
                    }
                    catch (Exception)
                    {
                        // Rethrows unchanged, keeping the original stack trace.
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Closes the last open workDay, if any day row was seen, before closing
            // attendancePeriods.
            if (!firstTime)
                writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes attendanceSums with one item per SumResult row: attendance code, total and
        /// counted time, Sunday/holiday and night sums. Null values leave their element empty.
        /// </summary>
        public void SumResultToXml(XmlWriter writer)
        {
            writer.WriteStartElement("attendanceSums");
            foreach (SumResultRow row in SumResult)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("attendanceTypeCode");
                if (!row.IsAttendanceCodeNull())
                    writer.WriteString(row.AttendanceCode);
                writer.WriteEndElement();
                writer.WriteStartElement("totalTime");
                if (!row.IsSumNull())
                    writer.WriteString(FormatTime(row.Sum));
                writer.WriteEndElement();
                writer.WriteStartElement("timeAccountedFor");
                if (!row.IsCalcSumNull())
                    writer.WriteString(FormatTime(row.CalcSum));
                writer.WriteEndElement();
                writer.WriteStartElement("sunAndHolidays");
                if (!row.IsSumSunAndHolidaysNull())
                    writer.WriteString(FormatTime(row.SumSunAndHolidays));
                writer.WriteEndElement();
                writer.WriteStartElement("nightHours");
                if (!row.IsSumNightsNull())
                    writer.WriteString(FormatTime(row.SumNights));
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Calendar work time of the work history
        /// </summary>
        public TimeSpan GetCalendarWorkTime
        {
            get
            {
                // Each read asks the calculation engine for its work history and that history's
                // calendar time; nothing is cached.
                var calendarTime = CalculationEngine.WorkHistory().GetCalendarTime();
                return calendarTime;
            }
        }

        /// <summary>
        /// Global sums
        /// </summary>
        public void SumOverallToXml(XmlWriter writer)
        {
            writer.WriteStartElement("overall");
            writer.WriteStartElement("remainingHours");
            // remainingHours carries the calendar work time and hrsIncluded the calculated work
            // time.
            writer.WriteString(FormatTime(GlobalSums.SumCalendarWorkTime));
            writer.WriteEndElement();
            writer.WriteStartElement("hrsIncluded");
            writer.WriteString(FormatTime(GlobalSums.SumCalcWorkTime));
            writer.WriteEndElement();

            writer.WriteStartElement("balance");
            // Balance is calculated time minus calendar time. FormatTime cannot take negative
            // spans, so a deficit is negated and prefixed: 150 h counted against 160 h in the
            // calendar gives -10 h, written as -10:00.
            var balance = GlobalSums.SumCalcWorkTime - GlobalSums.SumCalendarWorkTime;
            string balanceStr;
            if (balance < TimeSpan.Zero)
                balanceStr = "-" + FormatTime(-balance);
            else
                balanceStr = FormatTime(balance);
            writer.WriteString(balanceStr);
            writer.WriteEndElement();

            writer.WriteStartElement("delaysAndAdvanceLeave");
            // Delays and early exits are reported as one summed value.
            writer.WriteString(FormatTime(GlobalSums.SumDelay + GlobalSums.SumEarlierExits));
            writer.WriteEndElement();
            writer.WriteStartElement("nightHours");
            writer.WriteString(FormatTime(GlobalSums.SumNightTime_ToWorkTime));
            writer.WriteEndElement();
            writer.WriteStartElement("overtime");
            writer.WriteString(FormatTime(GlobalSums.SumOvertime));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }


        /// <summary>
        /// Plain access to _listhistories; the setter stores the list reference itself, not a copy.
        /// </summary>
        public List<TaWorkHistory> WorkHistoryList
        {
            get
            {
                return _listhistories;
            }
            set
            {
                _listhistories = value;
            }
        }

        // Methods
        public void EmployeeAttendanceReportToXml(XmlWriter writer, bool header, bool attendancePeriods, bool sumResult,
            bool overall)
        {
            // Writes one employeeAttendanceReport element. Each flag switches one part on, in the
            // fixed order header attributes, periods, sums and overall, and the writer is flushed
            // at the end.
            writer.WriteStartElement("employeeAttendanceReport");
            if (header)
            {
                // A fresh queries adapter is pointed at this data set's connection string before
                // any query, so the header comes from the same database as the calculated data.
                CalcAttendancesDataSetTableAdapters.QueriesTableAdapter taq = new CalcAttendancesDataSetTableAdapters.QueriesTableAdapter();
                foreach (IDbCommand dbCommand in taq.CommandCollection)
                {
                    ((OleDbCommand)dbCommand).Connection.ConnectionString = Connection.ConnectionString;
                }
                string calName = taq.GetCalendarName(_calendarId);
                string taid = taq.GetEmployeeTAID(_employeeID);
                string groupname = taq.GetGroupName(_employeeID);
                String fullName = taq.GetEmployeeFirstLastName(_employeeID);
                // The name query returns first and last name joined by '|'; a result without '|'
                // makes ime[1] throw.
                string[] ime = fullName.Split('|');
                String fistName = ime[0];
                String lastName = ime[1];
                // Disposed right after the four queries; only the fetched strings are used below.
                taq.Dispose();
                // Attributes must be written while employeeAttendanceReport has no child content
                // yet, which is why the header comes before any of the child writers.
                writer.WriteAttributeString("viewType", Enum.GetName(typeof(CalcViewType), ViewType));
                writer.WriteAttributeString("employeeTAID", taid);
                writer.WriteAttributeString("employeeFirstName", fistName);
                writer.WriteAttributeString("employeeLastName", lastName);
                writer.WriteAttributeString("employeeGroupName", groupname);
                writer.WriteAttributeString("calendarName", calName);
                writer.WriteAttributeString("calendarYear", _year.ToString());
                // The range dates use the current culture's default format.
                writer.WriteAttributeString("fromDateTime", _fromDateTimeCalc.ToString());
                writer.WriteAttributeString("toDateTime", _toDateTimeCalc.ToString());
            }
            if (attendancePeriods)
                AttendancePeriodsToXml(writer);
            if (sumResult)
                SumResultToXml(writer);
            if (overall)
                SumOverallToXml(writer);
            writer.WriteEndElement();
            writer.Flush();
        }

        /// <summary>
        /// Formats a span as total hours and minutes, keeping hours beyond a day: 1 day 2 h 5 min
        /// gives 26:05, with ':' being the culture's time separator. TimeSpan.MinValue is written
        /// as ???. The minutes come from adding the span to DateTime's minimum, where a negative
        /// span throws; SumOverallToXml negates a negative balance first.
        /// </summary>
        private String FormatTime(TimeSpan ts)
        {
            if (ts == TimeSpan.MinValue)
            {
                return "???";
            }
            DateTime dt = new DateTime();
            dt = dt.Add(ts);
            return String.Format("{0}{1}", ts.Days * 24 + ts.Hours, dt.ToString(":mm"));
        }

        /// <summary>
        /// Joins with commas the names of every value in _values whose bits are all set in value;
        /// the order of _values gives the order of the names.
        /// </summary>
        private String EnumFlagsToString(AttendanceRowFlags value)
        {
            String s = string.Empty;
            foreach (AttendanceRowFlags afs in _values)
            {
                if ((afs & value) == afs)
                {
                    if (s != string.Empty)
                        s += ",";
                    s += Enum.GetName(typeof(AttendanceRowFlags), afs);
                }
            }
            return s;
        }


        /// <summary>
        /// Creates the sum row of a single work day.
        /// </summary>
        private List<AttendancePeriodsWrapper> CreateDtoSumRowFromNormalDay(KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleday, Boolean warningsonly, DateTime firstValidTime)
        {
            var workday = singleday.Key;
            // Ends empty when the day has no sums or when warningsonly filters it out; otherwise
            // it holds the one Day-flagged row.
            var ret = new List<AttendancePeriodsWrapper>();

            #region Asserts
            if (workday.DaySums == null)
                return ret;
            #endregion
            // The row's time is DayDefBegin when the work day starts after firstValidTime,
            // otherwise firstValidTime itself, so a day already running at the start of the range
            // is clamped to it.
            var workDateTimes = new AttendancePeriodsWrapper
            {
                Flags = (int)AttendanceRowFlags.Day,
                InDateTime = workday.StartDateTime > firstValidTime
                                          ? workday.WorkDayDef.DayDefBegin
                                          : firstValidTime,
                AttendanceName = (workday.WorkDayDef.WorkingTimeType != TaWorkingTimeType.None ?
                        workday.WorkDayDef.Name
                        : string.Format("{0} ({1} - {2})", workday.WorkDayDef.Name, workday.WorkDayDef.StartWork.ToString("t"), workday.WorkDayDef.EndWork.ToString("t"))),

                AttendanceTypeID = workday.WorkDayDef.DayDefinitionId,
                AttendanceColor = workday.WorkDayDef.ColorCode,
                CalcTimePeriod = workday.DaySums.CalcTimePeriod,
                TimePeriod = workday.DaySums.TimePeriod,
                Tag = workday
            };
            // A day with no attendance items whose time came from DayDefBegin uses the work day's
            // own start instead.
            if (singleday.Value.Count == 0 && workDateTimes.InDateTime == workday.WorkDayDef.DayDefBegin)
            {
                workDateTimes.InDateTime = workday.StartDateTime;
            }
            // Holidays show the bare name, even when the name would otherwise carry start and end
            // times.
            if (workday.WorkDayDef.WorkDayType == TaWorkDayType.Holiday)
                workDateTimes.AttendanceName = workday.WorkDayDef.Name;

            #region Errors
            bool showday = true;
            if (warningsonly)
            {
                // In warnings-only mode a day is kept when it has a standard error other than
                // NoError, any max or min constraint entries, or an early exit or delay; otherwise
                // it is dropped.
                showday =
                    (singleday.Key.ListStandardErrors != null && singleday.Key.ListStandardErrors.Any() &&
                    singleday.Key.ListStandardErrors.FirstOrDefault(e => e.ErrorType != TaErrorType.NoError) != null) || 
                    ((singleday.Key.ListMaxConstraints != null && singleday.Key.ListMaxConstraints.Any()) || (singleday.Key.EarlyExit != null || singleday.Key.Delay != null) ||
                    (singleday.Key.ListMinConstraints != null && singleday.Key.ListMinConstraints.Any()));
            }
            // add day if there are no warnings or if there is an error and committed to be shown.
            if (showday)
            {
                ret.Add(workDateTimes);
                // ret holds at most this one row at this point.
                ret.Sort();
            }
            #endregion
            return ret;
        }
    }
}
