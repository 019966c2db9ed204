/*
 * An NUnit acceptance fixture that feeds one employee's calendar, attendance-type table and clock
 * events into an ICalculationEngine. It then checks how many missing entries and missing exits the
 * engine's work history reports. Each test calls SetupEmployee to fill the instance fields, then
 * SetupTest to wrap those fields in a TaWorkPeriod, then CalculateWorkResults, and only then reads
 * WorkHistory. The period covers 30 June to 2 July 2014. Only 1 July has a calendar definition,
 * and its entry event is flagged deleted. Against that input, one test expects one missing entry
 * and the other expects no missing exit.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Both tests build the same input from scratch, so they differ only in which count of the
    /// resulting work history they assert on. The fields below are shared between the setup helpers
    /// and the tests rather than passed as arguments, so the call order inside each test matters.
    /// </summary>
    [TestFixture]
    public class AndrzejBasiura_AcceptanceTest2014_08_0612_09
    {
        /// <summary>
        /// Employee built in SetupEmployee; the same object is also set as AnEmployee on every
        /// event and placed into the work period by SetupTest.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the calculated range, set to 30 June 2014 00:00:00 by SetupEmployee; SetupTest
        /// moves it back one day before handing it to the engine.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the calculated range, set to 2 July 2014 23:59:59 by SetupEmployee; SetupTest
        /// moves it forward one day before handing it to the engine.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Public holidays for the period; SetupEmployee leaves this list empty, so no day in the
        /// range is marked as a holiday.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the employee, seven in total, filled in date order by SetupEmployee.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Absences for the period; left empty, so every day is judged only from the calendar and
        /// the events.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type table with 30 entries, filled by setupAttendanceTypes, which
        /// SetupEmployee calls.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs for the period; left empty by SetupEmployee.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine instance created once in the constructor. NUnit builds one fixture object for the
        /// class by default, so both tests run on this same instance and each recalculates before
        /// reading its history.
        /// </summary>
        private ICalculationEngine calculationEngine;
        private TaWorkPeriod workPeriod;


        /// <summary>
        /// Exposes the engine to the tests; the setter lets another ICalculationEngine replace the
        /// default one created in the constructor.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            set { calculationEngine = value; }
            get { return calculationEngine; }
        }

        /// <summary>
        /// Holds the period last built by SetupTest; the tests pass it to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return workPeriod; }
            set { workPeriod = value; }
        }

        /// <summary>
        /// Picks the concrete engine under test; every test in the class runs against
        /// RmDrataraTaCalculationEngine unless CalculationEngine is reassigned.
        /// </summary>
        public AndrzejBasiura_AcceptanceTest2014_08_0612_09()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Reads the fields filled by SetupEmployee, so it must run after that method. With unset
        /// fields, _fromDateTime would be DateTime.MinValue, and AddDays(-1) on it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The bounds are widened by one day on each side. For example, 30 June 00:00:00
            // becomes 29 June 00:00:00 and 2 July 23:59:59 becomes 3 July 23:59:59, so the engine
            // sees the days just around the checked range as well.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Builds the attendance-type table the engine receives as AttendanceTypes. Period-type
        /// entries carry a BeginEventId, while Day-type entries use -1 because they have no
        /// starting event. Ids run 1 to 24 and then 32 to 37.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list on each call, so calling SetupEmployee again does not append a second
            // copy of the table.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Work type; its BeginEventId 25 equals the EventTypeId of the entry events added in
            // SetupEmployee, and it counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 25,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Off-work type; its BeginEventId 26 equals the EventTypeId of the exit events, and
            // ToWorkTime is false, so time of this type is not work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 26,
                PredefinedCode = "OWR",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Business exit; counted as work time even though the employee leaves.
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

            // Breakfast type; ToWorkTime is true, unlike the lunch break below. The calendar day
            // limits this type with a 17-minute maximum constraint.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = 76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 28,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Lunch break; ToWorkTime is false, so time of this type is excluded from work time.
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

            // First of four overtime levels with codes N1 to N4; all are counted as work time. The
            // calendar day's overtime interval refers to this entry by id 6.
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

            // Code N5 with predefined code OT5, but unlike N1 to N4, ToWorkTime is false.
            _attendancetypes.Add(new TaAttendancePeriod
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
            });

            // ToWorkTime is false for this type.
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

            // First Day-type entry; from here to id 22 every entry has PeriodType Day and
            // BeginEventId -1.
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

            // ToWorkTime is false for this Day-type absence, as for id 12.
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

            // Day-type entry that still counts toward work time.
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

            // The only Day-type entry from 14 to 22 whose ToWorkTime is false.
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
                Color = 119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Back to Period types; this one starts on event 12 and counts as work time.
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

            // Ids jump from 24 to 32 here; the five entries 32 to 36 start on events 13 to 17 and
            // all count as work time.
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
                Name = "Użytkownika2",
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
                Name = "Użytkownika5",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Last entry, starting on event 29; its PredefinedCode is left empty, unlike every
            // other entry.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 37,
                Code = "PPP",
                Name = "praca po przerwie",
                ShortName = "",
                Color = 15,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 29,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

        }

        /// <summary>
        /// Single entry point that fills every field SetupTest reads: range, employee with a
        /// one-day calendar, attendance types, events, and the empty absence, holiday and pair
        /// lists.
        /// </summary>
        private void SetupEmployee()
        {

            // The checked range spans three calendar days: 30 June, 1 July and 2 July 2014.
            this._fromDateTime = new DateTime(2014, 06, 30, 0, 0, 0);
            this._toDateTime = new DateTime(2014, 07, 02, 23, 59, 59);
            // Employment and dismissal dates are DateTime.MinValue. The calendar's day list starts
            // empty and receives only the 1 July definition below, so 30 June and 2 July have no
            // day definition.
            this._employee = new TaEmployee
            {
                EmployeeId = 362,
                EmployeeTaid = "1353",
                LastName = "Nowicki",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 4,
                    CalendarName = "Produkcja",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 24,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Definition for 1 July: a shifted work day with an 8-hour norm and three 8-hour
            // shifts. StartWork is DateTime.MinValue and EndWork is exactly one day later. Begin
            // and end precision are 15 with margins of 1.
            var workDay20140701 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2014, 7, 1),
                DayDefinitionId = 6,
                Code = "3Z",
                Name = "3-zmianowy roboczy",
                ColorCode = 39,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 7, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 7, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 15,
                EndWorkPrecision = 15,
                BeginWorkMargin = 1,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Single overtime interval for the day, typed with a fresh copy of the N1 entry from
            // the table (id 6).
            workDay20140701.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 01, 30, 8, 0, 0),
                EndInterval = new DateTime(2014, 01, 30, 0, 30, 0),
                AttendanceType = new TaAttendancePeriod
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
                Trim = false
            });

            // First shift, 07:00 to 15:00, which is 8 hours and matches WorkHoursNorm. Only the
            // clock times matter here, as the dates are 2001. The attendance type is a new object
            // equal in values to table entry 1, not a reference to it.
            workDay20140701.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 7, 0, 0),
                EndInterval = new DateTime(2001, 1, 1, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // Second shift, 15:00 to 23:00, starts exactly where the first ends.
            workDay20140701.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 15, 0, 0),
                EndInterval = new DateTime(2001, 1, 1, 23, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // Third shift, 23:00 to 07:00, crosses midnight. Its end therefore falls on 2 January
            // 2001, which keeps the interval at a positive 8 hours instead of ending before it
            // begins.
            workDay20140701.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 23, 0, 0),
                EndInterval = new DateTime(2001, 1, 2, 7, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // Maximum constraint on breakfast (type id 4) of 17 minutes per day; ActualValue
            // starts null.
            workDay20140701.ListNormativeMaxConstraints.Add(new TaConstraint
            {
                AttendancePeriod = new TaAttendancePeriod
                {
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = 76,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 28,
                    PredefinedCode = "SN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                TimeValue = new TimeSpan(0, 17, 00),
                ActualValue = null,
                Trim = false
            });

            // Attaches the only day definition to the employee's calendar; the other days of the
            // range have none.
            this._employee.Calendar.CalendarDays.Add(workDay20140701);

            // Builds the attendance-type table after the employee, since it replaces
            // _attendancetypes with a new list.
            this.setupAttendanceTypes();

            // Seven events: an entry and exit on 30 June, an entry (deleted), breakfast and exit
            // on 1 July, and an entry and exit on 2 July. All except the breakfast use controller
            // "7".
            this._events = new List<TaEvent>();
            // 30 June entry at 06:53:20; together with the 15:02:20 exit it forms a complete pair
            // for a day that has no calendar definition.
            _events.Add(new TaEvent
            {
                EventID = 144863,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Hala",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 6, 30, 6, 53, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 25,
                    EventCode = 50,
                    EventName = "RCP - Poczatek pracy",
                    Predefined = true,
                    PredefinedCode = "CEN"
                }
            });

            // 30 June exit at 15:02:20, type 26.
            _events.Add(new TaEvent
            {
                EventID = 144991,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Hala",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 6, 30, 15, 2, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 26,
                    EventCode = 51,
                    EventName = "RCP - Koniec pracy",
                    Predefined = true,
                    PredefinedCode = "CEX"
                }
            });


            // 1 July entry at 06:53:10, the only event flagged IsDeleted. If the engine skips
            // deleted events, 1 July is left with a breakfast at 14:01:30 and an exit at 15:03:30
            // but no entry. The first test's expected count of one missing entry corresponds to
            // that case.
            _events.Add(new TaEvent
            {
                EventID = 145172,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Hala",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 6, 53, 10),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 25,
                    EventCode = 50,
                    EventName = "RCP - Poczatek pracy",
                    Predefined = true,
                    PredefinedCode = "CEN"
                }
            });

            // Breakfast event on 1 July at 14:01:30 from controller "6", the only event not from
            // controller "7". Its EventID 168607 is higher than those of later-dated events, so
            // ids do not follow event time.
            _events.Add(new TaEvent
            {
                EventID = 168607,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "6",
                    Address = 0,
                    Name = "RCP_Biurowiec",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 14, 1, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                    PredefinedCode = "SN"
                }
            });

            // 1 July exit at 15:03:30. It is present and not deleted, which matches the second
            // test's expectation of zero missing exits.
            _events.Add(new TaEvent
            {
                EventID = 152736,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Hala",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 15, 3, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 26,
                    EventCode = 51,
                    EventName = "RCP - Koniec pracy",
                    Predefined = true,
                    PredefinedCode = "CEX"
                }
            });

            // 2 July entry at 06:53:20; with the 15:07:00 exit it gives this day a complete pair.
            _events.Add(new TaEvent
            {
                EventID = 152915,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Hala",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 2, 6, 53, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 25,
                    EventCode = 50,
                    EventName = "RCP - Poczatek pracy",
                    Predefined = true,
                    PredefinedCode = "CEN"
                }
            });

            // 2 July exit at 15:07:00, the last event of the range.
            _events.Add(new TaEvent
            {
                EventID = 153078,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Hala",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 2, 15, 7, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 26,
                    EventCode = 51,
                    EventName = "RCP - Koniec pracy",
                    Predefined = true,
                    PredefinedCode = "CEX"
                }
            });


            // Empty absence, holiday and pair lists, so SetupTest never passes a null list for
            // these and no absence or holiday changes the result.
            this._absences = new List<TAAbsence>();
            this._holidays = new List<TaHoliday>();
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Runs the full pipeline on the fixed input and expects exactly one missing entry across
        /// the whole work history, not only on 1 July.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_07_01_HasMissingEntry()
        {
            // Must come before SetupTest, which reads the fields filled here.
            SetupEmployee();

            SetupTest();

            // Runs the calculation on the freshly built period; WorkHistory is read only after
            // this call so it reflects this input.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            // The count covers the whole history the engine returns for the widened period, so an
            // extra day reported as missing an entry would make the assertion fail.
            var missingEntryCount = workHistory.GetHowManyMissingEntries();

            Assert.AreEqual(1, missingEntryCount);
        }

        /// <summary>
        /// Same input as the first test; expects the history to report no missing exit, since every
        /// day with events ends with a non-deleted exit.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_07_01_DoesNotHaveMissingExit()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            // The variable holds the result of GetHowManyMissingExits, counted over the whole work
            // history.
            var missingEntryCount = workHistory.GetHowManyMissingExits();

            Assert.AreEqual(0, missingEntryCount);
        }
    }
}
