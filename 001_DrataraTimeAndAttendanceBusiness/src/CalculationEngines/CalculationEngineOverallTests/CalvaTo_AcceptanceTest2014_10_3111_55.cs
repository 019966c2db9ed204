/*
 * Builds the input for one employee, runs a time-and-attendance calculation engine over it, and
 * checks the resulting work history against fixed durations. SetupEmployee fills the shared fields
 * with a calendar day, an attendance type table, an entry and an exit stamp, two holidays, and
 * empty absence and pair lists. SetupTest then packs those fields into WorkPeriod. Each test calls
 * SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory in that order, and asserts one
 * duration from the history. The order matters because each step reads state that the step before
 * it left in the fields or in the engine.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates one instance of a fixture by default, so the engine made in the constructor is
    /// shared by all three tests. Each test still rebuilds its own input data before calculating.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2014_10_3111_55
    {
        /// <summary>
        /// Employee whose calendar and stamps drive the calculation. Each event also points to this
        /// same object through AnEmployee, so a change to it is seen from both places.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range, 2013-01-06 00:00. SetupTest moves it one day earlier before
        /// handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, 2013-01-08 23:59:59. SetupTest moves it one day later before
        /// handing it to the engine.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday dates in the range. Both 2013-01-06 and the calendar work day 2013-01-07 are
        /// listed.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock stamps for the employee: one entry and one exit, both on 2013-01-07.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so the expected totals rest only on the two stamps and the calendar day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table filled by setupAttendanceTypes. The attendance test sums Code
        /// "PR", which needs the entry with that code to be in this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty, but still passed to the engine as a list rather than null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. The public setter lets another ICalculationEngine be assigned before
        /// a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest replaces it on every test, so no test
        /// reuses an earlier test's WorkPeriod object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public CalvaTo_AcceptanceTest2014_10_3111_55()
        {
            // Created once per fixture instance rather than once per test, so all three tests call
            // the same engine object.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, because it only copies the fields that method sets. If
        /// called first, it would pass a null employee and null lists. It would also throw
        /// ArgumentOutOfRangeException, because default DateTime.MinValue.AddDays(-1) falls outside
        /// the DateTime range.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the range by one day on each side: 2013-01-06 00:00 becomes 2013-01-05 00:00,
            // and 2013-01-08 23:59:59 becomes 2013-01-09 23:59:59. The lists are assigned by
            // reference, so WorkPeriod and the fields share the same list objects.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(+1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Fills the table with 34 attendance types, whose ids run 1 to 24, 32 to 36 and 66 to 70.
        /// Every type whose PeriodType is Period carries a positive BeginEventId. All eleven Day
        /// types (ids 12 to 22) use -1.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list replaces any earlier one, so each call starts from an empty table instead
            // of appending duplicates.
            _attendancetypes = new List<TaAttendancePeriod>();

            // The type whose code the attendance test sums. Its BeginEventId 1 equals the
            // EventTypeId of the entry stamp built in SetupEmployee, and ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod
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
            });

            // Its BeginEventId 2 equals the EventTypeId of the exit stamp. Unlike "PR", it has
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            // Among the Period types, only this one, id 2 and id 11 have ToWorkTime false; every
            // other Period type sets it true.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Last type whose BeginEventId follows its AttendanceTypeId one-for-one (ids 1 to 11
            // map to event ids 1 to 11).
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            // First Day type. Like every Day type here, it has BeginEventId -1. Of the Day types,
            // only ids 12, 13 and 18 have ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            // Period types resume after the Day block. This one's BeginEventId 12 continues from
            // event ids 1 to 11, while id 24 below jumps to 18.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            // Ids 32 to 36 take BeginEventIds 13 to 17 in order.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            // Ids 66 to 70 leave PredefinedCode empty and take BeginEventIds 39 to 43 in order.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Sets every field that SetupTest reads: the date range, the employee with calendar,
        /// attendance types, events, absences, holidays and pairs. Each call creates fresh objects,
        /// so calling it at the start of every test resets all input.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers three calendar days, from 2013-01-06 00:00 to 2013-01-08 23:59:59.
            _fromDateTime = new DateTime(2013, 1, 6, 0, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 8, 23, 59, 59, 0);

            // The calendar starts with an empty CalendarDays list. Only 2013-01-07 gets a day
            // definition below, so 2013-01-06 and 2013-01-08 have none. EmploymentDate and
            // DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 10,
                EmployeeTaid = "001",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 13,
                    CalendarName = "Nienormowany",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Day definition for 2013-01-07, with flexible working time and an 8-hour norm.
            // StartWork to EndWork spans exactly 24 hours (2000-01-01 00:00 to 2000-01-02 00:00),
            // and DayDefBegin equals DayDefEnd at 06:00. Begin and end precision are both enabled
            // at 30, with margins of 5. The night window runs from 22:00 to 06:00. The Breaks,
            // Overtimes, Shifts and constraint lists are empty, not null.
            var dd2 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 7, 0, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2000, 1, 1, 6, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2000, 1, 1, 05, 00, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Without this line the calendar has no day definitions at all.
            _employee.Calendar.CalendarDays.Add(dd2);

            // Called here so the attendance table is rebuilt together with the rest of the input
            // on every test.
            setupAttendanceTypes();

            // A new list each call, so stamps from an earlier test are never carried over.
            _events = new List<TaEvent>();

            // Entry stamp at 2013-01-07 08:52:50. Its EventTypeId 1 matches the BeginEventId of
            // type "PR".
            _events.Add(new TaEvent
            {
                EventID = 9,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 7, 8, 52, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit stamp at 15:07:00 the same day, 6 h 14 min 10 s after the entry. Its
            // EventTypeId 2 matches the BeginEventId of type "PP".
            _events.Add(new TaEvent
            {
                EventID = 10,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 7, 15, 7, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // No absences, so nothing but the stamps covers the work day.
            _absences = new List<TAAbsence>();

            // Rebuilt each call, so holiday entries do not pile up across tests.
            _holidays = new List<TaHoliday>();

            // Holiday on 2013-01-06, the first day of the range, which has no calendar day
            // definition.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 6, 0, 0, 0)
            });

            // Holiday on 2013-01-07, the same date as the calendar work day and both stamps. The
            // tests still expect worked time on that date.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 7, 0, 0, 0)
            });

            // No attendance type pairs are defined for this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time for the range.
        /// </summary>
        [Test()]
        public void CalvaTo2013_01_06_2013_01_08IsWorkTimeOK()
        {
            // Input fields must be filled before SetupTest copies them into WorkPeriod.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory, which reads the results of this calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan CalcTimePeriod = history.GetCalcTimePeriod();
            // 6 h equals 09:00 to 15:00, the nearest half-hour marks inside the stamps 08:52:50
            // and 15:07:00. It is 14 min 10 s less than the raw gap.
            Assert.AreEqual(new TimeSpan(6, 0, 0), CalcTimePeriod);
        }

        /// <summary>
        /// Checks the total time between the stamps, as opposed to the calculated work time.
        /// </summary>
        [Test()]
        public void CalvaTo2013_01_06_2013_01_08IsTotalTimeOK()
        {
            // Same setup order as the other tests: fields first, then WorkPeriod.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory, which reads the results of this calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan timePeriod = history.GetTimePeriod();
            // 6 h 15 min equals the minute-level span from 08:52 to 15:07. The exact gap, counting
            // the entry's 50 seconds, is 6 h 14 min 10 s.
            Assert.AreEqual(new TimeSpan(6, 15, 0), timePeriod);
        }

        /// <summary>
        /// Checks the calculated time summed for attendance code "PR" alone.
        /// </summary>
        [Test()]
        public void CalvaTo2013_01_06_2013_01_08IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory, which reads the results of this calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();

            // "PR" is the type whose BeginEventId matches the entry stamp. Its sum is expected to
            // equal the overall work time of 6 h, so no other code takes part of that time.
            TimeSpan AttendanceCalcTimePeriod = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(6, 0, 0), AttendanceCalcTimePeriod);
        }
    }
}
