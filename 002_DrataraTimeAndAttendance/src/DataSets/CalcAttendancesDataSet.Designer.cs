#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.DataSets {
    using BusinessObjects = Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CalcAttendancesDataSet : global::System.Data.DataSet
    {

        #region Constructor

        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "CalcAttendancesDataSet";
            this.Prefix = "";

            this.Namespace = "http://tempuri.org/PassEventsEntrExitsDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableCalendarDays = new CalendarDaysDataTable();
            base.Tables.Add(this.tableCalendarDays);
            this.tableDayDefinitions = new DayDefinitionsDataTable();
            base.Tables.Add(this.tableDayDefinitions);
            this.tableEvents = new EventsDataTable();
            base.Tables.Add(this.tableEvents);
            this.tableEmployeeAbsences = new EmployeeAbsencesDataTable();
            base.Tables.Add(this.tableEmployeeAbsences);
            this.tableAttendanceTypes = new AttendanceTypesDataTable();
            base.Tables.Add(this.tableAttendanceTypes);
            this.tableDayDefinitionPeriods = new DayDefinitionPeriodsDataTable();
            base.Tables.Add(this.tableDayDefinitionPeriods);
            this.tableEmployeeCalendarDays = new EmployeeCalendarDaysDataTable();
            base.Tables.Add(this.tableEmployeeCalendarDays);
            this.tableAttendancePeriods = new AttendancePeriodsDataTable();
            base.Tables.Add(this.tableAttendancePeriods);
            this.tableSumResult = new SumResultDataTable();
            base.Tables.Add(this.tableSumResult);
            this.relationDayDefinitions_CalendarDays = new global::System.Data.DataRelation("DayDefinitions_CalendarDays", new global::System.Data.DataColumn[] {
                        this.tableDayDefinitions.DayDefinitionIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalendarDays.DayDefinitionIDColumn}, false);
            this.Relations.Add(this.relationDayDefinitions_CalendarDays);
            this.relationDayDefinitions_EntrExits = new global::System.Data.DataRelation("DayDefinitions_EntrExits", new global::System.Data.DataColumn[] {
                        this.tableDayDefinitions.DayDefinitionIDColumn }, new global::System.Data.DataColumn[] {
                        this.tableAttendancePeriods.DayDefinitionIDColumn }, false);
            this.Relations.Add(this.relationDayDefinitions_EntrExits);
            this.relationDayDefinitions_Events = new global::System.Data.DataRelation("DayDefinitions_Events", new global::System.Data.DataColumn[] {
                        this.tableDayDefinitions.DayDefinitionIDColumn }, new global::System.Data.DataColumn[] {
                        this.tableEvents.DayDefinitionIDColumn }, false);
            this.Relations.Add(this.relationDayDefinitions_Events);
            this.relationAttendanceTypes_Events = new global::System.Data.DataRelation("AttendanceTypes_Events", new global::System.Data.DataColumn[] {
                        this.tableAttendanceTypes.AttendanceTypeIDColumn }, new global::System.Data.DataColumn[] {
                        this.tableEvents.AttendanceTypeIDColumn }, false);
            this.Relations.Add(this.relationAttendanceTypes_Events);
            this.relationAttendanceTypesDayDefinitionPeriods = new global::System.Data.DataRelation("AttendanceTypesDayDefinitionPeriods", new global::System.Data.DataColumn[] {
                        this.tableAttendanceTypes.AttendanceTypeIDColumn }, new global::System.Data.DataColumn[] {
                        this.tableDayDefinitionPeriods.AttendanceTypeIDColumn }, false);
            this.Relations.Add(this.relationAttendanceTypesDayDefinitionPeriods);
            this.relationDayDefinitionsDayDefinitionPeriods = new global::System.Data.DataRelation("DayDefinitionsDayDefinitionPeriods", new global::System.Data.DataColumn[] {
                        this.tableDayDefinitions.DayDefinitionIDColumn }, new global::System.Data.DataColumn[] {
                        this.tableDayDefinitionPeriods.DayDefinitionIDColumn }, false);
            this.Relations.Add(this.relationDayDefinitionsDayDefinitionPeriods);
            this.relationAttendanceTypesDayDefinitionPeriods1 = new global::System.Data.DataRelation("AttendanceTypesDayDefinitionPeriods1", new global::System.Data.DataColumn[] {
                        this.tableEmployeeAbsences.AttendanceTypeIDColumn }, new global::System.Data.DataColumn[] {
                        this.tableDayDefinitionPeriods.AttendanceTypeIDColumn }, false);
            this.Relations.Add(this.relationAttendanceTypesDayDefinitionPeriods1);
            this.relationDayDefinitionsEmployeeCalendarDays = new global::System.Data.DataRelation("DayDefinitionsEmployeeCalendarDays", new global::System.Data.DataColumn[] {
                        this.tableDayDefinitions.DayDefinitionIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableEmployeeCalendarDays.DayDefinitionIDColumn}, false);
            this.Relations.Add(this.relationDayDefinitionsEmployeeCalendarDays);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeCalendarDays() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeDayDefinitions() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeEvents() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeEmployeeAbsences() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeAttendanceTypes() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeDayDefinitionPeriods() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeEmployeeCalendarDays() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeAttendancePeriods() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeSumResult() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            CalcAttendancesDataSet ds = new CalcAttendancesDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
        #endregion

        public AttendanceParametersAccumulator GlobalSums
        {
            get { return _sums; }
        }

        public BusinessObjects.TaSumResultRecord GlobalSumRecord
        {
            get;
            set;
        }

        public void ValidateResultRecord(int employeeId, int calendarId, DateTime fromDateTime, DateTime toDateTime)
        {
            GlobalSumRecord = null;
        }


        public BusinessLogicEngine.ICalculationEngine CalculationEngine
        {
            get;
            set;
        }

        public BusinessObjects.TaWorkPeriod WorkPeriod
        {
            get;
            set;
        }

        #region Properties

        #region ResultList

        public Dictionary<BusinessObjects.TaWorkDay, global::System.Collections.Generic.List<BusinessObjects.TaAttendancePeriodItem>> ResultsList
        {
            get
            {
                return _resultslist;
            }
        }
        #endregion

        #region GlobalAttendanceSums
        public Dictionary<string, BusinessObjects.TaSumResultRecord> GlobalAttendanceSums
        {
            get
            {
                return _attendancesums;
            }
        }
        #endregion

        #region AttendanceSumsByDays
        public Dictionary<DateTime, Dictionary<string, BusinessObjects.TaSumResultRecord>> AttendanceSumsByDays
        {
            get
            {
                return _attendanceSumsByDays;
            }
        }
        #endregion

        #region TestCase
        public bool GenerateTestCase { get; set; }
        #endregion

        #region CalendarYear

        public int CalendarYear => _year;

        #endregion


        public DateTime FromDateTimeCalc
        {
            get { return _fromDateTimeCalc; }
        }

        public DateTime ToDateTimeCalc
        {
            get { return _toDateTimeCalc; }
        }

        #endregion

        #region Adapters

        public static DataSets.CalcAttendancesDataSetTableAdapters.QueriesTableAdapter GetQueriesTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_queriesTableAdapter == null)
                _queriesTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.QueriesTableAdapter();
            foreach (System.Data.OleDb.OleDbCommand cmd in _queriesTableAdapter.CommandCollection)
                cmd.Connection = dbcon;
            return _queriesTableAdapter;
        }

        public static DataSets.CalcAttendancesDataSetTableAdapters.EventsTableAdapter GetEventsTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_eventsTableAdapter == null)
                _eventsTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.EventsTableAdapter();
            _eventsTableAdapter.ClearBeforeFill = true;
            _eventsTableAdapter.Connection = dbcon;
            return _eventsTableAdapter;
        }

        public static DataSets.CalcAttendancesDataSetTableAdapters.CalendarDaysTableAdapter GetCalendarDaysTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_calendarDaysTableAdapter == null)
                _calendarDaysTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.CalendarDaysTableAdapter();
            _calendarDaysTableAdapter.ClearBeforeFill = true;
            _calendarDaysTableAdapter.Connection = dbcon;
            return _calendarDaysTableAdapter;
        }

        public static DataSets.CalcAttendancesDataSetTableAdapters.EmployeeCalendarDaysTableAdapter GetEmployeeCalendarDaysTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_employeeCalendarDaysTableAdapter == null)
                _employeeCalendarDaysTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.EmployeeCalendarDaysTableAdapter();
            _employeeCalendarDaysTableAdapter.ClearBeforeFill = true;
            _employeeCalendarDaysTableAdapter.Connection = dbcon;
            return _employeeCalendarDaysTableAdapter;
        }

        public static DataSets.CalcAttendancesDataSetTableAdapters.DayDefinitionsTableAdapter GetDayDefinitionsTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_dayDefinitionsTableAdapter == null)
                _dayDefinitionsTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.DayDefinitionsTableAdapter();
            _dayDefinitionsTableAdapter.ClearBeforeFill = true;
            _dayDefinitionsTableAdapter.Connection = dbcon;
            return _dayDefinitionsTableAdapter;
        }

        public static DataSets.CalcAttendancesDataSetTableAdapters.EmployeeAbsencesTableAdapter GetEmployeeAbsencesTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_employeeAbsencesTableAdapter == null)
                _employeeAbsencesTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.EmployeeAbsencesTableAdapter();
            _employeeAbsencesTableAdapter.Connection = dbcon;
            _employeeAbsencesTableAdapter.ClearBeforeFill = true;

            return _employeeAbsencesTableAdapter;
        }
        public static DataSets.CalcAttendancesDataSetTableAdapters.AttendanceTypesTableAdapter GetAttendanceTypesTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_attendanceTypesTableAdapter == null)
                _attendanceTypesTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.AttendanceTypesTableAdapter();
            _attendanceTypesTableAdapter.Connection = dbcon;
            _attendanceTypesTableAdapter.ClearBeforeFill = true;
            return _attendanceTypesTableAdapter;
        }
        public static DataSets.CalcAttendancesDataSetTableAdapters.DayDefinitionPeriodsTableAdapter GetDayDefinitionPeriodsTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_dayDefPeriodsTableAdapter == null)
                _dayDefPeriodsTableAdapter = new DataSets.CalcAttendancesDataSetTableAdapters.DayDefinitionPeriodsTableAdapter();
            _dayDefPeriodsTableAdapter.Connection = dbcon;
            _dayDefPeriodsTableAdapter.ClearBeforeFill = true;
            return _dayDefPeriodsTableAdapter;
        }
        #endregion

        #region CurDayDef
        public static DayDef CurDayDef => _currentDayDef;

        #endregion


        private void WriteDebugTime(int number)
        {
            System.Diagnostics.Debug.WriteLine(string.Format("[{0}] {1}", number, DateTime.Now - _debugDateTime));
        }

        public void FillDataSetForGroup(DateTime fromDateTime, DateTime toDateTime, int groupID)
        {

        }

        public void FillDataSet(DateTime fromDateTime, DateTime toDateTime, int employeeID, System.Data.OleDb.OleDbConnection dbcon)
        {
            var hasEvents = false;
            FillDataSet(ref hasEvents, 1, fromDateTime, toDateTime, employeeID, _calendarId, ViewType, dbcon);
        }


        private void CorrectRoundingErrors(Dictionary<BusinessObjects.TaWorkDay, List<BusinessObjects.TaAttendancePeriodItem>> listattperiods)
        {
            foreach (var groupedItems in listattperiods)
            {
                try
                {
                    FindAndCorrectRounding(groupedItems);
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                }

            }
        }

        private void FindAndCorrectRounding(KeyValuePair<BusinessObjects.TaWorkDay, List<BusinessObjects.TaAttendancePeriodItem>> groupedItems)
        {
            string workAttName = "Work";
            short workAttColor = 17;
            var roundItem =
                groupedItems.Value.Find(att => att.RoundType == 4);
            BusinessObjects.TaAttendancePeriodItem curAttItem = null;
            if (roundItem == null)
                return;

            var indexRound = groupedItems.Value.IndexOf(roundItem);
            curAttItem = groupedItems.Value[indexRound - 1];
            var curAttIdx = curAttItem.DataTableIdx;
            var attTypeIdToCorto = AttendancePeriods[curAttIdx - 1].AttendanceTypeID;
            var breakItem =
                groupedItems.Value.Find(att => att.AttendanceId == attTypeIdToCorto);
            var nextBreakItem =
                groupedItems.Value.Find(att => att.Flags == 1024);
            var timeBreakItem =
                groupedItems.Value.Find(att => att.ToWorkTime == true);
            var crtItem =
                groupedItems.Value.Find(att => att.AttendanceId == 31);
            if (crtItem != null)
            {
                workAttName = crtItem.AttendanceName;
                if (crtItem.AttendanceColor != null)
                    workAttColor = crtItem.AttendanceColor.Value;
            }

            var minExitIndex = groupedItems.Value[0].DataTableIdx - 1;
            var maxExitIndex = groupedItems.Value.Count - 1;

            if (nextBreakItem != null)
            {
                maxExitIndex = groupedItems.Value.IndexOf(nextBreakItem) - 1;
            }

            if (indexRound != maxExitIndex)
            {
                return;
            }

            int calcTimeBreakItemIdx = -1;
            if (timeBreakItem != null)
                calcTimeBreakItemIdx = timeBreakItem.DataTableIdx;

            var roundTimePeriod = curAttItem.TimePeriod;
            if (AttendancePeriods[curAttIdx].AttendanceTypeID == 2)
            {
                AttendancePeriods[curAttIdx].AttendanceTypeID = attTypeIdToCorto;
                AttendancePeriods[curAttIdx].AttendanceName = workAttName;
                AttendancePeriods[curAttIdx].AttendanceColor = workAttColor;
                AttendancePeriods[curAttIdx].AttendanceToWorkTime = true;
                AttendancePeriods[curAttIdx].CalcTimePeriod = AttendancePeriods[curAttIdx].TimePeriod;
                AttendancePeriods[curAttIdx].CalcTimeBegin = AttendancePeriods[curAttIdx - 1].CalcTimeEnd;
                AttendancePeriods[curAttIdx].CalcTimeEnd = AttendancePeriods[curAttIdx].CalcTimeBegin + roundTimePeriod.Value;
                if (calcTimeBreakItemIdx >= 0 && calcTimeBreakItemIdx <= AttendancePeriods.Count - 1)
                {
                    AttendancePeriods[calcTimeBreakItemIdx].CalcTimePeriod += roundTimePeriod.Value;
                    AttendancePeriods[calcTimeBreakItemIdx].TimePeriod += roundTimePeriod.Value;

                    HandleOvertimes(attTypeIdToCorto, calcTimeBreakItemIdx, roundTimePeriod.Value, ref curAttItem);
                }
                else
                {
                    HandleOvertimes(attTypeIdToCorto, curAttIdx, roundTimePeriod.Value, ref curAttItem);
                }

                foreach (var row in SumResult)
                {
                    if (row.AttendanceTypeID == attTypeIdToCorto)
                    {
                        row.Sum += roundTimePeriod.Value;
                        row.CalcSum += roundTimePeriod.Value;
                        break;
                    }
                }

                GlobalSums.SumCalcWorkTime += roundTimePeriod.Value;
                curAttItem.TimePeriod = AttendancePeriods[curAttIdx].TimePeriod;
                curAttItem.CalcTimePeriod = AttendancePeriods[curAttIdx].TimePeriod;
                curAttItem.AttendanceId = (short)attTypeIdToCorto;
                curAttItem.AttendanceName = AttendancePeriods[curAttIdx].AttendanceName;


            }
            if (!AttendancePeriods[minExitIndex].IsCalcTimePeriodNull())
            {
                AttendancePeriods[minExitIndex].CalcTimePeriod +=
                    roundTimePeriod.Value;
            }
            else
            {
                AttendancePeriods[minExitIndex].CalcTimePeriod =
                    roundTimePeriod.Value;
            }


            if (!AttendancePeriods[minExitIndex].IsTimePeriodNull())
            {
                AttendancePeriods[minExitIndex].TimePeriod +=
                    roundTimePeriod.Value;
            }
            else
            {
                AttendancePeriods[minExitIndex].TimePeriod = roundTimePeriod.Value;
            }
        }

    }
}
