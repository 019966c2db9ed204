/*
 * Builds one fixed time-and-attendance scenario and checks that the calculation engine,
 * RmDrataraTaCalculationEngine unless another is assigned, reports no Sunday-and-holiday time for
 * it. The test method calls SetupEmployee, which fills the private fields: the employee, a
 * calendar with one three-shift day definition, the attendance type catalogue built by
 * setupAttendanceTypes, an entry and an exit event on that day, and one holiday on the day before.
 * SetupTest then copies those fields into a TaWorkPeriod widened by one day on each side. The
 * engine calculates that period, and the test reads the total from the work history and expects it
 * to be zero.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates the fixture and runs its single test. That test builds all of its state
    /// itself, with no [SetUp] method, so the fields hold whatever the last SetupEmployee call left
    /// in them.
    /// </summary>
    [TestFixture]
    public class WeldeMex_AcceptanceTest2015_02_2311_54
    {
        #region Variables
        /// <summary>
        /// This same TaEmployee instance is assigned to both events' AnEmployee and to
        /// WorkPeriod.Employee. Its Calendar holds the only day definition in the scenario.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight bounds set in SetupEmployee. SetupTest pads each bound by one day rather than
        /// using it as is.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// These lists are rebuilt on every SetupEmployee call: _holidays gets one entry, _events
        /// gets two, and _absences and _attendanceTypesPairs stay empty.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes and passed unchanged as WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        #region Properties
        /// <summary>
        /// The test calls CalculateWorkResults on this engine and then WorkHistory, in that order.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Holds the TaWorkPeriod that SetupTest builds and that the test passes to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        /// <summary>
        /// The fixture always uses RmDrataraTaCalculationEngine. The public setter lets another
        /// ICalculationEngine be assigned before the test runs.
        /// </summary>
        public WeldeMex_AcceptanceTest2015_02_2311_54() { CalculationEngine = new RmDrataraTaCalculationEngine(); }

        /// <summary>
        /// Must run after SetupEmployee, because it only copies the private fields. If it ran
        /// first, the lists would be null, and DateTime.MinValue.AddDays(-1.0) on the unset
        /// _fromDateTime would throw ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period is one day wider than the scenario bounds on each side. The two-day span
            // between the bounds grows to four days, starting a full day before the holiday's date
            // and ending at the midnight two days after the calendar workday.
            WorkPeriod = new TaWorkPeriod()
                {
                    Employee = _employee,
                    FromDateTime = _fromDateTime.AddDays(-1.0),
                    ToDateTime = _toDateTime.AddDays(1.0),
                    Holidays = _holidays,
                    EventsList = _events,
                    Absences = _absences,
                    AttendanceTypes = _attendancetypes,
                    AttendanceTypesPairs = _attendanceTypesPairs
                };
        }

        /// <summary>
        /// Builds a catalogue of 34 entries: ids 1 to 24, 32 to 36 and 66 to 70. Holiday and
        /// ToLeaveAllowance are false on every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Replaces any earlier list, so repeated SetupEmployee calls do not pile up duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // For ids 1 to 11, BeginEventId equals AttendanceTypeId. Later Period entries map to
            // other event ids.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 1,
Code = "PR",
Name = "Praca",
ShortName = "",
Color = 17,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 1,
PredefinedCode = "WRK",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            // ToWorkTime is false here and on ids 5, 10, 11, 12 and 18. Every other entry has it
            // true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 2,
Code = "PP",
Name = "Poza pracą",
ShortName = "",
Color = 154,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 2,
PredefinedCode = "OWR",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 3,
Code = "WS",
Name = "Wyjście służbowe",
ShortName = "",
Color = 111,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 3,
PredefinedCode = "WS",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 4,
Code = "SN",
Name = "Śniadanie",
ShortName = "",
Color = 76,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 4,
PredefinedCode = "SN",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 5,
Code = "PO",
Name = "Przerwa obiadowa",
ShortName = "",
Color = 77,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 5,
PredefinedCode = "LN",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 6,
Code = "N1",
Name = "Nadgodziny 1",
ShortName = "",
Color = 165,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 6,
PredefinedCode = "OT1",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 7,
Code = "N2",
Name = "Nadgodziny 2",
ShortName = "",
Color = 8,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 7,
PredefinedCode = "OT2",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 8,
Code = "N3",
Name = "Nadgodziny 3",
ShortName = "",
Color = 23,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 8,
PredefinedCode = "OT3",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 9,
Code = "N4",
Name = "Nadgodziny 4",
ShortName = "",
Color = 12,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 9,
PredefinedCode = "OT4",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            // The first overtime interval in SetupEmployee repeats these field values in its own
            // AttendanceType, as a separate object rather than a reference to this entry.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 10,
Code = "N5",
Name = "Czas na wyjście",
ShortName = "",
Color = 4,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 10,
PredefinedCode = "OT5",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 11,
Code = "ZP",
Name = "Zwolnienie się pracownika",
ShortName = "",
Color = 82,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 11,
PredefinedCode = "ODL",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
            // First Day-type entry. Ids 12 to 22 use TaAttendancePeriodType.Day with BeginEventId
            // -1, while every other entry is a Period type with a positive BeginEventId.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 12,
Code = "NN",
Name = "Nieobecność nieusprawiedliwiona",
ShortName = "",
Color = 10,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "NN",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 13,
Code = "NU",
Name = "Nieobecność usprawiedliwiona",
ShortName = "",
Color = 60,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "NU",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 14,
Code = "DE",
Name = "Delegacja",
ShortName = "",
Color = 62,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "DE",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 15,
Code = "UW",
Name = "Urlop wypoczynkowy",
ShortName = "",
Color = 113,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "UW",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 16,
Code = "UM",
Name = "Urlop macierzyński",
ShortName = "",
Color = 99,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "MTL",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 17,
Code = "UWY",
Name = "Urlop wychowawczy",
ShortName = "",
Color = 63,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "PTL",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 18,
Code = "UB",
Name = "Urlop bezpłatny",
ShortName = "",
Color = 115,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "UPL",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 19,
Code = "UO",
Name = "Urlop okolicznościowy",
ShortName = "",
Color = 167,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "OCL",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 20,
Code = "CH",
Name = "Zwolnienie chorobowe",
ShortName = "",
Color = 70,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "CH",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 21,
Code = "ONC",
Name = "Opieka nad członkiem rodziny",
ShortName = "",
Color = 136,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "ONC",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 22,
Code = "UWZ",
Name = "Urlop na żądanie",
ShortName = "",
Color = 125,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "UWZ",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            // Id 23 breaks the id-equals-event pattern: its BeginEventId is 12, and id 24 below
            // uses 18.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 23,
Code = "DYZ",
Name = "Dyżur",
ShortName = "",
Color = 121,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 12,
PredefinedCode = "DUT",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 24,
Code = "WSZ",
Name = "Wyjście służbowe z automatycznym zamknięciem",
ShortName = "",
Color = 134,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 18,
PredefinedCode = "WSZ",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            // Ids 25 to 31 are absent, so the list jumps from 24 to 32. Ids 32 to 36 map to
            // BeginEventId 13 to 17.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 32,
Code = "US1",
Name = "Użytkownika1",
ShortName = "",
Color = 84,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 13,
PredefinedCode = "US1",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 33,
Code = "US2",
Name = "Przerwa na karmienie",
ShortName = "",
Color = 86,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 14,
PredefinedCode = "US2",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 34,
Code = "US3",
Name = "Użytkownika3",
ShortName = "",
Color = 88,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 15,
PredefinedCode = "US3",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 35,
Code = "US4",
Name = "Użytkownika4",
ShortName = "",
Color = 92,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 16,
PredefinedCode = "US4",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 36,
Code = "US5",
Name = "Przerwa ",
ShortName = "",
Color = 94,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 17,
PredefinedCode = "US5",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            // Ids 66 to 70 are the only entries whose PredefinedCode is empty. Their BeginEventId
            // runs from 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 66,
Code = "S1",
Name = "Praca na Stanowisku 1",
ShortName = "",
Color = 49,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 39,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 67,
Code = "S2",
Name = "Praca na Stanowisku 2",
ShortName = "",
Color = 66,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 40,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 68,
Code = "S3",
Name = "Praca na Stanowisku 3",
ShortName = "",
Color = 80,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 41,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 69,
Code = "PNP",
Name = "Przerwa na papierosa",
ShortName = "",
Color = 52,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 42,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod()
            {
AttendanceTypeId = 70,
Code = "P15",
Name = "Przerwa do 15 min",
ShortName = "",
Color = 51,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 43,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
        }

        /// <summary>
        /// Fills every field SetupTest reads, in this order: bounds, employee with calendar, the
        /// single day definition and its intervals, attendance types, events, absences, holidays
        /// and pairs.
        /// </summary>
        private void SetupEmployee()
        {
            // The bounds are two midnights two days apart. The first falls on the holiday date
            // added at the end of this method, and the second is the midnight after the only
            // calendar workday.
            _fromDateTime = new DateTime(2013, 1, 6, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 8, 0, 0, 0);
            // CalendarDays starts empty and receives exactly one day definition below.
            // EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee()
                        {
                            EmployeeId = 3,
                            EmployeeTaid = "004",
                            LastName = "Testowy",
                            FirstName = "Pracownik",
                            Calendar =
                             new TaCalendar()
                                {
                                    CalendarId = 14,
                                    CalendarName = "Produkcja I",
                                    CalendarYear = 2013,
                                    CalendarDays = new List<TaCalendarWorkDayDef>()
                                },
                            Groupid = 2,
                            EmploymentDate = DateTime.MinValue,
                            DismissDate = DateTime.MinValue
                        };

            // Three-shift day definition for the day between the bounds. StartWork to EndWork runs
            // from 00:00 to 00:00 of the next day, 24 hours, on a fixed reference date. The night
            // window is given by the clock times 22:00 and 06:00; both DateTime values share one
            // date, so the end value is earlier than the begin value. WorkHoursNorm of 8 hours
            // equals each shift's length. SunAndHolidayCountBegin carries 06:00, the same clock
            // time as BegEndWorkHour and the first shift's start.
            TaCalendarWorkDayDef workday = new TaCalendarWorkDayDef()
                                               {
                                                   WorkDayDate
                                                       =
                                                       new DateTime(2013, 1
                                                                          , 7, 0
                                                                          , 0, 0),
                                                   DayDefinitionId = 23,
                                                   Code = "DR1",
                                                   Name
                                                       = "Dzień roboczy 3 zmiany"
                                                   ,
                                                   ColorCode = 100,
                                                   WorkDayType
                                                       =
                                                       TaWorkDayType.WorkDay,
                                                   WorkingTimeType
                                                       =
                                                       TaWorkingTimeType.
                                                       Shifted,
                                                   DayDefBegin =
                                                       DateTime.MinValue,
                                                   DayDefEnd = DateTime.
                                                                   MinValue,
                                                   StartWork =
                                                       new DateTime(2001, 1, 1
                                                                        , 0, 0,
                                                                    0),
                                                   EndWork =
                                                       new DateTime(2001, 1, 2
                                                                        , 0, 0,
                                                                    0),
                                                   TimeForExit = 90,
                                                   LaterExitTime =
                                                       DateTime.MinValue,
                                                   EarlierEntryTime
                                                       =
                                                       DateTime.MinValue,
                                                   OvertimeCalcType = 1,
                                                   WorkHoursNorm =
                                                       new TimeSpan(8, 0, 0),
                                                   NightTimeBegin
                                                       =
                                                       new DateTime(2001, 1, 1
                                                                        , 22, 0
                                                                        , 0),
                                                   NightTimeEnd =
                                                       new DateTime(2001, 1, 1
                                                                        , 6, 0
                                                                        , 0),
                                                   NumberOfShifts = 0,
                                                   BegFirstShiftDate =
                                                       DateTime.MinValue,
                                                   BegEndWorkHour =
                                                       new DateTime(2001, 1, 1
                                                                        , 6, 0
                                                                        , 0),
                                                   BeginWorkPrecisionEnabled
                                                       =
                                                       true,
                                                   EndWorkPrecisionEnabled
                                                       =
                                                       true,
                                                   BeginWorkPresision = 30,
                                                   EndWorkPrecision = 30,
                                                   BeginWorkMargin = 5,
                                                   EndWorkMargin = 5,
                                                   DelayAfterTime =
                                                       DateTime.MinValue,
                                                   EarlierExitBeforeTime
                                                       =
                                                       DateTime.MinValue,
                                                   SunAndHolidayCountBegin
                                                       =
                                                       new DateTime(2006, 11
                                                                          , 20,
                                                                    6, 0, 0),
                                                   Breaks =
                                                       new
                                                       List<TaAttendanceInterval>
                                                       (),
                                                   Overtimes =
                                                       new
                                                       List<TaAttendanceInterval>
                                                       (),
                                                   Shifts =
                                                       new
                                                       List<TaAttendanceInterval>
                                                       (),
                                                   ListNormativeMinConstraints
                                                       =
                                                       new
                                                       List<TaConstraint
                                                       >(),
                                                   ListNormativeMaxConstraints
                                                       =
                                                       new
                                                       List<TaConstraint
                                                       >()
                                               };
            // This first overtime interval has equal BeginInterval and EndInterval, so it spans no
            // time. It lies on a date other than the day definition's and uses the N5 type, whose
            // ToWorkTime is false.
            workday.Overtimes.Add(new TaAttendanceInterval()
            {
            AttType = TaIntervalType.TaOvertime,
            BeginInterval = new DateTime(2013, 2, 4, 8, 0, 0),
            EndInterval = new DateTime(2013, 2, 4, 8, 0, 0),
            AttendanceType = new TaAttendancePeriod()
                {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Czas na wyjście",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
                },
            Trim = false}
            );
            // The second overtime spans 30 minutes, from 08:00 to 08:30. Its N1 type is a
            // field-by-field copy of catalogue id 6.
            workday.Overtimes.Add(new TaAttendanceInterval()
            {
            AttType = TaIntervalType.TaOvertime,
            BeginInterval = new DateTime(2015, 2, 23, 8, 0, 0),
            EndInterval = new DateTime(2015, 2, 23, 8, 30, 0),
            AttendanceType = new TaAttendancePeriod()
                {
                AttendanceTypeId = 6,
                Code = "N1",
                Name = "Nadgodziny 1",
                ShortName = "",
                Color = 165,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                PredefinedCode = "OT1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
                },
            Trim = false}
            );
            // The three shifts cover 06:00–14:00, 14:00–22:00 and 22:00–06:00, on the same
            // reference date as SunAndHolidayCountBegin. Each lasts 8 hours, and together they
            // form a contiguous 24 hours. Each shift gets its own TaAttendancePeriod copy of type
            // id 1.
            workday.Shifts.Add(new TaAttendanceInterval()
            {
            AttType = TaIntervalType.TaShift,
            BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0),
            EndInterval = new DateTime(2006, 11, 20, 14, 0, 0),
            AttendanceType = new TaAttendancePeriod()
                {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
                },
            Trim = false}
            );
            workday.Shifts.Add(new TaAttendanceInterval()
            {
            AttType = TaIntervalType.TaShift,
            BeginInterval = new DateTime(2006, 11, 20, 14, 0, 0),
            EndInterval = new DateTime(2006, 11, 20, 22, 0, 0),
            AttendanceType = new TaAttendancePeriod()
                {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
                },
            Trim = false}
            );
            // The night shift crosses midnight: its EndInterval is 06:00 on the following day, so
            // 22:00 to 06:00 gives a positive 8-hour span.
            workday.Shifts.Add(new TaAttendanceInterval()
            {
            AttType = TaIntervalType.TaShift,
            BeginInterval = new DateTime(2006, 11, 20, 22, 0, 0),
            EndInterval = new DateTime(2006, 11, 21, 6, 0, 0),
            AttendanceType = new TaAttendancePeriod()
                {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
                },
            Trim = false}
            );

            // Added only after its intervals are filled. The calendar holds just this day, so the
            // holiday's date and the padding days have no day definition.
            _employee.Calendar.CalendarDays.Add(workday);

            // Attendance types are built here, so a single SetupEmployee call prepares every list
            // SetupTest reads.
            setupAttendanceTypes();
            // Two clock events on the workday, in time order: an entry at 05:52:50 and an exit at
            // 14:07:00. The entry is 7 min 10 s before the first shift's 06:00 start and the exit
            // 7 min after its 14:00 end, so the span between them is 8 h 14 min 10 s.
            _events = new List<TaEvent>();
            // The entry event uses event type id 1 with PredefinedCode WE, at control point TAID
            // 3.
            _events.Add(new TaEvent()
                        {
                            EventID = 145,
                            AnEmployee = _employee,
                            EventController =
                             new TaControlPoint()
                                {
                                    ControlPointId
                                        = 0,
                                    ControlPointTaid
                                        = "3",
                                    Address
                                        = 0,
                                    Name
                                        = "Wejście Produkcja",
                                    IsActive
                                        =
                                        false,
                                    AttypeId
                                        = 0,
                                    IpAddress
                                        = "",
                                    IpPort
                                        = 0
                                },
                            EventDate = new DateTime(2013, 1, 7,
                                                     5, 52,
                                                     50),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                     {
                                         EventTypeId = 1,
                                         EventCode = 0,
                                         EventName = "Wejście",
                                         Predefined = true,
                                         PredefinedCode = "WE"
                                     }
                        });
            // The exit event uses event type id 2 with EventCode 16 and PredefinedCode WY, at
            // control point TAID 4. It carries the same _employee reference as the entry.
            _events.Add(new TaEvent()
                        {
                            EventID = 146,
                            AnEmployee = _employee,
                            EventController =
                                new TaControlPoint()
                                {
                                    ControlPointId = 0,
                                    ControlPointTaid = "4",
                                    Address = 0,
                                    Name = "Wyjście Produkcja",
                                    IsActive = false,
                                    AttypeId = 0,
                                    IpAddress = "",
                                    IpPort = 0
                                },
                            EventDate = new DateTime(2013, 1, 7, 14, 7, 0),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                     {
                                         EventTypeId = 2,
                                         EventCode = 16,
                                         EventName = "Wyjście",
                                         Predefined = true,
                                         PredefinedCode = "WY"
                                     }
                        });
            // Empty: the scenario has no absences, but the list is non-null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            // The only holiday falls on _fromDateTime's date, the day before the calendar workday.
            // The entry at 05:52:50 comes on the following day, after that date's midnight.
            _holidays.Add(new TaHoliday()
                          {
                              HolidayName = "Święto Trzech Króli",
                              HolidayDate = new DateTime(2013, 1, 6,
                                                         0, 0,
                                                         0)
                          });

            // No attendance type pairs are configured; the list is empty rather than null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects zero Sunday-and-holiday time. All clocked time lies on the day after the
        /// holiday, even though the entry comes before the 06:00 clock time of
        /// SunAndHolidayCountBegin.
        /// </summary>
        [Test]
        public void WeldeMex2013_01_06_2013_01_08IsSunAndholidayOK()
        {
            // The order matters: SetupEmployee fills the fields that SetupTest then copies into
            // WorkPeriod.
            SetupEmployee();
            SetupTest();
            // The engine receives the whole padded period. Any return value is ignored, and
            // results are read back through WorkHistory on the next line.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // GetSunAndHolidays gives the Sunday-and-holiday total for the history as one
            // TimeSpan.
            TimeSpan isSunAndHoliday = history.GetSunAndHolidays();
            // new TimeSpan() equals TimeSpan.Zero, so any nonzero duration fails the test, for
            // example the 7 min 10 s between the entry and 06:00.
            Assert.AreEqual(new TimeSpan(), isSunAndHoliday);
        }
    }
}
