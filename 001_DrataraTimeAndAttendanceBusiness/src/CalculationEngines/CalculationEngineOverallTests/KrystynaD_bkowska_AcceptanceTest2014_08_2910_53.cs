/*
 * Runs one NUnit acceptance scenario: a fixed three-day stream of entry and exit badge events for
 * a single employee is fed to a calculation engine, and the totals it produces are checked.
 * SetupEmployee fills the shared fields first: the date range, an employee whose calendar defines
 * one day, the attendance type catalogue, fourteen events and empty absence, holiday and pair
 * lists. SetupTest then packs those fields into the TaWorkPeriod held in WorkPeriod. Each test
 * repeats that two-step Arrange, runs CalculateWorkResults on the period, reads the TaWorkHistory
 * from WorkHistory() and asserts one figure. Four tests expect 15:35:00 and the one for the PR
 * code expects zero.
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
    /// NUnit by default uses one instance of a fixture for all its tests, so the engine built in
    /// the constructor is shared by every test. For that reason each test calls
    /// CalculateWorkResults itself before it reads any result, instead of relying on a run made by
    /// another test.
    /// </summary>
    [TestFixture]
    public class KrystynaDąbkowska_AcceptanceTest2014_08_2910_53
    {
        /// <summary>
        /// Built by SetupEmployee. The same instance becomes WorkPeriod.Employee and the AnEmployee
        /// of every event, so the calendar attached to it is the one the engine sees for all
        /// fourteen events.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the first day of the scenario. SetupTest moves it back one day
        /// before it is handed to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// 23:59:59 on the third day of the scenario. SetupTest moves it forward one day, so the
        /// engine receives a five-day range.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// SetupEmployee sets this to an empty list, never to null, so no holiday falls in the
        /// scenario.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Fourteen events in rising time order that alternate entry, exit, entry, exit. Each entry
        /// is followed by its matching exit.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty by SetupEmployee, so no absence covers any of the three days.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of 32 attendance types, rebuilt from scratch by setupAttendanceTypes on every
        /// SetupEmployee call.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list, not null, so no attendance type pairs are configured.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Backing field for CalculationEngine. It is assigned in the constructor and can be
        /// replaced through the public setter.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Has a public setter, so another ICalculationEngine can be put in place after
        /// construction and before a test runs. The tests only use the members CalculateWorkResults
        /// and WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// Backing field for WorkPeriod. Every call to SetupTest replaces it.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Input handed to CalculateWorkResults. It stays null until SetupTest has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Runs once per fixture instance. Under the default NUnit lifecycle that means a single
        /// RmDrataraTaCalculationEngine serves all five tests.
        /// </summary>
        public KrystynaDąbkowska_AcceptanceTest2014_08_2910_53()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the fields that SetupEmployee fills, so it must run after SetupEmployee. If it ran
        /// first, _fromDateTime would still be DateTime.MinValue, and AddDays(-1) on that value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Clears any period left by an earlier test before the new one is built.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range given to the engine is one day wider on each side than the scenario. It
            // starts at 00:00 the day before the first day and ends at 23:59:59 the day after the
            // third day, so the overnight pair at the edge of the calendar day lies well inside
            // it.
            WorkPeriod = new TaWorkPeriod()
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
        /// Builds the attendance type catalogue into a new list, so repeated calls do not add
        /// duplicates. Period types carry in BeginEventId the event type that opens them: PR has 1,
        /// which matches the EventTypeId of every entry event, and PP has 2, which matches every
        /// exit event. Day types use -1 there, with one exception.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list replaces any earlier catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code queried by the PR-sum test. It counts toward work time, and the same
            // values are repeated in the calendar day's shift interval.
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
            // PP opens on event type 2, the EventTypeId used by every exit event in the scenario,
            // and it does not count toward work time.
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
            // Counts toward work time, like PR, and opens on event type 3, which none of the
            // scenario's events use.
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
            // SN counts toward work time, while PO in the next entry does not. Neither has an
            // event in this scenario.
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
            // One of the seven catalogue entries with ToWorkTime false. The others are PP, ZP, NN,
            // NU, UB and OD.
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
            // N1 is the code queried by the last test, and the same values are repeated in the
            // calendar day's overtime interval. N2 to N5 follow with event ids 7 to 10.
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
            // Overtime level 2. In this catalogue the event id equals the type id from 1 up to 11.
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
            // Opens on event type 11 and is not counted as work time. It is the last Period type
            // before the Day types begin.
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
            // First of the Day-period types. Types of this kind use BeginEventId -1 instead of an
            // opening event type.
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
            // Day type that is not counted as work time. NN, UB and OD share that setting.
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
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Day type counted as work time, as most of the following leave and absence types are.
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
            // UB is the only leave-named Day type here with ToWorkTime false.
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Back to a Period type. Event ids are no longer aligned with type ids from here: DYZ
            // is type 23 with event 12.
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
            // Opens on event type 18, while types 32 to 36 below take event ids 13 to 17. No event
            // in this scenario uses any of them.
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
            // Types 32 to 36 follow with no entries for 25 to 31 in between. Their codes and
            // predefined codes are the same.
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // The first of three entries with an empty PredefinedCode, so code logic that matches
            // on predefined codes cannot pick them out by that field.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 59,
                Code = "UPK",
                Name = "Opieka nad dzieckiem (zdrowym)",
                ShortName = "",
                Color = 2,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Among the Day types, this is the only one whose BeginEventId is not -1.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 60,
                Code = "OD",
                Name = "Wolne (odbior dnia)",
                ShortName = "",
                Color = 38,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = 32,
                PredefinedCode = "",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Last catalogue entry. Holiday and ToLeaveAllowance are false for all 32 types.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 61,
                Code = "UMO",
                Name = "Urlop ojcowski",
                ShortName = "",
                Color = 31,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Rebuilds all scenario input from new objects, so calling it again before each test does
        /// not pile up events or calendar days. The order inside is: range, employee, one calendar
        /// day attached to the employee, attendance catalogue, events that refer to the employee,
        /// then empty lists. SetupTest must follow it.
        /// </summary>
        private void SetupEmployee()
        {

            // Start of the three-day scenario window.
            _fromDateTime = new DateTime(2014, 7, 11, 00, 00, 00);
            // End of the scenario window, one second before midnight, so the window covers three
            // whole days.
            _toDateTime = new DateTime(2014, 7, 13, 23, 59, 59);
            // The calendar starts with an empty CalendarDays list and only gets the middle day
            // added below. The first and third days therefore have no day definition. Employment
            // and dismissal dates are DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 54,
                EmployeeTaid = "20089",
                LastName = "Nowak",
                FirstName = "Anna",
                Calendar = new TaCalendar()
                {
                    CalendarId = 5,
                    CalendarName = "Zmianowy",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Definition for the middle day only: an additional work day with flexible working
            // time and an 8-hour norm. DayDefBegin at 05:00 and DayDefEnd at 06:00 the next day
            // span 25 hours. Their template dates differ from WorkDayDate, so they line up with
            // the events only by time of day. The precision flags are false, although precision
            // values of 30 and 15 are also set.
            TaCalendarWorkDayDef zmdeci = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 12),
                DayDefinitionId = 13,
                Code = "DZD",
                Name = "Dzień zmienny dodatkowy",
                ColorCode = 100,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                DayDefEnd = new DateTime(2006, 11, 21, 6, 0, 0),
                StartWork = DateTime.MinValue,
                EndWork = new DateTime(0001, 1, 2),
                TimeForExit = 10,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(08, 00, 00),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 00, 00),
                NightTimeEnd = new DateTime(2006, 11, 20, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 0, 27, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Zero-length overtime interval: it begins and ends at the same instant, on a date
            // unrelated to WorkDayDate. Its N1 type is a separate object with the same values as
            // catalogue entry 6, because the catalogue is only built later, at
            // setupAttendanceTypes.
            zmdeci.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 8, 29,0,0,0),
                EndInterval = new DateTime(2014, 8, 29,0,0,0),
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
            // Shift from 05:00 to 13:00 on the template date. That is 8 hours, equal to
            // WorkHoursNorm, and typed PR through another separate copy of the catalogue values.
            zmdeci.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20,5,0,0),
                EndInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                AttendanceType = new TaAttendancePeriod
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
                Trim = false
            });
            // The only calendar day the employee has. The employee already holds the calendar, so
            // adding here is seen through _employee.
            _employee.Calendar.CalendarDays.Add(zmdeci);
            // Nothing earlier in this method reads _attendancetypes, so this call only has to come
            // before SetupTest packs the list into the period.
            setupAttendanceTypes();
            // Every event has ControlPointId 0 and is told apart only by ControlPointTaid. Entries
            // use EventTypeId 1 with EventCode 0, and exits use EventTypeId 2 with EventCode 16.
            _events = new List<TaEvent>();
            // First-day entry at 13:52:40, a day with no calendar definition. With the exit at
            // 17:05:30 it forms a pair of 3:12:50.
            _events.Add(new TaEvent()
            {
                EventID = 115228,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "10",
                    Address = 0,
                    Name = "RCP SOC WEJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,11,13,52,40),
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
            // Closes the first pair, 13:52:40 to 17:05:30, which is 3:12:50.
            _events.Add(new TaEvent()
            {
                EventID = 115322,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "9",
                    Address = 0,
                    Name = "RCP SOC WYJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,11,17,05,30),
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
            // First-day re-entry after a 25-minute gap. It pairs with the exit at 21:57:50.
            _events.Add(new TaEvent()
            {
                EventID = 115327,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "10",
                    Address = 0,
                    Name = "RCP SOC WEJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,11,17,30,30),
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
            // Closes the second first-day pair, 4:27:20 long. The first day totals 7:40:10, and
            // none of it is in the asserted 15:35:00.
            _events.Add(new TaEvent()
            {
                EventID = 115403,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "9",
                    Address = 0,
                    Name = "RCP SOC WYJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,11,21,57,50),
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
            // Second-day entry at 05:49:30, 49:30 after the day definition's 05:00 begin, so it
            // falls inside the defined day.
            _events.Add(new TaEvent()
            {
                EventID = 115496,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "10",
                    Address = 0,
                    Name = "RCP SOC WEJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,5,49,30),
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
            // Exit at 07:09:50 closes a pair of 1:20:20.
            _events.Add(new TaEvent()
            {
                EventID = 115543,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "9",
                    Address = 0,
                    Name = "RCP SOC WYJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,7,9,50),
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
            // Re-entry after a 17:40 gap. It pairs with the exit at 10:08:20.
            _events.Add(new TaEvent()
            {
                EventID = 115545,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "10",
                    Address = 0,
                    Name = "RCP SOC WEJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,7,27,30),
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
            // Closes a pair of 2:40:50. Second-day pairs so far total 4:01:10.
            _events.Add(new TaEvent()
            {
                EventID = 115592,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "9",
                    Address = 0,
                    Name = "RCP SOC WYJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,10,8,20),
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
            // Re-entry after a 21:50 gap. It pairs with the exit at 13:57:50.
            _events.Add(new TaEvent()
            {
                EventID = 115596,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "10",
                    Address = 0,
                    Name = "RCP SOC WEJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,10,30,10),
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
            // Closes a pair of 3:27:40. The three daytime pairs of the second day total 7:28:50.
            _events.Add(new TaEvent()
            {
                EventID = 115674,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "9",
                    Address = 0,
                    Name = "RCP SOC WYJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,13,57,50),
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
            // Evening entry at 21:52:40, 7:20 before the day definition's 22:00 night-time begin.
            // Its exit falls after midnight.
            _events.Add(new TaEvent()
            {
                EventID = 115813,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "10",
                    Address = 0,
                    Name = "RCP SOC WEJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,12,21,52,40),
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
            // Exit at 05:59:10 on the third day, 50 seconds before the 06:00 DayDefEnd. The
            // overnight pair is 8:06:30, and with the daytime 7:28:50 the pairs inside the defined
            // day total 15:35:20.
            _events.Add(new TaEvent()
            {
                EventID = 115927,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "9",
                    Address = 0,
                    Name = "RCP SOC WYJ",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,13,5,59,10),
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
            // Third-day entry at 07:30:10 through a different controller. It lies after the 06:00
            // end of the defined day and before the end of the padded range.
            _events.Add(new TaEvent()
            {
                EventID = 133951,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 0,
                    Name = "WEJ GLOWNE PROD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,13,07,30,10),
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
            // Closes a 2:00:00 pair. All seven pairs total 25:15:30, while the asserted totals of
            // 15:35:00 are within a minute of the second-day pairs alone.
            _events.Add(new TaEvent()
            {
                EventID = 133952,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 0,
                    Name = "WYJ GLOWNE PROD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014,07,13,09,30,10),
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
            // Absences, holidays and pairs are empty lists rather than null, so the period carries
            // no leave, no holidays and no configured pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Checks the calculated work time for the whole range. Worked example: the pairs between
        /// 05:00 of the second day and 06:00 of the third are 1:20:20, 2:40:50, 3:27:40 and
        /// 8:06:30, which total 15:35:20. The expected value is 15:35:00.
        /// </summary>
        [Test]
        public void KrystynaDąbkowska2014_07_11_2014_07_13IsWorkTimeOK()
        {
            // Arrange
            SetupEmployee();
            // Must come after SetupEmployee, because it copies the fields that SetupEmployee
            // filled into the new WorkPeriod.
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read only after CalculateWorkResults, since it returns the history of
            // the calculation just run.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Calculated time for the period. Here it is expected to equal the raw total checked
            // by the next test.
            TimeSpan actual = workHistory.GetCalcTimePeriod();

            // Assert
            Assert.AreEqual(new TimeSpan(15, 35, 00), actual);
        }

        /// <summary>
        /// Same arrangement and same expected 15:35:00 as the calculated-time test, but it reads
        /// the total time through GetTimePeriod.
        /// </summary>
        [Test]
        public void KrystynaDąbkowska2014_07_11_2014_07_13IsTotalTimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Total time for the period rather than the calculated time. Both tests expect the
            // same figure.
            TimeSpan actual = workHistory.GetTimePeriod();

            // Assert
            Assert.AreEqual(new TimeSpan(15, 35, 00), actual);
        }

        /// <summary>
        /// Sum for code PR is expected to be zero, even though the day's shift interval is typed
        /// PR. This follows the additional-work-day definition, under which the last test puts the
        /// full 15:35:00 under N1.
        /// </summary>
        [Test]
        public void KrystynaDąbkowska2014_07_11_2014_07_13IsWorkTimeAttendanceOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Looks up the sum by the attendance Code string, here "PR" from catalogue entry 1.
            TimeSpan actual = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // Assert
            Assert.AreEqual(new TimeSpan(0, 0, 00), actual);
        }

        /// <summary>
        /// The overtime sum is expected to equal the whole calculated time of 15:35:00, so none of
        /// the second-day presence stays ordinary work.
        /// </summary>
        [Test]
        public void KrystynaDąbkowska2014_07_11_2014_07_13IsOvertimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Sum over all overtime kinds. The next test checks that all of it falls under N1.
            TimeSpan actual = workHistory.GetOvertimesSum();

            // Assert
            Assert.AreEqual(new TimeSpan(15, 35, 00), actual);
        }

        /// <summary>
        /// N1 is expected to hold the full 15:35:00, matching the overtime sum. This ties the
        /// result to the N1 type carried by the day's overtime interval.
        /// </summary>
        [Test]
        public void KrystynaDąbkowska2014_07_11_2014_07_13IsOvertimeN1OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Sum for code "N1", overtime level 1 in the catalogue.
            TimeSpan actual = workHistory.GetAttendanceSumCalcTimePeriod("N1");

            // Assert
            Assert.AreEqual(new TimeSpan(15, 35, 00), actual);
        }




    }
}
