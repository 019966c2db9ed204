/*
 * Runs one scenario through RmDrataraTaCalculationEngine and checks two totals read from the
 * engine's work history. The scenario has one employee, a calendar with a single fixed day, a full
 * table of attendance types and five clock events spread over two days. SetupEmployee fills the
 * private fields. SetupTest copies them into a TaWorkPeriod whose window is widened by a day on
 * each side. Each test passes that period to CalculateWorkResults and then reads WorkHistory, and
 * SetupEmployee must run before SetupTest because SetupTest only copies what the fields hold at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Under NUnit's default lifecycle both tests share one fixture instance, so the engine made in
    /// the constructor and the private fields carry over from one test to the next. Each test
    /// rebuilds the fields and the work period before acting, which replaces whatever the previous
    /// test left behind.
    /// </summary>
    [TestFixture]
    public class IzabellaObdalia_AcceptanceTest2015_02_2409_57
    {
        /// <summary>
        /// Built by SetupEmployee. The same instance is referenced by every event's AnEmployee and
        /// by WorkPeriod.Employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight of the first day of the scenario range. SetupTest moves the period start one
        /// day earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight two days after _fromDateTime. SetupTest moves the period end one day later than
        /// this.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Empty in this scenario, but set to a list rather than left null.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Five clock events in chronological order, one of them flagged IsDeleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty in this scenario, but set to a list rather than left null.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes, which SetupEmployee calls before the events are built.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list in this scenario, passed on as WorkPeriod.AttendanceTypesPairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Settable from outside, so another ICalculationEngine can be assigned after the
        /// constructor has set the concrete one.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest in every test and then handed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The only constructor. It runs before any setup, so the engine exists while every data
        /// field is still unset.
        /// </summary>
        public IzabellaObdalia_AcceptanceTest2015_02_2409_57()
        {
            // One engine per fixture instance, not one per test.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Snapshots the current field values into a new TaWorkPeriod. If SetupEmployee has not run
        /// first, the period gets a null employee, null lists and default dates.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;


            // The window is one day wider on each side than the scenario range. A start at
            // midnight of the first day becomes midnight of the day before, and the end, two days
            // after the start, becomes three days after it, so the period spans four days.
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
        /// Builds the table that reaches the engine as WorkPeriod.AttendanceTypes. Types with
        /// PeriodType.Period carry a positive BeginEventId, and every Day type carries -1. Holiday
        /// and ToLeaveAllowance are false in every entry. ToWorkTime is false only for PP, PO, N5,
        /// ZP, NN, NU, UB and US1.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list on each call, so repeated setup never accumulates duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventId 1 equals the EventTypeId of both entry events built in SetupEmployee.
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

            // BeginEventId 2 equals the EventTypeId of the two exit events that are not deleted.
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

            // BeginEventId 3 equals the EventTypeId of the event flagged IsDeleted.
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

            // SN is a Period type with ToWorkTime true, unlike PO below.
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

            // PO is a Period type with ToWorkTime false, like PP.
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

            // N1 to N4 (ids 6 to 9) each use their own id as BeginEventId, and all four count
            // toward work time.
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

            // Same shape as N1, differing only in id, code, name, color and BeginEventId.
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

            // Same shape as N1, with id and BeginEventId 8.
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

            // Last of the four consecutive entries with ToWorkTime true, ids 6 to 9.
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

            // The calendar day's overtime interval reuses type 10, as a separate object with
            // identical values. Unlike N1 to N4, it has ToWorkTime false.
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

            // ZP uses BeginEventId 11 and, like PP, does not count toward work time.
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

            // The first Day type in the table. Day types do not begin from an event, so
            // BeginEventId is -1.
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

            // Same flags as NN, differing in id, code, name and color.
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

            // A Day type with ToWorkTime true, unlike NN and NU.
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

            // A Day type with ToWorkTime true.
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

            // Its PredefinedCode differs from its Code, as with several later entries.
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

            // A Day type with ToWorkTime true; Code and PredefinedCode differ.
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

            // UB is a Day type with ToWorkTime false, like NN and NU. Every other Day type in the
            // table has it true.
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

            // A Day type with ToWorkTime true; Code and PredefinedCode differ.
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

            // A Day type with ToWorkTime true, where Code and PredefinedCode are equal.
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

            // A Day type with ToWorkTime true, where Code and PredefinedCode are equal.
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

            // The last Day type before the Period entries DYZ and WSZ.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 143,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Ids run consecutively from 1 through 24 up to WSZ, then jump to 32.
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

            // WSZ takes BeginEventId 18, above the 13 to 17 used by US1 to US5 further down, so
            // BeginEventId does not follow list order here.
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

            // Id jumps from 24 to 32 here. US1 is the only user-defined Period type with
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Wyjście prywatne",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // US2 to US5 take BeginEventId 14 to 17 in turn.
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

            // Same flags as US2, with BeginEventId 15.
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

            // Same flags as US2, with BeginEventId 16.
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

            // Last Period type in the table, with BeginEventId 17.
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

            // SZK and OND are the only entries with an empty PredefinedCode.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 37,
                Code = "SZK",
                Name = "Szkolenie",
                ShortName = "",
                Color = 73,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Last entry, id 38, a Day type counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 38,
                Code = "OND",
                Name = "Opieka nad dzieckiem  188 kp",
                ShortName = "",
                Color = 47,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

        }

        /// <summary>
        /// Fills every scenario field: the range bounds, the employee and its calendar, the
        /// attendance types, the events, and the empty holiday, absence and pair lists. It must run
        /// before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // The range runs from midnight of the first day to midnight two days later.
            _fromDateTime = new DateTime(2013, 10, 3, 0, 0, 0);
            _toDateTime = new DateTime(2013, 10, 5, 0, 0, 0);
            // CalendarDays starts empty and gets its only day further down. DismissDate is
            // DateTime.MinValue, the same as default(DateTime).
            _employee = new TaEmployee
            {
                EmployeeId = 114,
                EmployeeTaid = "243",
                LastName = "Nowakowska",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 14,
                    CalendarName = "ROBOCZE * GODZIN",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 14,
                EmploymentDate = new DateTime(2005, 7, 25, 15, 9, 43),
                DismissDate = DateTime.MinValue
            };
            // The only calendar day is the middle day of the range, so the first day, which has
            // its own events, has no day definition. Planned work runs 07:00 to 15:00, matching
            // the 8 h WorkHoursNorm (07:00 + 8 h = 15:00). The day window is 04:00 to 18:00, and
            // night time runs 22:00 to 06:00, wrapping past midnight. Precision rounding is
            // disabled even though values 30 and 15 are set. The day's entry at 08:00 falls before
            // DelayAfterTime 09:00, and its exit at 16:04:40 falls after LaterExitTime 16:00.
            var day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 10, 4, 0, 0, 0),
                DayDefinitionId = 28,
                Code = "0",
                Name = "dni robocze 8 godzin",
                ColorCode = 2,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 1, 1, 16, 0, 0),
                EarlierEntryTime = new DateTime(2001, 1, 1, 6, 0, 0),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001,1,1,22,0,0),
                NightTimeEnd = new DateTime(2001,1,1,6,0,0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2001,1,1,9,0,0),
                EarlierExitBeforeTime = new DateTime(2001,1,1,15,0,0),
                SunAndHolidayCountBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval> { },
                Overtimes = new List<TaAttendanceInterval>
                {
                    new TaAttendanceInterval
                    {
                        // The single overtime interval has begin equal to end, so it has zero
                        // length, and its date lies outside the scenario range. Its AttendanceType
                        // is a new object with the same values as type 10 in the table, not the
                        // list instance.
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2015,2,24,8,0,0),
                        EndInterval = new DateTime(2015,2,24,8,0,0),
                        AttendanceType = new TaAttendancePeriod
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
                        Trim = false
                    }
                },
                Shifts = new List<TaAttendanceInterval> { },
                ListNormativeMinConstraints = new List<TaConstraint> { },
                ListNormativeMaxConstraints = new List<TaConstraint> { }
            };

            // Added after construction because CalendarDays was created empty in the employee
            // initializer.
            _employee.Calendar.CalendarDays.Add(day);


            // Runs before the events and before SetupTest, so _attendancetypes is filled by the
            // time SetupTest reads it.
            setupAttendanceTypes();

            // On the first day, an entry at 08:02:10 and an exit at 16:12:10 span 8 h 10 min 0 s.
            // On the second day there is an entry at 08:00:00, a deleted type-3 event at 16:04:30
            // and an exit at 16:04:40. The pair of second-day events that are not deleted spans 8
            // h 4 min 40 s. Every event references _employee, so the employee must exist first.
            _events = new List<TaEvent>
            {
                new TaEvent
                {
                    // ControlPointId is 0 on every control point here; only ControlPointTaid and
                    // Name tell the readers apart, with Taid 30 for entries and 15 or 14 for
                    // exits.
                    EventID = 24873,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "30",
                        Address = 0,
                        Name = "RCP - Parter - P - wejście",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0,
                    },
                    EventDate = new DateTime(2013, 10, 3, 8, 2, 10),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE",
                    },
                },

                new TaEvent
                {
                    EventID = 25674,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "15",
                        Address = 0,
                        Name = "RCP - Parter - P - wyjście",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0,
                    },
                    EventDate = new DateTime(2013, 10, 3, 16, 12, 10),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY",
                    }
                },

                new TaEvent
                {
                    EventID = 25849,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "30",
                        Address = 0,
                        Name = "RCP - Parter - P - wejście",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0,
                    },
                    EventDate = new DateTime(2013, 10, 4, 8, 0, 0),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE",
                    },
                },

                new TaEvent
                {
                    EventID = 26524,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "14",
                        Address = 0,
                        Name = "RCP - Parter - L - wyjście",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0,
                    },
                    EventDate = new DateTime(2013, 10, 4, 16, 4, 30),
                    IsDeleted = true,
                    TaType = new TaEventType
                    {
                        EventTypeId = 3,
                        EventCode = 17,
                        EventName = "Wyjście służbowe",
                        Predefined = true,
                        PredefinedCode = "WS",
                    }
                },

                new TaEvent
                {
                    EventID = 26525,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "14",
                        Address = 0,
                        Name = "RCP - Parter - L - wyjście",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0,
                    },
                    EventDate = new DateTime(2013, 10, 4, 16, 4, 40),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY",
                    }
                }
            };
            // Empty but non-null, like the holiday and pair lists below.
            _absences = new List<TAAbsence>()
            {

            };
            // No holidays, so no day in the window is marked as one.
            _holidays = new List<TaHoliday>
                {
            };
            // No attendance-type pairs are configured for this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>
                {

                };
        }

        /// <summary>
        /// Expects GetCalcTimePeriod to equal exactly 8 h, the day's WorkHoursNorm. For comparison,
        /// the raw second-day span is 8 h 4 min 40 s and the first-day span is 8 h 10 min.
        /// </summary>
        [Test]
        public void IzabellaObdalia2013_10_03_2013_10_05IsWorkTimeOK()
        {
            //Arrange
            SetupEmployee();
            // Must follow SetupEmployee, because it snapshots the fields into WorkPeriod.
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory takes no argument, so the history it returns comes from the engine's
            // state after CalculateWorkResults.
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // Reads the total from GetCalcTimePeriod, which the other test does not use.
            TimeSpan WorkedPeriod = wh.GetCalcTimePeriod();

            //Assert
            Assert.AreEqual(new TimeSpan(8, 0, 0), WorkedPeriod);
        }

        /// <summary>
        /// Same arrangement as the work-time test. It differs only in reading GetTimePeriod and
        /// expecting 8 h 4 min.
        /// </summary>
        [Test]
        public void IzabellaObdalia2013_10_03_2013_10_05IsTotalTimeOK()
        {
            //Arrange
            SetupEmployee();
            // Rebuilds WorkPeriod from the fields just filled, replacing the one left by the other
            // test.
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Reads the history after the calculation, as in the work-time test.
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // Assert.AreEqual compares TimeSpans exactly, so a result with leftover seconds, such
            // as 8 h 4 min 40 s, would fail against 8 h 4 min.
            TimeSpan WorkedPeriod = wh.GetTimePeriod();

            //Assert
            Assert.AreEqual(new TimeSpan(8, 4, 0), WorkedPeriod);
        }

    }
}
