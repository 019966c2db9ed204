// Typed DataSet SimpleQuestionsDataSet: single-value queries over the data file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>Holds the static adapter getters of SimpleQuestionsDataSet, whose nested classes of the same names the older callers construct.</summary>
    public abstract class SimpleQuestionsDataSetBase : DataSet
    {
        /// <summary>
        /// Each call builds a fresh adapter bound to dbcon.
        /// </summary>
        public static SimpleQuestionsDataSetTableAdapters.QueriesTableAdapter GetQueriesTableAdapter(OleDbConnection dbcon) => new SimpleQuestionsDataSetTableAdapters.QueriesTableAdapter { Connection = dbcon };
    }

    public partial class SimpleQuestionsDataSet : SimpleQuestionsDataSetBase
    {
        /// <summary>
        /// Adds no tables; all queries go through QueriesTableAdapter.
        /// </summary>
        public SimpleQuestionsDataSet()
        {
            DataSetName = "SimpleQuestionsDataSet";
        }


        /// <summary>
        /// new SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon) yields a QueriesTableAdapter
        /// whose Connection is dbcon.
        /// </summary>
        public class GetQueriesTableAdapter : SimpleQuestionsDataSetTableAdapters.QueriesTableAdapter
        {
            public GetQueriesTableAdapter(OleDbConnection dbcon) { Connection = dbcon; }
        }


    }
}

namespace Dratara.TimeAndAttendance.DataSets.SimpleQuestionsDataSetTableAdapters
{
    using DS = SimpleQuestionsDataSet;

    public class QueriesTableAdapter : DsQueries
    {
        /// <summary>
        /// The queries are numbered by position from 0, and each method below names its query by
        /// that number, so inserting or reordering a text here changes which query every later
        /// method runs. Arguments bind to the question marks in order.
        /// </summary>
        public QueriesTableAdapter() : base(
            "SELECT AttendanceTypeID FROM AttendanceTypes WHERE PredefinedCode = ?",
            "SELECT NumberOfShifts FROM DayDefinitions WHERE DayDefinitionID = ?",
            "SELECT BegFirstShiftDate FROM DayDefinitions WHERE DayDefinitionID = ?",
            "SELECT COUNT(*) FROM CalendarDays c INNER JOIN DayDefinitions d ON c.DayDefinitionID = d.DayDefinitionID " +
                "WHERE c.CalendarID = ? AND c.[Month] = ? AND c.[Day] = ? AND d.DayType = ?",
            "SELECT COUNT(*) FROM CalendarDays c INNER JOIN DayDefinitions d ON c.DayDefinitionID = d.DayDefinitionID WHERE c.CalendarID = ? AND d.DayType = ?",
            "SELECT COUNT(*) FROM AttendanceTypes WHERE PredefinedCode = ?",
            "UPDATE AttendanceTypes SET PredefinedCode = ? WHERE AttendanceTypeID = (SELECT MIN(AttendanceTypeID) FROM AttendanceTypes WHERE Predefined = ? AND ToWorkTime = ? AND PeriodType = ?)",
            "SELECT PredefinedCode FROM AttendanceTypes WHERE AttendanceTypeID = ?",
            "SELECT Name FROM ControlPoints WHERE Address = ?",
            "SELECT COUNT(*) FROM CommunicationChannel WHERE `CommChannel#` = ?") { }

        /// <summary>
        /// Passed as the DayType that queries 3 and 4 count.
        /// </summary>
        private const int HolidayDayType = 2;
        private const string WorkCode = "WRK";

        /// <summary>
        /// All five read query 0 and differ only in the PredefinedCode they look up, OT1 to OT5.
        /// </summary>
        public int? GetOT1ID() => Value<int>(0, "OT1");
        public int? GetOT2ID() => Value<int>(0, "OT2");
        public int? GetOT3ID() => Value<int>(0, "OT3");
        public int? GetOT4ID() => Value<int>(0, "OT4");
        public int? GetOT5ID() => Value<int>(0, "OT5");
        /// <summary>
        /// Queries 1 and 2 each read one DayDefinitions row by its ID: the shift count here, and
        /// the first shift's start on the next line.
        /// </summary>
        public int? GetHowManyShiftsForThisDefId(int dayDefinitionID) => Value<int>(1, dayDefinitionID);
        public DateTime? GetFirstShiftTimeOfDayForThisDefId(int dayDefinitionID) => Value<DateTime>(2, dayDefinitionID);
        /// <summary>
        /// Counts the calendar's days at that month and day whose definition has DayType 2, so 0
        /// means there is none and 1 or more means there is such a day.
        /// </summary>
        public int? CheckIfTheHolidayExistsForThisCalendarIDAndDate(int calendarID, byte month, byte day) => Value<int>(3, calendarID, month, day, HolidayDayType);
        public int? GetHowManyHolidaysExistForThisCalendar(int calendarID) => Value<int>(4, calendarID, HolidayDayType);
        /// <summary>
        /// Counts the attendance types whose PredefinedCode is WRK.
        /// </summary>
        public int? CheckIfWorkPredefAttendanceTypeExist() => Value<int>(5, WorkCode);
        /// <summary>Marks the first predefined period type counted to work time as the work type.</summary>
        public int UpdatePredefinedWorkCode() => (int)Run(6, false, WorkCode, true, true, (byte)0);
        public string GetPredefinedCodeForAttendanceTypeID(int attendanceTypeID) => Text(7, attendanceTypeID);
        /// <summary>
        /// Looks up the control point's name by its Address, not by its ID.
        /// </summary>
        public string GetReaderNameByReaderAddress(int address) => Text(8, address);
        /// <summary>
        /// The column name holds a #, so the query quotes it with backticks.
        /// </summary>
        public int? GetHowManySuchSubsystems(int commChannelNo) => Value<int>(9, commChannelNo);
    }
}
