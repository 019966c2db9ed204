/*
 * Runs one acceptance scenario through the calculation engine and checks two totals in its
 * results. The scenario has one employee with a three-shift calendar day, nine clock events spread
 * over two days, and a holiday. Each test first calls SetupEmployee, which fills the private
 * fields with the employee, calendar, attendance types, events, absences, holidays and type pairs.
 * It then calls SetupTest, which packs those fields into a TaWorkPeriod one day wider at each end,
 * passes that period to CalculateWorkResults, and reads a duration from WorkHistory. The fields
 * are the only state passed between these steps, so the calls must run in that order.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using System;
    using System.Collections.Generic;
    using NUnit.Framework;
    using Dratara.TimeAndAttendance.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;

    /// <summary>
    /// NUnit creates one instance of a fixture by default, so both tests share the engine made in
    /// the constructor and the private fields below. Each test rebuilds every field before
    /// computing, so neither test depends on inputs left by the other.
    /// </summary>
    [TestFixture]
    public class WeldeMex_AcceptanceTest2015_04_0914_58
    {
        /// <summary>
        /// Public and settable, so code holding the fixture can replace the engine before a test
        /// runs. The constructor assigns the default concrete engine, and both tests call
        /// CalculateWorkResults and then WorkHistory on whatever object is held here.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest builds a new period on every call from
        /// the fields below, so it reflects whatever SetupEmployee last stored in them.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Test employee. Its calendar holds the only day definition in the scenario, and every
        /// event in _events points back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario, set in SetupEmployee to midnight of the holiday. SetupTest moves
        /// it one day earlier when building the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario, 23:59 on the third day. SetupTest moves it one day later when
        /// building the period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holds one holiday, dated on the same day as _fromDateTime.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Nine clock events in ascending time order, two of them flagged IsDeleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Passed as an empty list rather than null, so the scenario has no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The 34 attendance types built by setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Passed as an empty list, so the scenario defines no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        
        public WeldeMex_AcceptanceTest2015_04_0914_58()
        {
            // Only the engine is created here. All input data is built later, per test, by
            // SetupEmployee and SetupTest.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the fields into a new TaWorkPeriod, so SetupEmployee must run first, or Employee
        /// and all the lists are null. The lists are reference types, so assigning them shares the
        /// same objects with the fields. A change made to a field list after this call also shows
        /// in WorkPeriod.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // Worked window: _fromDateTime at midnight of the holiday becomes midnight of the day
            // before it, and _toDateTime at 23:59 on the third day becomes 23:59 on the day after
            // it. The period therefore spans five calendar days, while all events fall on the
            // second and third of them.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Builds the 34 attendance types that the period offers the engine. Ids run 1 to 24, 32 to
        /// 36 and 66 to 70, with gaps between those ranges. Period entries have a positive
        /// BeginEventId, and Day entries, ids 12 to 22, use -1. ToWorkTime is false only for ids 2,
        /// 5, 11, 12 and 18. Holiday and ToLeaveAllowance are false and ShortName is empty on every
        /// entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running SetupEmployee again replaces the types instead
            // of appending duplicates.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Entry 1, code PR, predefined WRK, counts toward work time. Its BeginEventId 1 equals
            // the EventTypeId of the entry events in SetupEmployee. The shift intervals there
            // carry their own separate objects with these same values, not this instance.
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
                ToLeaveAllowance = false
            });
            // Entry 2, predefined OWR, one of the five types with ToWorkTime false. Its
            // BeginEventId 2 equals the EventTypeId of the plain exit events in SetupEmployee.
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
                ToLeaveAllowance = false
            });
            // Entry 3, code WS, counts toward work time. It is distinct from entry 24 (WSZ): the
            // two have different ids and a different BeginEventId (3 versus 18).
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
                ToLeaveAllowance = false
            });
            // Entry 4, code SN, counts toward work time, unlike entry 5 that follows it.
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
                ToLeaveAllowance = false
            });
            // Entry 5, predefined LN, has ToWorkTime false.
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
                ToLeaveAllowance = false
            });
            // Entries 6 to 10 carry predefined codes OT1 to OT5 and BeginEventId 6 to 10, and all
            // count toward work time. The day definition's overtime interval holds a separate copy
            // of this entry 6.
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
            // Entry 10, last of the overtime codes.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Entry 11, predefined ODL, ToWorkTime false. This is the last entry whose
            // BeginEventId equals its AttendanceTypeId.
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
                ToLeaveAllowance = false
            });
            // Entry 12 is the first of the Day entries (ids 12 to 22), which have PeriodType Day
            // and BeginEventId -1. NN has ToWorkTime false. The following NU entry differs in id,
            // codes, colour and that flag, which is true there.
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
                ToLeaveAllowance = false
            });
            // Entry 13, NU, a Day entry that counts toward work time.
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
            // Entry 18, predefined UPL, is the only Day entry other than entry 12 with ToWorkTime
            // false.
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
            // Entry 21, predefined ONC, a Day entry that counts toward work time.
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
                ToLeaveAllowance = false
            });
            // Entry 22, last of the Day entries.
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
                ToLeaveAllowance = false
            });
            // Entry 23 returns to PeriodType Period, with BeginEventId 12. From here on
            // BeginEventId no longer equals AttendanceTypeId.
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
                ToLeaveAllowance = false
            });
            // Entry 24, code and predefined code WSZ, is the code passed to
            // GetAttendanceSumCalcTimePeriod in the second test. Its BeginEventId 18 equals the
            // EventTypeId of the 17:00 event in SetupEmployee, the only event of that type.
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
                ToLeaveAllowance = false
            });
            // Ids jump from 24 to 32. Entries 32 to 36 carry codes US1 to US5 and BeginEventId 13
            // to 17, and all count toward work time.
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
            // Entry 36: the Name value ends with a trailing space, kept as is.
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
                ToLeaveAllowance = false
            });
            // Entries 66 to 70 have an empty PredefinedCode and BeginEventId 39 to 43. No event in
            // SetupEmployee uses these event type ids.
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
            // Entry 70, last in the list, BeginEventId 43.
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
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Fills every input field of the scenario and must run before SetupTest. Besides the
        /// employee, it builds one calendar day definition with three eight-hour shifts and calls
        /// setupAttendanceTypes. It then creates the events, an empty absence list, one holiday and
        /// an empty pair list. Every call makes new objects, so each test works on fresh inputs.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight of the holiday, the first day of the scenario.
            _fromDateTime = new DateTime(2013, 01, 01, 00, 00, 00);
            // 23:59 on the third day rather than midnight of the fourth. The 23:01 exit on the
            // third day still falls before it.
            _toDateTime = new DateTime(2013, 01, 03, 23, 59, 00);
            // The calendar starts with an empty CalendarDays list, which receives the single day
            // definition below. EmploymentDate and DismissDate are both left at DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar()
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
            // Day definition for the second day only; the holiday and the third day get none.
            // StartWork and EndWork are exactly 24 hours apart, and the three shifts below fill
            // that span end to end. WorkHoursNorm is 8 hours, the value the first test expects.
            // NightTimeBegin is 22:00 and NightTimeEnd 06:00 on the same date, so the end precedes
            // the begin by clock. Both precision flags are false, though precision values of 30
            // and margins of 5 and 25 are still set.
            var workdaydef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 02, 00, 00, 00),
                DayDefinitionId = 23,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = 100,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01, 00, 00, 00),
                EndWork = new DateTime(2001, 01, 02, 00, 00, 00),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(08, 00, 00),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 00, 00),
                NightTimeEnd = new DateTime(2001, 01, 01, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 06, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 06, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>() { },
                Shifts = new List<TaAttendanceInterval>() { },
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // One overtime interval whose BeginInterval equals EndInterval, a zero-length span. It
            // is tagged with a fresh N1 attendance type object rather than the entry in
            // _attendancetypes.
            workdaydef.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2013, 02, 04, 08, 0, 0),
                EndInterval = new DateTime(2013, 02, 04, 08, 0, 0),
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
                Trim = false,
            });
            // First shift, 06:00 to 14:00, eight hours. Its date differs from WorkDayDate, so only
            // its clock span lines up with the events.
            workdaydef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 06, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 14, 00, 00),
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
                Trim = false,
            });
            // Second shift, 14:00 to 22:00, eight hours. The second day's events at 14:00, 15:00,
            // 16:00 and 17:00 all fall within this clock span.
            workdaydef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 14, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 22, 00, 00),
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
                Trim = false,
            });
            // Third shift, 22:00 to 06:00 on the next calendar date, so it crosses midnight. The
            // three shifts together total 24 hours.
            workdaydef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 22, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 06, 00, 00),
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
                Trim = false,
            });
            // Attaches the definition as the only entry of CalendarDays.
            _employee.Calendar.CalendarDays.Add(workdaydef);
            // The attendance types are built inside SetupEmployee, so SetupTest sees them only if
            // SetupEmployee ran first.
            setupAttendanceTypes();
            // Events are added in ascending time order, but their EventID values are not in that
            // order: 828 to 832 lie between 139 and 140, and 829 comes after 141. Every controller
            // has ControlPointId 0 and differs only by ControlPointTaid and Name.
            _events = new List<TaEvent>();
            // Entry at 13:54:30 on the second day, flagged IsDeleted. It is followed five and a
            // half minutes later by a non-deleted entry at a different controller.
            _events.Add(new TaEvent()
            {
                EventID = 139,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 0,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 02, 13, 54, 30),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                },
            });
            // Non-deleted entry at 14:00 on the second day, the start of the 14:00 to 22:00 shift.
            // EventTypeId 1 matches BeginEventId 1 of attendance type PR.
            _events.Add(new TaEvent()
            {
                EventID = 828,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 02, 14, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                },
            });
            // Plain exit at 15:00, one hour after the 14:00 entry. EventTypeId 2 with EventCode 16
            // is the same type used by every WY event in this list.
            _events.Add(new TaEvent()
            {
                EventID = 830,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 02, 15, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                },
            });
            // Re-entry at 16:00, one hour after the 15:00 exit.
            _events.Add(new TaEvent()
            {
                EventID = 831,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 02, 16, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                },
            });
            // Exit at 17:00 with EventTypeId 18, EventCode 150 and predefined code WSZ, the only
            // event of that type. On this day it is followed only by the deleted 22:00:40 exit.
            // The next non-deleted event is the entry at 13:49:50 on the third day.
            _events.Add(new TaEvent()
            {
                EventID = 832,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 02, 17, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                    PredefinedCode = "WSZ"
                },
            });
            // Exit at 22:00:40, forty seconds after the second shift's clock end, flagged
            // IsDeleted.
            _events.Add(new TaEvent()
            {
                EventID = 140,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 0,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 02, 22, 00, 40),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                },
            });
            // Entry at 13:49:50 on the third day, a day with no calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 141,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 0,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 03, 13, 49, 50),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                },
            });
            // Exit at 15:00 on the third day.
            _events.Add(new TaEvent()
            {
                EventID = 829,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 03, 15, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                },
            });
            // Exit at 23:01 on the third day. This is the second exit in a row with no entry
            // between it and the 15:00 exit, and it falls 58 minutes before _toDateTime.
            _events.Add(new TaEvent()
            {
                EventID = 142,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 0,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2013, 01, 03, 23, 01, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                },
            });
            // Empty list, so no absences.
            _absences = new List<TAAbsence>();
            // New list per call, so the single holiday is not added twice.
            _holidays = new List<TaHoliday>();
            // Dated at midnight on the same day as _fromDateTime, a day with no calendar day
            // definition.
            _holidays.Add(new TaHoliday()
            {
                HolidayName = "Nowy Rok",
                HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0)
            });
            // Empty list, so no attendance type pairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Runs the whole scenario and expects 8 hours from GetCalcTimePeriod, the same value as
        /// the day definition's WorkHoursNorm.
        /// </summary>
        [Test]
        public void WeldeMex2013_01_01_2013_01_03IsWorkTimeOK()
        {
            // The call order matters: SetupEmployee fills the fields and SetupTest reads them into
            // WorkPeriod.
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory is read, since the history comes from this call on the
            // shared engine instance.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Total calculated time over the whole period, which the next line compares with the
            // 8-hour value.
            TimeSpan calculatedTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 00, 00), calculatedTime);
        }
        /// <summary>
        /// Same setup and calculation as the first test, but it sums only the time recorded under
        /// one attendance code and expects 6 hours.
        /// </summary>
        [Test]
        public void WeldeMex2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            // Rebuilds all inputs, so this test does not rely on data left by the other test.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // The string equals both Code and PredefinedCode of attendance type 24, whose
            // BeginEventId 18 matches the 17:00 event.
            TimeSpan calculatedTime = workHistory.GetAttendanceSumCalcTimePeriod("WSZ");
            // Expects six hours under WSZ, compared with the eight-hour total asserted in the
            // first test.
            Assert.AreEqual(new TimeSpan(06, 00, 00), calculatedTime);
        }
    }
}
