/*
 * Acceptance tests that build one employee's timesheet data in memory, run it through a
 * time-and-attendance calculation engine and check the totals it reports. SetupEmployee fills the
 * shared fields with a calendar, an attendance type catalogue and punch events. SetupTest then
 * wraps those fields in a TaWorkPeriod, and each test passes that period to CalculateWorkResults
 * before reading a figure from WorkHistory. The two setup methods must run in that order, because
 * SetupTest only takes whatever the fields hold when it runs. The data covers a two-day range with
 * punches on both days, but only the second day has a calendar definition: an additional, flexible
 * work day with an eight-hour norm.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic;
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Acceptance tests proposed by the client.
    /// </summary>
    [TestFixture]
    public class DavisBerkeley_AcceptanceTest2015_02_2513_06
    {
        /// <summary>
        /// Employee whose calendar and punches are tested. SetupEmployee sets it and also assigns
        /// it to each event's AnEmployee, so the events and the work period share this single
        /// instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range under test, which SetupTest widens by one day. Left at DateTime's
        /// default, AddDays(-1) would throw ArgumentOutOfRangeException, which is one reason
        /// SetupEmployee must run first.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range under test; SetupTest widens it by one day, so a range ending at
        /// midnight before the third day yields a period ending at midnight before the fourth.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// These initializers only provide empty lists until SetupEmployee replaces each one.
        /// SetupTest hands the list references, not copies, to the work period.
        /// </summary>
        private List<TaHoliday> _holidays = new List<TaHoliday>();
        private List<TaEvent> _events = new List<TaEvent>();
        private List<TAAbsence> _absences = new List<TAAbsence>();
        /// <summary>
        /// Attendance type catalogue. setupAttendanceTypes replaces it with a fresh list, so
        /// calling setup again does not duplicate entries.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes = new List<TaAttendancePeriod>();
        /// <summary>
        /// This scenario configures no type pairs; SetupEmployee resets this to an empty list.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        /// <summary>
        /// Engine under test. By default NUnit reuses one fixture instance for all of its tests, so
        /// every test here drives the same engine object.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input that SetupTest builds and CalculateWorkResults consumes; each test rebuilds it
        /// from the fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine once for each fixture instance; scenario data is built inside each
        /// test, not here.
        /// </summary>
        public DavisBerkeley_AcceptanceTest2015_02_2513_06()
        {
            // The concrete engine is fixed here, and the public setter on CalculationEngine lets
            // another ICalculationEngine be swapped in before a test runs.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the current field values in a new TaWorkPeriod. Example: with the two-day range
        /// set by SetupEmployee, FromDateTime becomes midnight one day before the first tested day
        /// and ToDateTime midnight one day after the range end, so the period spans four days.
        /// </summary>
        private void SetupTest()
        {      
            // Drops any period left from an earlier test before the new one is built, so each test
            // sees only its own input.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The lists are assigned by reference, so SetupEmployee must have built them before
            // this point, and any later change to them shows through the period.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs=_attendanceTypesPairs
            };
        }

        /// <summary>
        /// Builds the catalogue the engine receives through AttendanceTypes. Types with
        /// PeriodType.Period carry a real BeginEventId, while every PeriodType.Day type carries -1
        /// there. ToWorkTime is false only on ids 2, 5, 10, 11, 12 and 18.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list replaces the old one instead of being appended to, so repeated setup
            // calls within one fixture keep exactly one entry per type.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Ids 1 to 11 all use a BeginEventId equal to their id. Id 1, code "PR", is the type
            // the attendance test sums and expects to come out at zero.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1
            , PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Id 2, code "PP", is the first period type with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2
            , PredefinedCode = "OWR",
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
                BeginEventId = 3
            , PredefinedCode = "WS",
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
                BeginEventId = 4
            , PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Id 5, code "PO", has ToWorkTime false, unlike id 4 just above, which has it true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = 77,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5
            , PredefinedCode = "LN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Id 6, code "N1", is the type the N1 test sums. SetupEmployee also builds a separate
            // object with the same values for the calendar day's overtime interval, so any change
            // here must be repeated there.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "N1",
                Name = "Nadgodziny 1",
                ShortName = "",
                Color = 165,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6
            , PredefinedCode = "OT1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Ids 7 to 9 repeat the N1 pattern: codes N2 to N4, predefined codes OT2 to OT4,
            // BeginEventId equal to the id, and ToWorkTime true. None of the tests here queries
            // them by code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "N2",
                Name = "Nadgodziny 2",
                ShortName = "",
                Color = 8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7
            , PredefinedCode = "OT2",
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
                BeginEventId = 8
            , PredefinedCode = "OT3",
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
                BeginEventId = 9
            , PredefinedCode = "OT4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Although its code continues the N series, this entry has ToWorkTime false, unlike N1
            // to N4.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Czas na wyjście",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10
            , PredefinedCode = "OT5",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Id 11 is the last entry whose BeginEventId equals its id, and it is a period type
            // with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = 82,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11
            , PredefinedCode = "ODL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // From here through id 22 the types are whole-day PeriodType.Day entries with
            // BeginEventId -1. Of these, ids 12 and 18 are the only ones with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = 10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1
            , PredefinedCode = "NN",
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
                BeginEventId = -1
            , PredefinedCode = "NU",
                ToWorkTime = true,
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
                BeginEventId = -1
            , PredefinedCode = "DE",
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
                BeginEventId = -1
            , PredefinedCode = "UW",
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
                BeginEventId = -1
            , PredefinedCode = "MTL",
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
                BeginEventId = -1
            , PredefinedCode = "PTL",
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
                BeginEventId = -1
            , PredefinedCode = "UPL",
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
                BeginEventId = -1
            , PredefinedCode = "OCL",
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
                BeginEventId = -1
            , PredefinedCode = "CH",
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
                BeginEventId = -1
            , PredefinedCode = "ONC",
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
                BeginEventId = -1
            , PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Id 23 returns to period types. From here on the ids are not consecutive (24 jumps to
            // 32, and 36 to 66), and BeginEventId no longer follows the id.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = 121,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12
            , PredefinedCode = "DUT",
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
                BeginEventId = 18
            , PredefinedCode = "WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Ids 32 to 36 take BeginEventId 13 to 17 in order, and each has Code and
            // PredefinedCode both set to US1 through US5.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13
            , PredefinedCode = "US1",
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
                BeginEventId = 14
            , PredefinedCode = "US2",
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
                BeginEventId = 15
            , PredefinedCode = "US3",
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
                BeginEventId = 16
            , PredefinedCode = "US4",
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
                BeginEventId = 17
            , PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // The last five types, ids 66 to 70, have an empty PredefinedCode, unlike every entry
            // above, and use BeginEventId 39 to 43.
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
        /// Builds the whole scenario and resets every input list, so it must run before SetupTest.
        /// It sets the range, then the employee with its calendar, then the attendance types, then
        /// events that point at the employee, and finally it empties absences, holidays and type
        /// pairs.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds fall at midnight, so before SetupTest widens it the range covers exactly
            // two full days, and the punches fall on those two days.
            _fromDateTime = new DateTime(2013, 1, 11);
            _toDateTime = new DateTime(2013, 1, 13);

            // CalendarDays holds a single entry, for the second day of the range. The first day
            // also has punches but no calendar definition of its own.
            _employee = new TaEmployee
            {
                EmployeeId = 11,
                EmployeeTaid = "111",
                LastName = "Testowy",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 20,
                    CalendarName = "Nienormowany z nadgodzinami",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>
                    {
                        new TaCalendarWorkDayDef
                        {
                            // Defined as an additional, flexible working day with an eight-hour
                            // norm. StartWork and EndWork lie exactly 24 hours apart, NightTimeEnd
                            // at 06:00 is earlier than NightTimeBegin at 22:00 on the same date,
                            // and begin and end precision are both 30 with margins of 5. The tests
                            // expect the history to show eight hours of work time, all of it as N1
                            // overtime, and none as PR.
                            WorkDayDate = new DateTime(2013, 1, 12),
                            DayDefinitionId = 17,
                            Code = "NDD",
                            Name = "Nienormowany dzień dodatkowy",
                            ColorCode = 41,
                            WorkDayType = TaWorkDayType.AdditionalWorkDay,
                            WorkingTimeType = TaWorkingTimeType.Flexible,
                            DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                            DayDefEnd = new DateTime(1899, 12, 30, 0, 0, 0),
                            StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                            EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                            TimeForExit = 90,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 1,
                            WorkHoursNorm = new TimeSpan(08, 0, 0),
                            NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                            NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                            NumberOfShifts = 0,
                            BegFirstShiftDate = DateTime.MinValue,
                            BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                            BeginWorkPrecisionEnabled = true,
                            EndWorkPrecisionEnabled = true,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 30,
                            BeginWorkMargin = 05,
                            EndWorkMargin = 05,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>
                            {
                                new TaAttendanceInterval
                                {
                                    // The only overtime interval is one minute long, falls on a
                                    // date outside the tested range, and has Trim set to false.
                                    // Its AttendanceType is a new object that mirrors catalogue id
                                    // 6, not the instance held in _attendancetypes.
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2015,2,25),
                                    EndInterval = new DateTime(2015,2,25,0,1,0),
                                    AttendanceType = new TaAttendancePeriod
                                    {
                                        AttendanceTypeId = 6,
                                        Code = "N1",
                                        Name = "Nadgodziny 1",
                                        ShortName = "",
                                        Color = 165,
                                        PeriodType = TaAttendancePeriodType.Period,
                                        BeginEventId = 6
                                        , PredefinedCode = "OT1",
                                        ToWorkTime = true,
                                        Holiday = false,
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false
                                }
                            },

                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        }
                    }
                },
                Groupid = 06,

                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Runs after the employee is built and before the events. Because it replaces
            // _attendancetypes, SetupTest must follow it to pick up the new list.
            setupAttendanceTypes();

            // Four punches in entry/exit pairs. On the first day they run from 07:59:10 to
            // 11:02:10, a span of 3 h 3 min, and on the defined day from 08:59:10 to 17:02:10, a
            // span of 8 h 3 min. Entries use event type 1 at control point "1", and exits use type
            // 2 at control point "2".
            _events = new List<TaEvent> 	             
	            { 
                    new TaEvent 
	                {  
                        // Event ids run from 609 to 612 in time order, and each event refers to
                        // the same _employee instance, so the employee must exist before this list
                        // is built.
                        EventID = 609, 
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
	                    EventDate = new DateTime(2013, 1, 11, 7, 59, 10),
	                    IsDeleted = false,
	                    TaType = new TaEventType
	                    {
			                    EventTypeId = 1,
			                    EventCode = 00,
			                    EventName = "Wejście",
			                    Predefined = true,
			                    PredefinedCode = "WE"
	                    }
	            	},

                    new TaEvent 
	                {  
                        EventID = 610, 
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
	                    EventDate = new DateTime(2013, 1, 11, 11, 2, 10),
	                    IsDeleted = false,
	                    TaType = new TaEventType
	                    {
			                    EventTypeId = 2,
			                    EventCode = 16,
			                    EventName = "Wyjście",
			                    Predefined = true,
			                    PredefinedCode = "WY"
	                    }
	            	},

                    new TaEvent 
	                {  
                        EventID = 611, 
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
	                    EventDate = new DateTime(2013, 1, 12, 8, 59, 10),
	                    IsDeleted = false,
	                    TaType = new TaEventType
	                    {
			                    EventTypeId = 1,
			                    EventCode = 00,
			                    EventName = "Wejście",
			                    Predefined = true,
			                    PredefinedCode = "WE"
	                    }
	            	},

                    new TaEvent 
	                {  
                        EventID = 612, 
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
	                    EventDate = new DateTime(2013, 1, 12, 17, 2, 10),
	                    IsDeleted = false,
	                    TaType = new TaEventType
	                    {
			                    EventTypeId = 2,
			                    EventCode = 16,
			                    EventName = "Wyjście",
			                    Predefined = true,
			                    PredefinedCode = "WY"
	                    }

	            	}
                };

            // Cleared last, so the scenario has no absences, holidays or type pairs, whatever an
            // earlier test left in these fields.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Runs the full setup and calculation, then checks the calculated work time for the whole
        /// period. The raw punched spans add up to 3 h 3 min plus 8 h 3 min, or 11 h 6 min, so a
        /// plain sum of punches would not give the eight hours expected.
        /// </summary>
        [Test]
        public void DavisBerkeley2013_01_11_2013_01_13IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // CalculateWorkResults must run before WorkHistory is read, and each test repeats it
            // on a freshly built period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // The history is taken from the engine after the calculation, and each test reads a
            // single figure from it.
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan res = wh.GetCalcTimePeriod();

            // Eight hours matches the defined day's WorkHoursNorm.
            Assert.AreEqual(new TimeSpan(08, 0, 0), res);
        }

        /// <summary>
        /// Tagged with the NotYet category, so an NUnit run can leave it out with a category
        /// filter. It expects GetTimePeriod to return 8 h 2 min, one minute less than the 8 h 3 min
        /// span punched on the defined day.
        /// </summary>
        [Test, Category("NotYet")]
        public void DavisBerkeley2013_01_11_2013_01_13IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan res = wh.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(08, 02, 0), res);
        }

        /// <summary>
        /// Expects zero time summed under code "PR", even though the calculated work time is eight
        /// hours; the N1 test expects those hours under N1 instead.
        /// </summary>
        [Test]
        public void DavisBerkeley2013_01_11_2013_01_13IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan res = wh.GetAttendanceSumCalcTimePeriod("PR");
            
            // A zero span means no time is summed under PR for the period.
            Assert.AreEqual(new TimeSpan(00, 0, 0), res);
        }


        /// <summary>
        /// Expects the overtime total to equal the full eight hours of calculated work time.
        /// </summary>
        [Test]
        public void DavisBerkeley2013_01_11_2013_01_13IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan res = wh.GetOvertimesSum();
            
            // Because this equals the work-time test's eight hours, all calculated time is
            // expected to count as overtime.
            Assert.AreEqual(new TimeSpan(08, 0, 0), res);
        }


        /// <summary>
        /// Checks that the overtime is booked under code "N1", the catalogue entry with id 6 and
        /// the type used by the calendar day's overtime interval.
        /// </summary>
        [Test]
        public void DavisBerkeley2013_01_11_2013_01_13IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan res = wh.GetAttendanceSumCalcTimePeriod("N1");

            // Because this matches the GetOvertimesSum expectation, the whole overtime is expected
            // under this single code.
            Assert.AreEqual(new TimeSpan(08, 0, 0), res);
        }
    }
}
