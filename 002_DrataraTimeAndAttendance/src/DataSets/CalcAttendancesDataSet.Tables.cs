// The typed part of CalcAttendancesDataSet: constructor, tables, rows, relations and the state
// the calculation in the other parts of the class shares.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.Calculations;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class CalcAttendancesDataSet
    {
        /// <summary>
        /// The public properties below return these fields, and InitVars assigns them again from
        /// Tables by name.
        /// </summary>
        private CalendarDaysDataTable tableCalendarDays;
        private DayDefinitionsDataTable tableDayDefinitions;
        private EventsDataTable tableEvents;
        private EmployeeAbsencesDataTable tableEmployeeAbsences;
        private AttendanceTypesDataTable tableAttendanceTypes;
        private DayDefinitionPeriodsDataTable tableDayDefinitionPeriods;
        private EmployeeCalendarDaysDataTable tableEmployeeCalendarDays;
        private AttendancePeriodsDataTable tableAttendancePeriods;
        private SumResultDataTable tableSumResult;
        /// <summary>
        /// The row accessors below find their relations by name strings such as
        /// "DayDefinitions_CalendarDays", not through these fields, so each relation's name must
        /// match the string its accessor passes.
        /// </summary>
        private DataRelation relationDayDefinitions_CalendarDays, relationDayDefinitions_EntrExits, relationDayDefinitions_Events,
            relationAttendanceTypes_Events, relationAttendanceTypesDayDefinitionPeriods, relationDayDefinitionsDayDefinitionPeriods,
            relationAttendanceTypesDayDefinitionPeriods1, relationDayDefinitionsEmployeeCalendarDays;

        // Markers of Events.Param, set on the events the calculation inserts.
        private const string BEGIN_PERIOD = "BEGIN_PERIOD", BEGIN_WORK = "BEGIN_WORK", END_WORK = "END_WORK",
            BEGIN_DAY_DEF = "BEGIN_DAY_DEF", END_DAY_DEF = "END_DAY_DEF", BEGIN_BREAK = "BEGIN_BREAK", END_BREAK = "END_BREAK",
            BEGIN_OVERTIME = "BEGIN_OVERTIME", END_OVERTIME = "END_OVERTIME", MIN_BEGIN_WORK = "MIN_BEGIN_WORK", MAX_END_WORK = "MAX_END_WORK",
            ROUND_UP_BEGIN_WORK_PERIOD = "ROUND_UP_BEGIN_WORK_PERIOD", ROUND_DOWN_BEGIN_WORK_PERIOD = "ROUND_DOWN_BEGIN_WORK_PERIOD",
            ROUND_UP_END_WORK_PERIOD = "ROUND_UP_END_WORK_PERIOD", ROUND_DOWN_END_WORK_PERIOD = "ROUND_DOWN_END_WORK_PERIOD", UNKNOWN_EVENT = "UNKNOWN_EVENT";

        // Flags of AttendancePeriods rows (AttendanceRowFlags bits; the two closing marks take the next free bits).
        // flagEmployeeAbsence marks a day's row (day definition in AttendanceTypeID), which the sums skip as a day row (0x200).
        private const int flagEnterNA = (int)AttendanceRowFlags.EnterNaError, flagExitNA = (int)AttendanceRowFlags.ExitNaError,
            flagDelayEntry = (int)AttendanceRowFlags.DelayEntry, flagEarlierExit = (int)AttendanceRowFlags.EarlierExit,
            flagEmployeeAbsence = (int)AttendanceRowFlags.DaySumRow, flagConstraintTimeWorkMin = (int)AttendanceRowFlags.ConstraintMin,
            flagConstraintTimeWorkMax = (int)AttendanceRowFlags.ConstraintMax, flagRoundedTime = (int)AttendanceRowFlags.RoundedTime,
            flagExitWithClose = (int)AttendanceRowFlags.ExitWithClose, flagToClose = 0x400000, flagToCloseNew = 0x800000;

        /// <summary>
        /// The members get the implicit values 0, 1 and 2 in order. TypePrimary is LIMITED cast to
        /// short, so it only stays 0 while LIMITED is declared first.
        /// </summary>
        public enum DayDefWorkingTimeTypes { LIMITED, UNLIMITED, SHIFTED }
        /// <summary>
        /// The values are explicit, so reordering the members keeps each number's meaning: Shift is
        /// 0 and Overtime is 3.
        /// </summary>
        public enum DayDefinitionPeriodTypes { Shift = 0, Break = 1, EmployeeAttendance = 2, Overtime = 3 }
        public enum OvertimeTypes { OVERTIME }
        private enum WorkingTimeType { W0, W1, W2 }
        private enum DayDefWorkingTimeType { Fixed, HalfTime, Shifted }
        private enum WorkTimeType { Before, After }
        /// <summary>
        /// The values are implicit, 0 to 3 in declaration order, so inserting a member shifts the
        /// numbers of all the members after it.
        /// </summary>
        private enum DayDefinitionType { WorkDay, AdditionalWorkDay, Holiday, DayOff }
        /// <summary>
        /// Local names for two AttendanceRowFlags bits: NeedsExcuse has the same bit as
        /// flagEnterNA, and AbsenceForOneDay the same bit as EmployeeAbsence.
        /// </summary>
        private enum AttendanceFlags { AbsenceForOneDay = (int)AttendanceRowFlags.EmployeeAbsence, NeedsExcuse = (int)AttendanceRowFlags.EnterNaError }
        private enum OvertimeCalcType { Whole, Proportional }
        /// <summary>
        /// The static class only scopes the enum. Err_MissingEntry and Err_MissingExit carry the
        /// same bits as flagEnterNA and flagExitNA.
        /// </summary>
        private static class Enums { internal enum AttendancePeriodFlags { Err_MissingEntry = AttendanceRowFlags.EnterNaError, Err_MissingExit = AttendanceRowFlags.ExitNaError } }

        /// <summary>Running sum of one capped attendance type of a day.</summary>
        public class CalcMaxStruct
        {
            /// <summary>
            /// CalcMaxStruct is a class despite its name, so the entries in _calcMaxStructList are
            /// references: a change made through any variable that holds one is seen in the list.
            /// </summary>
            public int attendanceTypeID;
            /// <summary>
            /// There are no initializers, so a new instance starts with currentSum and max at
            /// TimeSpan.Zero and with flag and trim false until they are set.
            /// </summary>
            public TimeSpan currentSum, max;
            public bool flag, trim;
        }

        /// <summary>
        /// Static, so one value is shared by every instance of this DataSet; the constructor does
        /// not reset it.
        /// </summary>
        private static DayDef _currentDayDef;
        private OleDbConnection _dbcon;
        private AttendanceParametersAccumulator _sums = new AttendanceParametersAccumulator(true);
        /// <summary>
        /// No initializer, so it is null until assigned, unlike the dictionaries below it, which
        /// start empty.
        /// </summary>
        private Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> _resultslist;
        /// <summary>
        /// Sums kept under a string key for the whole range; _attendanceSumsByDays holds the same
        /// record type split first by day, then by the same kind of string key.
        /// </summary>
        private Dictionary<string, TaSumResultRecord> _attendancesums = new Dictionary<string, TaSumResultRecord>();
        private Dictionary<DateTime, Dictionary<string, TaSumResultRecord>> _attendanceSumsByDays = new Dictionary<DateTime, Dictionary<string, TaSumResultRecord>>();
        /// <summary>
        /// All six fields start at 0. For the index fields, 0 points at the first element; it does
        /// not mean "none".
        /// </summary>
        private int _year, _employeeID, _calendarId, _firstEventToWorkIdx, _lastEventIdx, _lastEventExitIdx;
        /// <summary>
        /// Each field starts at DateTime.MinValue until the calculation sets it.
        /// </summary>
        private DateTime _fromDateTime, _toDateTime, _fromDateTimeCalc, _toDateTimeCalc, _debugDateTime;
        /// <summary>
        /// Nullable, so null means no value, which keeps it apart from the DateTime.MinValue that
        /// the fields above start with.
        /// </summary>
        private DateTime? _lastDayDefNADateTime;
        private bool _hideUndefReg;
        /// <summary>
        /// Like _resultslist, these three fields are null until assigned, so code that reads them
        /// must run after they are set.
        /// </summary>
        private List<TaAttendancePeriod> attendancetypes;
        private List<TaWorkHistory> _listhistories;
        private HolidaysManager _holidays;
        private List<DayUsed> _calendarsDayUsed = new List<DayUsed>();
        private List<DateTime> _freeDays = new List<DateTime>();
        /// <summary>
        /// DateTime keys compare by their full value, including the time of day: a key stored at
        /// midnight and a lookup at 08:00 of the same day miss each other, so both sides need the
        /// same time part.
        /// </summary>
        private Dictionary<DateTime, int> _normativeCalendardefinitionId = new Dictionary<DateTime, int>();
        private Dictionary<DateTime, TimePeriod> _nightTimePeriods = new Dictionary<DateTime, TimePeriod>();
        private EmplHolidaysViewDataSet.VacationLeaveDataTable _vacation = new EmplHolidaysViewDataSet.VacationLeaveDataTable();
        /// <summary>
        /// Holds CalcMaxStruct references; the list starts empty for each instance.
        /// </summary>
        private List<CalcMaxStruct> _calcMaxStructList = new List<CalcMaxStruct>();
        /// <summary>
        /// Enum.GetValues returns the members ordered by their unsigned value and is called once
        /// per instance. readonly fixes the array reference, but not its elements.
        /// </summary>
        private readonly AttendanceRowFlags[] _values = (AttendanceRowFlags[])Enum.GetValues(typeof(AttendanceRowFlags));

        public CalcViewType ViewType { get; set; }
        /// <summary>
        /// Get-only with an initializer: the list object is fixed for the life of the instance,
        /// while callers add and remove its entries.
        /// </summary>
        public List<DayDef> DayDefs { get; } = new List<DayDef>();

        public CalcAttendancesDataSet()
        {
            // BeginInit and EndInit around InitClass follow the ISupportInitialize pattern that
            // DataSet implements; EndInit completes any setup held back while initialization was
            // in progress.
            BeginInit();
            InitClass();
            EndInit();
        }

        /// <summary>
        /// Each property returns the field InitVars last set; it is null before that, or when the
        /// named table is absent.
        /// </summary>
        public CalendarDaysDataTable CalendarDays => tableCalendarDays;
        public DayDefinitionsDataTable DayDefinitions => tableDayDefinitions;
        /// <summary>
        /// new hides the protected Events handler list that DataSet inherits from
        /// MarshalByValueComponent, so inside this class Events means the events table.
        /// </summary>
        public new EventsDataTable Events => tableEvents;
        public EmployeeAbsencesDataTable EmployeeAbsences => tableEmployeeAbsences;
        public AttendanceTypesDataTable AttendanceTypes => tableAttendanceTypes;
        public DayDefinitionPeriodsDataTable DayDefinitionPeriods => tableDayDefinitionPeriods;
        public EmployeeCalendarDaysDataTable EmployeeCalendarDays => tableEmployeeCalendarDays;
        public AttendancePeriodsDataTable AttendancePeriods => tableAttendancePeriods;
        public SumResultDataTable SumResult => tableSumResult;

        /// <summary>
        /// Reads each table from Tables by name, and a missing name leaves its field null. Only
        /// CalendarDays has its own InitVars called, through ?., so a missing CalendarDays table is
        /// skipped instead of throwing.
        /// </summary>
        internal void InitVars()
        {
            tableCalendarDays = (CalendarDaysDataTable)Tables["CalendarDays"];
            tableCalendarDays?.InitVars();
            tableDayDefinitions = (DayDefinitionsDataTable)Tables["DayDefinitions"];
            tableEvents = (EventsDataTable)Tables["Events"];
            tableEmployeeAbsences = (EmployeeAbsencesDataTable)Tables["EmployeeAbsences"];
            tableAttendanceTypes = (AttendanceTypesDataTable)Tables["AttendanceTypes"];
            tableDayDefinitionPeriods = (DayDefinitionPeriodsDataTable)Tables["DayDefinitionPeriods"];
            tableEmployeeCalendarDays = (EmployeeCalendarDaysDataTable)Tables["EmployeeCalendarDays"];
            tableAttendancePeriods = (AttendancePeriodsDataTable)Tables["AttendancePeriods"];
            tableSumResult = (SumResultDataTable)Tables["SumResult"];
        }

        /// <summary>
        /// Signature for row-change handlers on CalendarDays; the event data carries the typed
        /// CalendarDaysRow.
        /// </summary>
        public delegate void CalendarDaysRowChangeEventHandler(object sender, DsRowChangeEvent<CalendarDaysRow> e);

        public partial class CalendarDaysDataTable
        {
            /// <summary>
            /// Adds the five columns and a four-column primary key. One month and day can have
            /// several rows that differ in day definition or calendar, but adding Month 3, Day 1,
            /// DayDefinitionID 5, CalendarID 2 a second time throws a ConstraintException.
            /// </summary>
            private void InitClass()
            {
                columnDayDefinitionID = Columns.Add("DayDefinitionID", typeof(int));
                columnFlag = Columns.Add("Flag", typeof(bool));
                columnMonth = Columns.Add("Month", typeof(byte));
                columnDay = Columns.Add("Day", typeof(byte));
                columnCalendarID = Columns.Add("CalendarID", typeof(int));
                PrimaryKey = new[] { columnMonth, columnDay, columnDayDefinitionID, columnCalendarID };
            }
            /// <summary>
            /// With these overrides, NewRow and loads build CalendarDaysRow objects, which the
            /// typed accessors need when they cast rows.
            /// </summary>
            protected override Type GetRowType() => typeof(CalendarDaysRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CalendarDaysRow(builder);
        }

        public partial class CalendarDaysRow : DsRow
        {
            internal CalendarDaysRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Month and Day are bytes and the table has no year column, so a row names a day of a
            /// month only.
            /// </summary>
            public int CalendarID { get => G<int>(); set => S(value); }
            public byte Month { get => G<byte>(); set => S(value); }
            public byte Day { get => G<byte>(); set => S(value); }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public bool Flag { get => G<bool>(); set => S(value); }
            /// <summary>
            /// Finds the parent through the relation named "DayDefinitions_CalendarDays", which
            /// must exist on the DataSet under that name.
            /// </summary>
            public DayDefinitionsRow DayDefinitionsRow => Parent<DayDefinitionsRow>("DayDefinitions_CalendarDays");
        }

        public partial class DayDefinitionsDataTable : DsTable<DayDefinitionsRow>
        {
            /// <summary>
            /// DayDefinitionID is the key that FindByDayDefinitionID searches; most of the
            /// remaining columns are DateTime values.
            /// </summary>
            public DayDefinitionsDataTable() : base("DayDefinitions", "DayDefinitionID",
                "DayDefinitionID:int Name:string Code:string Color:int DayType:short WorkingTimeType:short OvertimeCalcType:short BeginWorkTime:DateTime EndWorkTime:DateTime BeginEndUnlimitedDay:DateTime UnlimitedWorkTimeDayNorm:DateTime EarlierEntryTime:DateTime LaterExitTime:DateTime EarlyEndWorkTime:DateTime FinalBeginWorkTime:DateTime NightTimeBegin:DateTime NightTimeEnd:DateTime BeginWorkPrecisionEnabled:bool EndWorkPrecisionEnabled:bool BeginWorkPrecision:short EndWorkPrecision:short BeginWorkMargin:int EndWorkMargin:int EarliestEventStillInDef:DateTime LatestEventStillInDef:DateTime EndUnlimitedDay:DateTime SunAndHolidayCountBegin:DateTime TimeForExit:int EndUnlimitedDayOffset:int BeginUnlimitedDayOffset:int NightZeroOption:bool") { }
            public DataColumn DayDefinitionIDColumn => Col();
            /// <summary>
            /// Equals 0, the value of LIMITED, typed as short like the WorkingTimeType column.
            /// </summary>
            public const short TypePrimary = (short)DayDefWorkingTimeTypes.LIMITED;
            public DayDefinitionsRow FindByDayDefinitionID(int DayDefinitionID) => FindKey(DayDefinitionID);
        }

        public partial class DayDefinitionsRow : DsRow
        {
            internal DayDefinitionsRow(DataRowBuilder rb) : base(rb) { }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public int Color { get => G<int>(); set => S(value); }
            public short DayType { get => G<short>(); set => S(value); }
            public short WorkingTimeType { get => G<short>(); set => S(value); }
            public short OvertimeCalcType { get => G<short>(); set => S(value); }
            /// <summary>
            /// BeginWorkTime and EndWorkTime can be set to null, but they have no Is...Null method
            /// here, so readers cannot test them first.
            /// </summary>
            public DateTime BeginWorkTime { get => G<DateTime>(); set => S(value); }
            public void SetBeginWorkTimeNull() => SetNull("BeginWorkTime");
            public DateTime EndWorkTime { get => G<DateTime>(); set => S(value); }
            public void SetEndWorkTimeNull() => SetNull("EndWorkTime");
            public DateTime BeginEndUnlimitedDay { get => G<DateTime>(); set => S(value); }
            public DateTime UnlimitedWorkTimeDayNorm { get => G<DateTime>(); set => S(value); }
            /// <summary>
            /// For the DateTime columns with an Is...Null and Set...Null pair, code can mark a
            /// value as absent instead of storing some time in it.
            /// </summary>
            public bool IsUnlimitedWorkTimeDayNormNull() => IsNull("UnlimitedWorkTimeDayNorm");
            public void SetUnlimitedWorkTimeDayNormNull() => SetNull("UnlimitedWorkTimeDayNorm");
            public DateTime EarlierEntryTime { get => G<DateTime>(); set => S(value); }
            public bool IsEarlierEntryTimeNull() => IsNull("EarlierEntryTime");
            public void SetEarlierEntryTimeNull() => SetNull("EarlierEntryTime");
            public DateTime LaterExitTime { get => G<DateTime>(); set => S(value); }
            public bool IsLaterExitTimeNull() => IsNull("LaterExitTime");
            public void SetLaterExitTimeNull() => SetNull("LaterExitTime");
            public DateTime EarlyEndWorkTime { get => G<DateTime>(); set => S(value); }
            public bool IsEarlyEndWorkTimeNull() => IsNull("EarlyEndWorkTime");
            public void SetEarlyEndWorkTimeNull() => SetNull("EarlyEndWorkTime");
            public DateTime FinalBeginWorkTime { get => G<DateTime>(); set => S(value); }
            public bool IsFinalBeginWorkTimeNull() => IsNull("FinalBeginWorkTime");
            public void SetFinalBeginWorkTimeNull() => SetNull("FinalBeginWorkTime");
            public DateTime NightTimeBegin { get => G<DateTime>(); set => S(value); }
            public DateTime NightTimeEnd { get => G<DateTime>(); set => S(value); }
            public bool BeginWorkPrecisionEnabled { get => G<bool>(); set => S(value); }
            public bool EndWorkPrecisionEnabled { get => G<bool>(); set => S(value); }
            public short BeginWorkPrecision { get => G<short>(); set => S(value); }
            public short EndWorkPrecision { get => G<short>(); set => S(value); }
            public int BeginWorkMargin { get => G<int>(); set => S(value); }
            public int EndWorkMargin { get => G<int>(); set => S(value); }
            public DateTime EarliestEventStillInDef { get => G<DateTime>(); set => S(value); }
            public DateTime LatestEventStillInDef { get => G<DateTime>(); set => S(value); }
            public DateTime EndUnlimitedDay { get => G<DateTime>(); set => S(value); }
            public DateTime SunAndHolidayCountBegin { get => G<DateTime>(); set => S(value); }
            public int TimeForExit { get => G<int>(); set => S(value); }
            public int EndUnlimitedDayOffset { get => G<int>(); set => S(value); }
            public int BeginUnlimitedDayOffset { get => G<int>(); set => S(value); }
            public bool NightZeroOption { get => G<bool>(); set => S(value); }
            /// <summary>
            /// A read-only alias of DayDefinitionID.
            /// </summary>
            public int ID => DayDefinitionID;
            /// <summary>
            /// Child rows through the relation named "DayDefinitionsDayDefinitionPeriods"; this
            /// name and the one DayDefinitionPeriodsRow uses for its own parent must both match
            /// relations on the DataSet.
            /// </summary>
            public DayDefinitionPeriodsRow[] GetDayDefinitionPeriodsRows() => Children<DayDefinitionPeriodsRow>("DayDefinitionsDayDefinitionPeriods");
        }

        public partial class EventsDataTable : DsTable<EventsRow>
        {
            /// <summary>
            /// EventID is the key that FindByEventID searches; Param is the column that takes the
            /// marker strings declared above.
            /// </summary>
            public EventsDataTable() : base("Events", "EventID",
                "+EventID:int DateTime:DateTime EmployeeID:int ControlPointID:int EventTypeID:int EventCode:int ControlPointName:string ControlPointTAID:string EventTypeName:string Edited:bool AttendanceTypeID:int DayDefinitionID:int Param:string") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public DataColumn DayDefinitionIDColumn => Col();
            /// <summary>
            /// NewEventsRow creates a row for this table, and AddEventsRow is what puts it into
            /// Rows.
            /// </summary>
            public EventsRow NewEventsRow() => NewTypedRow();
            public void AddEventsRow(EventsRow row) => Rows.Add(row);
            public EventsRow FindByEventID(int EventID) => FindKey(EventID);
        }

        public partial class EventsRow : DsRow
        {
            internal EventsRow(DataRowBuilder rb) : base(rb) { }
            public int EventID { get => G<int>(); set => S(value); }
            public DateTime DateTime { get => G<DateTime>(); set => S(value); }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int ControlPointID { get => G<int>(); set => S(value); }
            public int EventTypeID { get => G<int>(); set => S(value); }
            public int EventCode { get => G<int>(); set => S(value); }
            public string ControlPointName { get => G<string>(); set => S(value); }
            public bool IsControlPointNameNull() => IsNull("ControlPointName");
            public string ControlPointTAID { get => G<string>(); set => S(value); }
            public string EventTypeName { get => G<string>(); set => S(value); }
            public bool Edited { get => G<bool>(); set => S(value); }
            /// <summary>
            /// AttendanceTypeID and DayDefinitionID may be null; test them with their Is...Null
            /// methods before reading.
            /// </summary>
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public bool IsAttendanceTypeIDNull() => IsNull("AttendanceTypeID");
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public bool IsDayDefinitionIDNull() => IsNull("DayDefinitionID");
            /// <summary>
            /// Param may be null, so check IsParamNull before comparing it with the marker
            /// constants.
            /// </summary>
            public string Param { get => G<string>(); set => S(value); }
            public bool IsParamNull() => IsNull("Param");
            /// <summary>
            /// Reads the parent through the relation "AttendanceTypes_Events"; the setter passes
            /// the same name to SetParent.
            /// </summary>
            public AttendanceTypesRow AttendanceTypesRow { get => Parent<AttendanceTypesRow>("AttendanceTypes_Events"); set => SetParent(value, "AttendanceTypes_Events"); }
        }

        public partial class EmployeeAbsencesDataTable : DsTable<EmployeeAbsencesRow>
        {
            /// <summary>
            /// No key column is passed, so nothing in this call stops two rows with the same
            /// employee, type and date.
            /// </summary>
            public EmployeeAbsencesDataTable() : base("EmployeeAbsences", null,
                "EmployeeID:int AttendanceTypeID:int AbsenceDate:DateTime Year:int Custom1:string ToWorkTime:bool") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public EmployeeAbsencesRow NewEmployeeAbsencesRow() => NewTypedRow();
            public void AddEmployeeAbsencesRow(EmployeeAbsencesRow row) => Rows.Add(row);
        }

        public partial class EmployeeAbsencesRow : DsRow
        {
            internal EmployeeAbsencesRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public DateTime AbsenceDate { get => G<DateTime>(); set => S(value); }
            public bool IsAbsenceDateNull() => IsNull("AbsenceDate");
            public int Year { get => G<int>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
            public bool IsToWorkTimeNull() => IsNull("ToWorkTime");
        }

        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            /// <summary>
            /// Same columns as the AttendanceTypes tables of the other two DataSets, but here
            /// Predefined comes before PeriodType, so code that reads columns by position must
            /// follow this order.
            /// </summary>
            public AttendanceTypesDataTable() : base("AttendanceTypes", "AttendanceTypeID",
                "AttendanceTypeID:int Name:string Code:string Custom1:string Custom2:string Color:int ToWorkTime:bool ToLeaveAllowance:bool Holiday:bool Predefined:bool PeriodType:byte BeginEventTypeID:int PredefinedCode:string") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            /// <summary>
            /// Looks up by AttendanceTypeID, the key named in the constructor.
            /// </summary>
            public AttendanceTypesRow FindByAttendanceTypeID(int AttendanceTypeID) => FindKey(AttendanceTypeID);
        }

        public partial class AttendanceTypesRow : DsRow
        {
            internal AttendanceTypesRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
            public int Color { get => G<int>(); set => S(value); }
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
            public bool ToLeaveAllowance { get => G<bool>(); set => S(value); }
            public bool Holiday { get => G<bool>(); set => S(value); }
            public bool Predefined { get => G<bool>(); set => S(value); }
            public byte PeriodType { get => G<byte>(); set => S(value); }
            public int BeginEventTypeID { get => G<int>(); set => S(value); }
            public bool IsBeginEventTypeIDNull() => IsNull("BeginEventTypeID");
            public string PredefinedCode { get => G<string>(); set => S(value); }
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
        }

        public partial class DayDefinitionPeriodsDataTable : DsTable<DayDefinitionPeriodsRow>
        {
            /// <summary>
            /// No key column: a day definition can have any number of period rows, each tied to a
            /// day definition and to an attendance type by the two ID columns.
            /// </summary>
            public DayDefinitionPeriodsDataTable() : base("DayDefinitionPeriods", null,
                "DayDefinitionID:int Type:int AttendanceTypeID:int BeginPeriod:DateTime EndPeriod:DateTime Trim:bool") { }
            public DataColumn DayDefinitionIDColumn => Col();
            public DataColumn AttendanceTypeIDColumn => Col();
        }

        public partial class DayDefinitionPeriodsRow : DsRow
        {
            internal DayDefinitionPeriodsRow(DataRowBuilder rb) : base(rb) { }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public int Type { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public DateTime BeginPeriod { get => G<DateTime>(); set => S(value); }
            public bool IsBeginPeriodNull() => IsNull("BeginPeriod");
            public DateTime EndPeriod { get => G<DateTime>(); set => S(value); }
            public bool IsEndPeriodNull() => IsNull("EndPeriod");
            public bool Trim { get => G<bool>(); set => S(value); }
            /// <summary>
            /// Reads the parent through "AttendanceTypesDayDefinitionPeriods"; the setter uses the
            /// same name.
            /// </summary>
            public AttendanceTypesRow AttendanceTypesRow { get => Parent<AttendanceTypesRow>("AttendanceTypesDayDefinitionPeriods"); set => SetParent(value, "AttendanceTypesDayDefinitionPeriods"); }
        }

        public partial class EmployeeCalendarDaysDataTable : DsTable<EmployeeCalendarDaysRow>
        {
            /// <summary>
            /// No key column, so unlike CalendarDays, repeated Month, Day, DayDefinitionID and
            /// CalendarID values are not refused here; each row also carries an EmployeeID.
            /// </summary>
            public EmployeeCalendarDaysDataTable() : base("EmployeeCalendarDays", null,
                "EmployeeID:int CalendarID:int Month:byte Day:byte DayDefinitionID:int Custom1:string DayDefinitionBeginHour:DateTime DayDefinitionEndHour:DateTime") { }
            public DataColumn CalendarIDColumn => Col();
            public DataColumn MonthColumn => Col();
            public DataColumn DayColumn => Col();
            public DataColumn DayDefinitionIDColumn => Col();
            public EmployeeCalendarDaysRow NewEmployeeCalendarDaysRow() => NewTypedRow();
            public void AddEmployeeCalendarDaysRow(EmployeeCalendarDaysRow row) => Rows.Add(row);
        }

        public partial class EmployeeCalendarDaysRow : DsRow
        {
            internal EmployeeCalendarDaysRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int CalendarID { get => G<int>(); set => S(value); }
            public byte Month { get => G<byte>(); set => S(value); }
            public byte Day { get => G<byte>(); set => S(value); }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public DateTime DayDefinitionBeginHour { get => G<DateTime>(); set => S(value); }
            public DateTime DayDefinitionEndHour { get => G<DateTime>(); set => S(value); }
            /// <summary>
            /// Reads the parent through "DayDefinitionsEmployeeCalendarDays"; the setter uses the
            /// same name.
            /// </summary>
            public DayDefinitionsRow DayDefinitionsRow { get => Parent<DayDefinitionsRow>("DayDefinitionsEmployeeCalendarDays"); set => SetParent(value, "DayDefinitionsEmployeeCalendarDays"); }
        }

        public partial class AttendancePeriodsDataTable : DsTable<AttendancePeriodsRow>
        {
            /// <summary>
            /// The defaults set after the base call give a new row Flags 0 and Hide false instead
            /// of DBNull, so the Flags and Hide getters, which have no null check, can be read on a
            /// fresh row.
            /// </summary>
            public AttendancePeriodsDataTable() : base("AttendancePeriods", null,
                "AttendanceTypeID:int AttendanceName:string AttendanceColor:int InDateTime:DateTime InEventTypeName:string InControlPointName:string InControlPointID:int Flags:int CalcTimePeriod:TimeSpan TimePeriod:TimeSpan LateComing:TimeSpan EarlierExit:TimeSpan SunAndHolidayPeriod_Total:TimeSpan SunAndHolidayPeriod_ToWorkTime:TimeSpan NightPeriod_Total:TimeSpan NightTimePeriod_ToWorkTime:TimeSpan N1_Total:TimeSpan N1_ToWorkTime:TimeSpan N2_Total:TimeSpan N2_ToWorkTime:TimeSpan N3_Total:TimeSpan N3_ToWorkTime:TimeSpan N4_Total:TimeSpan N4_ToWorkTime:TimeSpan N5_Total:TimeSpan N5_ToWorkTime:TimeSpan BreakfastPeriod_Total:TimeSpan BreakfastPeriod_ToWorkTime:TimeSpan User1_Total:TimeSpan User1_ToWorkTime:TimeSpan User2_Total:TimeSpan User2_ToWorkTime:TimeSpan User3_Total:TimeSpan User3_ToWorkTime:TimeSpan User4_Total:TimeSpan User4_ToWorkTime:TimeSpan User5_Total:TimeSpan User5_ToWorkTime:TimeSpan OnDuty_Total:TimeSpan OnDuty_ToWorkTime:TimeSpan WorkOnDayOff_Total:TimeSpan WorkOnDayOff_ToWorkTime:TimeSpan LeaveAllowance:int LeaveOnDemand:int AbsenceWithoutExcuse:int VacationLeave:int SickLeave:int OtherLeave:int InEdited:bool InEventID:int Comment:string IsOvt:bool Tag:object AttendancePeriodType:byte AttendanceToWorkTime:bool BeginHour:DateTime EndHour:DateTime CalcTimeBegin:DateTime CalcTimeEnd:DateTime DayDefinitionColor:int DayDefinitionID:int Hide:bool InEventTypeID:int RoundType:int") { Columns["Flags"].DefaultValue = 0; Columns["Hide"].DefaultValue = false; }
            public DataColumn AttendanceTypeIDColumn => Col();
            public DataColumn DayDefinitionIDColumn => Col();
            public AttendancePeriodsRow NewAttendancePeriodsRow() => NewTypedRow();
            public void AddAttendancePeriodsRow(AttendancePeriodsRow row) => Rows.Add(row);
            /// <summary>
            /// uint is the underlying type because NoSummary, 0x80000000, is 2147483648, one above
            /// int.MaxValue. The bits from 0x2000000 up sit above flagToClose (0x400000) and
            /// flagToCloseNew (0x800000). AttendTodayHasAbsence is two bits: a row with only
            /// DaySumRow passes (flags &amp; mask) != 0 but fails (flags &amp; mask) == mask.
            /// </summary>
            [Flags] public enum MaskRows : uint { NoEvent = AttendanceRowFlags.EnterNaError, NoExit = AttendanceRowFlags.ExitNaError, Delay = AttendanceRowFlags.DelayEntry, EarlierExit = AttendanceRowFlags.EarlierExit, Break = AttendanceRowFlags.IsBreakTime, HaveAbsence = AttendanceRowFlags.EmployeeAbsence, AttendTodayHasAbsence = AttendanceRowFlags.DaySumRow | AttendanceRowFlags.EmployeeAbsence, IsDayDefinitionFreeDay = 0x2000000, IsDayDefinitionVacation = 0x4000000, IsDayDefinitionWeekDay = 0x8000000, IsNightTimePeriod = 0x10000000, IsSundayOrHolidayTime = 0x20000000, NoRegularBreak = 0x40000000, NoSummary = 0x80000000 }
        }

        public partial class AttendancePeriodsRow : DsRow
        {
            internal AttendancePeriodsRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public bool IsAttendanceTypeIDNull() => IsNull("AttendanceTypeID");
            public string AttendanceName { get => G<string>(); set => S(value); }
            public bool IsAttendanceNameNull() => IsNull("AttendanceName");
            public int AttendanceColor { get => G<int>(); set => S(value); }
            public bool IsAttendanceColorNull() => IsNull("AttendanceColor");
            public DateTime InDateTime { get => G<DateTime>(); set => S(value); }
            public bool IsInDateTimeNull() => IsNull("InDateTime");
            public string InEventTypeName { get => G<string>(); set => S(value); }
            public bool IsInEventTypeNameNull() => IsNull("InEventTypeName");
            public void SetInEventTypeNameNull() => SetNull("InEventTypeName");
            public string InControlPointName { get => G<string>(); set => S(value); }
            public bool IsInControlPointNameNull() => IsNull("InControlPointName");
            public void SetInControlPointNameNull() => SetNull("InControlPointName");
            public int InControlPointID { get => G<int>(); set => S(value); }
            public bool IsInControlPointIDNull() => IsNull("InControlPointID");
            public void SetInControlPointIDNull() => SetNull("InControlPointID");
            /// <summary>
            /// Holds AttendanceRowFlags bits, the flag constants and MaskRows bits; there is no
            /// Is...Null method because the column defaults to 0.
            /// </summary>
            public int Flags { get => G<int>(); set => S(value); }
            public TimeSpan CalcTimePeriod { get => G<TimeSpan>(); set => S(value); }
            public bool IsCalcTimePeriodNull() => IsNull("CalcTimePeriod");
            public void SetCalcTimePeriodNull() => SetNull("CalcTimePeriod");
            public TimeSpan TimePeriod { get => G<TimeSpan>(); set => S(value); }
            public bool IsTimePeriodNull() => IsNull("TimePeriod");
            public void SetTimePeriodNull() => SetNull("TimePeriod");
            public TimeSpan LateComing { get => G<TimeSpan>(); set => S(value); }
            public bool IsLateComingNull() => IsNull("LateComing");
            public TimeSpan EarlierExit { get => G<TimeSpan>(); set => S(value); }
            public bool IsEarlierExitNull() => IsNull("EarlierExit");
            public TimeSpan SunAndHolidayPeriod_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsSunAndHolidayPeriod_TotalNull() => IsNull("SunAndHolidayPeriod_Total");
            public TimeSpan SunAndHolidayPeriod_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsSunAndHolidayPeriod_ToWorkTimeNull() => IsNull("SunAndHolidayPeriod_ToWorkTime");
            public void SetSunAndHolidayPeriod_ToWorkTimeNull() => SetNull("SunAndHolidayPeriod_ToWorkTime");
            /// <summary>
            /// The names do not follow one pattern (NightPeriod_Total but
            /// NightTimePeriod_ToWorkTime), so lookups by string must use each name exactly.
            /// </summary>
            public TimeSpan NightPeriod_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsNightPeriod_TotalNull() => IsNull("NightPeriod_Total");
            public TimeSpan NightTimePeriod_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsNightTimePeriod_ToWorkTimeNull() => IsNull("NightTimePeriod_ToWorkTime");
            public void SetNightTimePeriod_ToWorkTimeNull() => SetNull("NightTimePeriod_ToWorkTime");
            /// <summary>
            /// N1 to N5, User1 to User5, OnDuty and WorkOnDayOff each come as a _Total and
            /// _ToWorkTime pair of TimeSpan columns, each with its own Is...Null method.
            /// </summary>
            public TimeSpan N1_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsN1_TotalNull() => IsNull("N1_Total");
            public TimeSpan N1_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsN1_ToWorkTimeNull() => IsNull("N1_ToWorkTime");
            public TimeSpan N2_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsN2_TotalNull() => IsNull("N2_Total");
            public TimeSpan N2_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsN2_ToWorkTimeNull() => IsNull("N2_ToWorkTime");
            public TimeSpan N3_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsN3_TotalNull() => IsNull("N3_Total");
            public TimeSpan N3_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsN3_ToWorkTimeNull() => IsNull("N3_ToWorkTime");
            public TimeSpan N4_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsN4_TotalNull() => IsNull("N4_Total");
            public TimeSpan N4_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsN4_ToWorkTimeNull() => IsNull("N4_ToWorkTime");
            public TimeSpan N5_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsN5_TotalNull() => IsNull("N5_Total");
            public TimeSpan N5_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsN5_ToWorkTimeNull() => IsNull("N5_ToWorkTime");
            public TimeSpan BreakfastPeriod_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsBreakfastPeriod_TotalNull() => IsNull("BreakfastPeriod_Total");
            public TimeSpan BreakfastPeriod_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsBreakfastPeriod_ToWorkTimeNull() => IsNull("BreakfastPeriod_ToWorkTime");
            public TimeSpan User1_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser1_TotalNull() => IsNull("User1_Total");
            public TimeSpan User1_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser1_ToWorkTimeNull() => IsNull("User1_ToWorkTime");
            public TimeSpan User2_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser2_TotalNull() => IsNull("User2_Total");
            public TimeSpan User2_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser2_ToWorkTimeNull() => IsNull("User2_ToWorkTime");
            public TimeSpan User3_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser3_TotalNull() => IsNull("User3_Total");
            public TimeSpan User3_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser3_ToWorkTimeNull() => IsNull("User3_ToWorkTime");
            public TimeSpan User4_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser4_TotalNull() => IsNull("User4_Total");
            public TimeSpan User4_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser4_ToWorkTimeNull() => IsNull("User4_ToWorkTime");
            public TimeSpan User5_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser5_TotalNull() => IsNull("User5_Total");
            public TimeSpan User5_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsUser5_ToWorkTimeNull() => IsNull("User5_ToWorkTime");
            public TimeSpan OnDuty_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsOnDuty_TotalNull() => IsNull("OnDuty_Total");
            public TimeSpan OnDuty_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsOnDuty_ToWorkTimeNull() => IsNull("OnDuty_ToWorkTime");
            public TimeSpan WorkOnDayOff_Total { get => G<TimeSpan>(); set => S(value); }
            public bool IsWorkOnDayOff_TotalNull() => IsNull("WorkOnDayOff_Total");
            public TimeSpan WorkOnDayOff_ToWorkTime { get => G<TimeSpan>(); set => S(value); }
            public bool IsWorkOnDayOff_ToWorkTimeNull() => IsNull("WorkOnDayOff_ToWorkTime");
            /// <summary>
            /// The leave columns are int values, not TimeSpans like the period columns above.
            /// </summary>
            public int LeaveAllowance { get => G<int>(); set => S(value); }
            public bool IsLeaveAllowanceNull() => IsNull("LeaveAllowance");
            public int LeaveOnDemand { get => G<int>(); set => S(value); }
            public bool IsLeaveOnDemandNull() => IsNull("LeaveOnDemand");
            public int AbsenceWithoutExcuse { get => G<int>(); set => S(value); }
            public bool IsAbsenceWithoutExcuseNull() => IsNull("AbsenceWithoutExcuse");
            public int VacationLeave { get => G<int>(); set => S(value); }
            public bool IsVacationLeaveNull() => IsNull("VacationLeave");
            public int SickLeave { get => G<int>(); set => S(value); }
            public bool IsSickLeaveNull() => IsNull("SickLeave");
            public int OtherLeave { get => G<int>(); set => S(value); }
            public bool IsOtherLeaveNull() => IsNull("OtherLeave");
            public bool InEdited { get => G<bool>(); set => S(value); }
            public bool IsInEditedNull() => IsNull("InEdited");
            public int InEventID { get => G<int>(); set => S(value); }
            public bool IsInEventIDNull() => IsNull("InEventID");
            public void SetInEventIDNull() => SetNull("InEventID");
            public string Comment { get => G<string>(); set => S(value); }
            public bool IsCommentNull() => IsNull("Comment");
            public bool IsOvt { get => G<bool>(); set => S(value); }
            public bool IsIsOvtNull() => IsNull("IsOvt");
            /// <summary>
            /// A DBNull Tag is returned as null rather than read through G, so callers only need to
            /// test for null.
            /// </summary>
            public object Tag { get => IsTagNull() ? null : G<object>(); set => S(value); }
            public bool IsTagNull() => IsNull("Tag");
            public byte AttendancePeriodType { get => G<byte>(); set => S(value); }
            public bool IsAttendancePeriodTypeNull() => IsNull("AttendancePeriodType");
            public bool AttendanceToWorkTime { get => G<bool>(); set => S(value); }
            public bool IsAttendanceToWorkTimeNull() => IsNull("AttendanceToWorkTime");
            public DateTime BeginHour { get => G<DateTime>(); set => S(value); }
            public bool IsBeginHourNull() => IsNull("BeginHour");
            public DateTime EndHour { get => G<DateTime>(); set => S(value); }
            public bool IsEndHourNull() => IsNull("EndHour");
            public DateTime CalcTimeBegin { get => G<DateTime>(); set => S(value); }
            public bool IsCalcTimeBeginNull() => IsNull("CalcTimeBegin");
            public void SetCalcTimeBeginNull() => SetNull("CalcTimeBegin");
            public DateTime CalcTimeEnd { get => G<DateTime>(); set => S(value); }
            public bool IsCalcTimeEndNull() => IsNull("CalcTimeEnd");
            public void SetCalcTimeEndNull() => SetNull("CalcTimeEnd");
            public int DayDefinitionColor { get => G<int>(); set => S(value); }
            public bool IsDayDefinitionColorNull() => IsNull("DayDefinitionColor");
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public bool IsDayDefinitionIDNull() => IsNull("DayDefinitionID");
            /// <summary>
            /// Hide defaults to false, like Flags to 0, which is why it can be read without a null
            /// check on a new row.
            /// </summary>
            public bool Hide { get => G<bool>(); set => S(value); }
            public bool IsHideNull() => IsNull("Hide");
            public int InEventTypeID { get => G<int>(); set => S(value); }
            public bool IsInEventTypeIDNull() => IsNull("InEventTypeID");
            public void SetInEventTypeIDNull() => SetNull("InEventTypeID");
            public int RoundType { get => G<int>(); set => S(value); }
            public bool IsRoundTypeNull() => IsNull("RoundType");
            /// <summary>
            /// Reads the parent through "DayDefinitions_EntrExits"; the setter uses the same name.
            /// </summary>
            public DayDefinitionsRow DayDefinitionsRow { get => Parent<DayDefinitionsRow>("DayDefinitions_EntrExits"); set => SetParent(value, "DayDefinitions_EntrExits"); }
        }

        public partial class SumResultDataTable : DsTable<SumResultRow>
        {
            /// <summary>
            /// No key column, so this table does not enforce one row per attendance type.
            /// </summary>
            public SumResultDataTable() : base("SumResult", null,
                "AttendanceTypeID:int AttendanceCode:string AttendanceName:string Sum:TimeSpan CalcSum:TimeSpan Color:int ToWorkTime:bool SumNights:TimeSpan SumSunAndHolidays:TimeSpan SumOfDaysToLeaveAllowance:int") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public SumResultRow NewSumResultRow() => NewTypedRow();
            public void AddSumResultRow(SumResultRow row) => Rows.Add(row);
            /// <summary>
            /// The ten arguments go to AddValues in the order of the schema string above,
            /// AttendanceTypeID first and SumOfDaysToLeaveAllowance last; reordering one list
            /// without the other puts values in the wrong columns, or fails where a value cannot be
            /// stored in its column's type.
            /// </summary>
            public SumResultRow AddSumResultRow(int AttendanceTypeID, string AttendanceCode, string AttendanceName, TimeSpan Sum, TimeSpan CalcSum, int Color, bool ToWorkTime, TimeSpan SumNights, TimeSpan SumSunAndHolidays, int SumOfDaysToLeaveAllowance) => AddValues(AttendanceTypeID, AttendanceCode, AttendanceName, Sum, CalcSum, Color, ToWorkTime, SumNights, SumSunAndHolidays, SumOfDaysToLeaveAllowance);
        }

        public partial class SumResultRow : DsRow
        {
            internal SumResultRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string AttendanceCode { get => G<string>(); set => S(value); }
            public bool IsAttendanceCodeNull() => IsNull("AttendanceCode");
            public string AttendanceName { get => G<string>(); set => S(value); }
            public bool IsAttendanceNameNull() => IsNull("AttendanceName");
            public TimeSpan Sum { get => G<TimeSpan>(); set => S(value); }
            public bool IsSumNull() => IsNull("Sum");
            public TimeSpan CalcSum { get => G<TimeSpan>(); set => S(value); }
            public bool IsCalcSumNull() => IsNull("CalcSum");
            public int Color { get => G<int>(); set => S(value); }
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
            public TimeSpan SumNights { get => G<TimeSpan>(); set => S(value); }
            public bool IsSumNightsNull() => IsNull("SumNights");
            public TimeSpan SumSunAndHolidays { get => G<TimeSpan>(); set => S(value); }
            public bool IsSumSunAndHolidaysNull() => IsNull("SumSunAndHolidays");
            /// <summary>
            /// An int count with no Is...Null method, unlike the TimeSpan sums of this row, which
            /// each have one.
            /// </summary>
            public int SumOfDaysToLeaveAllowance { get => G<int>(); set => S(value); }
        }
    }
}
