/*
 * Builds one employee's week of data by hand, runs it through RmDrataraTaCalculationEngine, and
 * checks one figure from the resulting work history in each test. The data is three fixed-time
 * calendar days, each with an afternoon break, plus a catalogue of attendance types and six badge
 * events. Every test calls SetupEmployee, then SetupTest, then CalculateWorkResults, then
 * WorkHistory, in that order, because SetupTest reads the fields SetupEmployee fills and the
 * history is read only after the calculation. The scenario is rebuilt for every test. The engine
 * is created once in the constructor and reused by every test run on the same fixture instance.
 * Holidays, absences and attendance type pairs are passed as empty lists.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public class CathrynMiddle_AcceptanceTest2014_07_2309_06
    {
        #region Private fields

        /// <summary>
        /// The single employee of the scenario; every event built in SetupEmployee points its
        /// AnEmployee back to this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the week under test, midnight of its first day; SetupTest passes it to the
        /// engine one day earlier.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the week, the last second of its seventh day; SetupTest passes it to the engine
        /// one day later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Set to an empty list, so the engine gets no holidays in the range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Six events, an entry and an exit for each of the three defined calendar days, added in
        /// time order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Set to an empty list rather than left null, so the period carries no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of 34 attendance types filled by setupAttendanceTypes; the codes the tests sum
        /// ("PR" and "WSZ") must appear here as a Code.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee; no attendance type pairs take part in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion Private fields

        #region Test methods

        /// <summary>
        /// Backing field for CalculationEngine; assigned once in the constructor, so results from
        /// an earlier CalculateWorkResults call on the same instance are what WorkHistory returns
        /// until the next call.
        /// </summary>
        private Dratara.TimeAndAttendance.BusinessLogicEngine.ICalculationEngine _CalculationEngine;
        /// <summary>
        /// Plain pass-through property; a different ICalculationEngine can be assigned before a
        /// test body runs, and every test reaches the engine only through this property.
        /// </summary>
        public Dratara.TimeAndAttendance.BusinessLogicEngine.ICalculationEngine CalculationEngine
        {
            get { return _CalculationEngine; }
            set { _CalculationEngine = value; }
        }

        /// <summary>
        /// Backing field for WorkPeriod; SetupTest builds a new object into it on each call.
        /// </summary>
        private Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkPeriod _WorkPeriod;
        /// <summary>
        /// The input handed to CalculateWorkResults; it is valid only after SetupEmployee and
        /// SetupTest have both run.
        /// </summary>
        public Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkPeriod WorkPeriod
        {
            get { return _WorkPeriod; }
            set { _WorkPeriod = value; }
        }

        /// <summary>
        /// Creates the concrete engine that every test in this fixture drives through the
        /// interface.
        /// </summary>
        public CathrynMiddle_AcceptanceTest2014_07_2309_06()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Assembles the fields into the TaWorkPeriod the engine reads. It must follow
        /// SetupEmployee, since every value here comes from fields that method sets.
        /// </summary>
        private void SetupTest()
        {
            // Drops any work period from an earlier call; the assignment that follows replaces it
            // either way.
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period given to the engine is one day wider than the week on each side: it runs
            // from midnight of the day before _fromDateTime to 23:59:59 of the day after
            // _toDateTime, a nine-day span. The seven-day week itself stays unchanged in the
            // fields.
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

        #endregion Test methods

        #region Private funcitons

        /// <summary>
        /// Replaces _attendancetypes with a new list of 34 types, with ids 1 to 24, then 32 to 36,
        /// then 66 to 70. Period-type entries carry a positive BeginEventId. Day-type entries, ids
        /// 12 to 22, use -1 there instead.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Type 1 with code PR is the one IsWorkTimeAttendanceOK sums. Its BeginEventId of 1 is
            // the same number as the EventTypeId on each of the three entry events.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = @"PR",
                Name = @"Praca",
                ShortName = @"",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = @"WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 2 has BeginEventId 2, the same as the EventTypeId on the two plain exit events,
            // and it is one of the few types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = @"PP",
                Name = @"Poza pracą",
                ShortName = @"",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                PredefinedCode = @"OWR",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Types 3 and 4 keep the pattern of the first entries: BeginEventId equals
            // AttendanceTypeId and ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3,
                Code = @"WS",
                Name = @"Wyjście służbowe",
                ShortName = @"",
                Color = 111,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                PredefinedCode = @"WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = @"SN",
                Name = @"Śniadanie",
                ShortName = @"",
                Color = 76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                PredefinedCode = @"SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 5 is another Period type with ToWorkTime false, like types 2 and 11.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = @"PO",
                Name = @"Przerwa obiadowa",
                ShortName = @"",
                Color = 77,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                PredefinedCode = @"LN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Types 6 to 10 share one shape and differ only in id, codes, name and color; each has
            // BeginEventId equal to its AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = @"N1",
                Name = @"Nadgodziny 1",
                ShortName = @"",
                Color = 165,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                PredefinedCode = @"OT1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = @"N2",
                Name = @"Nadgodziny 2",
                ShortName = @"",
                Color = 8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = @"OT2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = @"N3",
                Name = @"Nadgodziny 3",
                ShortName = @"",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = @"OT3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = @"N4",
                Name = @"Nadgodziny 4",
                ShortName = @"",
                Color = 12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = @"OT4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = @"N5",
                Name = @"Nadgodziny 5",
                ShortName = @"",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = @"OT5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 11 is the last Period entry before the Day-type block and also has ToWorkTime
            // false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = @"ZP",
                Name = @"Zwolnienie się pracownika",
                ShortName = @"",
                Color = 82,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                PredefinedCode = @"ODL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Starts the Day-type block, ids 12 to 22, where each entry uses BeginEventId -1.
            // Within the block ToWorkTime is false only for ids 12, 13 and 18.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = @"NN",
                Name = @"Nieobecność nieusprawiedliwiona",
                ShortName = @"",
                Color = 10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = @"NU",
                Name = @"Nieobecność usprawiedliwiona",
                ShortName = @"",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"NU",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 14 is a Day type that still has ToWorkTime true, as do ids 15 to 17 and 19 to
            // 22.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14,
                Code = @"DE",
                Name = @"Delegacja",
                ShortName = @"",
                Color = 62,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = @"UW",
                Name = @"Urlop wypoczynkowy",
                ShortName = @"",
                Color = 113,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"UW",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16,
                Code = @"UM",
                Name = @"Urlop macierzyński",
                ShortName = @"",
                Color = 99,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"MTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17,
                Code = @"UWY",
                Name = @"Urlop wychowawczy",
                ShortName = @"",
                Color = 63,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"PTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = @"UB",
                Name = @"Urlop bezpłatny",
                ShortName = @"",
                Color = 115,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"UPL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19,
                Code = @"UO",
                Name = @"Urlop okolicznościowy",
                ShortName = @"",
                Color = 167,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"OCL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = @"CH",
                Name = @"Zwolnienie chorobowe",
                ShortName = @"",
                Color = 70,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = @"ONC",
                Name = @"Opieka nad członkiem rodziny",
                ShortName = @"",
                Color = 136,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"ONC",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = @"UWZ",
                Name = @"Urlop na żądanie",
                ShortName = @"",
                Color = 125,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = @"UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 23 returns to Period with BeginEventId 12. From here on BeginEventId no longer
            // equals AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = @"DYZ",
                Name = @"Dyżur",
                ShortName = @"",
                Color = 121,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                PredefinedCode = @"DUT",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 24 carries the code WSZ that both WSZ tests sum. Its BeginEventId of 18 equals
            // the EventTypeId on the exit event of the second calendar day.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24,
                Code = @"WSZ",
                Name = @"Wyjście służbowe z automatycznym zamknięciem",
                ShortName = @"",
                Color = 134,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                PredefinedCode = @"WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Types 32 to 36 are Period types with BeginEventId 13 to 17 in order.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = @"US1",
                Name = @"Użytkownika1",
                ShortName = @"",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = @"US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Type 33 has the same field values as the AttendanceType placed in each calendar
            // day's break. Those breaks build their own objects rather than reusing this list
            // entry.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = @"US2",
                Name = @"Przerwa na karmienie",
                ShortName = @"",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = @"US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 34,
                Code = @"US3",
                Name = @"Użytkownika3",
                ShortName = @"",
                Color = 88,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                PredefinedCode = @"US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 35,
                Code = @"US4",
                Name = @"Użytkownika4",
                ShortName = @"",
                Color = 92,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                PredefinedCode = @"US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 36,
                Code = @"US5",
                Name = @"Przerwa ",
                ShortName = @"",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = @"US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Types 66 to 70 have an empty PredefinedCode and BeginEventId 39 to 43; none of the
            // six events uses those EventTypeIds.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 66,
                Code = @"S1",
                Name = @"Praca na Stanowisku 1",
                ShortName = @"",
                Color = 49,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 39,
                PredefinedCode = @"",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 67,
                Code = @"S2",
                Name = @"Praca na Stanowisku 2",
                ShortName = @"",
                Color = 66,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 40,
                PredefinedCode = @"",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 68,
                Code = @"S3",
                Name = @"Praca na Stanowisku 3",
                ShortName = @"",
                Color = 80,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 41,
                PredefinedCode = @"",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 69,
                Code = @"PNP",
                Name = @"Przerwa na papierosa",
                ShortName = @"",
                Color = 52,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 42,
                PredefinedCode = @"",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 70,
                Code = @"P15",
                Name = @"Przerwa do 15 min",
                ShortName = @"",
                Color = 51,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 43,
                PredefinedCode = @"",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Fills every field SetupTest needs. It creates the employee with an initially empty
        /// calendar, adds three identical fixed-time calendar days, calls setupAttendanceTypes,
        /// builds the six events, and finally sets the remaining lists to empty. Calling it again
        /// discards the previous scenario, because each field is assigned a new object.
        /// </summary>
        private void SetupEmployee()
        {
            // The week under test covers seven whole days, from 00:00:00 of the first day to
            // 23:59:59 of the last.
            _fromDateTime = new DateTime(2013, 1, 10, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 16, 23, 59, 59);

            // CalendarDays starts empty and gets its three entries below. EmploymentDate and
            // DismissDate are DateTime(1, 1, 1), which equals DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 18,
                EmployeeTaid = @"456",
                LastName = @"Middle",
                FirstName = @"Cathryn",
                Calendar = new TaCalendar
                {
                    CalendarId = 22,
                    CalendarName = @"Matki kamiące",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 9,
                EmploymentDate = new DateTime(0001, 01, 01, 0, 0, 0),
                DismissDate = new DateTime(0001, 01, 01, 0, 0, 0)
            };

            // First defined day: fixed working time from StartWork 07:00 to EndWork 15:00, exactly
            // the 8-hour WorkHoursNorm. Apart from WorkDayDate, the DateTime fields carry a date
            // different from the working day, so only their clock times line up with it.
            // NightTimeEnd has an earlier clock time than NightTimeBegin, 06:00 against 22:00.
            // Both precision flags are false.
            TaCalendarWorkDayDef workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 11, 0, 0, 0),
                DayDefinitionId = 27,
                Code = @"MK",
                Name = @"Matka karmiąca",
                ColorCode = 71,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2006, 11, 20, 3, 0, 0),
                DayDefEnd = new DateTime(2006, 11, 20, 19, 0, 0),
                StartWork = new DateTime(2006, 11, 20, 7, 0, 0),
                EndWork = new DateTime(2006, 11, 20, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(0001, 01, 01, 0, 0, 0),
                EarlierEntryTime = new DateTime(0001, 01, 01, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(0001, 01, 01, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(0001, 01, 01, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(0001, 01, 01, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Each defined day gets one break from 14:00 to 15:00, the last hour before EndWork,
            // with Trim false. Its date part again differs from WorkDayDate. Its AttendanceType is
            // a new object whose values match catalogue type 33.
            workDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 2, 20, 14, 0, 0),
                EndInterval = new DateTime(2013, 2, 20, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 33,
                    Code = @"US2",
                    Name = @"Przerwa na karmienie",
                    ShortName = @"",
                    Color = 86,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 14,
                    PredefinedCode = @"US2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // The day must be added before workDay is reassigned below. The variable is reused for
            // the next day, and adding afterwards would store the later definition instead.
            _employee.Calendar.CalendarDays.Add(workDay);

            // Second defined day, identical to the first except for WorkDayDate. Only three of the
            // seven days in the week get a calendar entry; the first, third, fourth and last days
            // of the range have none.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                DayDefinitionId = 27,
                Code = @"MK",
                Name = @"Matka karmiąca",
                ColorCode = 71,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2006, 11, 20, 3, 0, 0),
                DayDefEnd = new DateTime(2006, 11, 20, 19, 0, 0),
                StartWork = new DateTime(2006, 11, 20, 7, 0, 0),
                EndWork = new DateTime(2006, 11, 20, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(0001, 01, 01, 0, 0, 0),
                EarlierEntryTime = new DateTime(0001, 01, 01, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(0001, 01, 01, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(0001, 01, 01, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(0001, 01, 01, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Same one-hour 14:00 to 15:00 break as on the first day, again with its own copy of
            // the type 33 values.
            workDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 2, 20, 14, 0, 0),
                EndInterval = new DateTime(2013, 2, 20, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 33,
                    Code = @"US2",
                    Name = @"Przerwa na karmienie",
                    ShortName = @"",
                    Color = 86,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 14,
                    PredefinedCode = @"US2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // Stores the second day before workDay is reused for the third.
            _employee.Calendar.CalendarDays.Add(workDay);

            // Third defined day, again identical apart from WorkDayDate; its date directly follows
            // the second defined day.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 15, 0, 0, 0),
                DayDefinitionId = 27,
                Code = @"MK",
                Name = @"Matka karmiąca",
                ColorCode = 71,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2006, 11, 20, 3, 0, 0),
                DayDefEnd = new DateTime(2006, 11, 20, 19, 0, 0),
                StartWork = new DateTime(2006, 11, 20, 7, 0, 0),
                EndWork = new DateTime(2006, 11, 20, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(0001, 01, 01, 0, 0, 0),
                EarlierEntryTime = new DateTime(0001, 01, 01, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(0001, 01, 01, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(0001, 01, 01, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(0001, 01, 01, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Third copy of the 14:00 to 15:00 break.
            workDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 2, 20, 14, 0, 0),
                EndInterval = new DateTime(2013, 2, 20, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 33,
                    Code = @"US2",
                    Name = @"Przerwa na karmienie",
                    ShortName = @"",
                    Color = 86,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 14,
                    PredefinedCode = @"US2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // The calendar now holds three days, each with an 8-hour norm, 24 hours in total.
            _employee.Calendar.CalendarDays.Add(workDay);

            // Nothing else in this method reads _attendancetypes, so building the catalogue here,
            // between the calendar and the events, does not change any other data.
            setupAttendanceTypes();

            // Events use ControlPointTaid "1" on every entry and "2" on every exit. Each entry has
            // EventTypeId 1; exits have EventTypeId 2, except the second day's exit, which uses
            // 18.
            _events = new List<TaEvent>();

            // First day entry at 06:59:10, 50 seconds before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 561,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = @"1",
                    Address = 0,
                    Name = @"Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = @"",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 11, 6, 59, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = @"Wejście",
                    Predefined = true,
                    PredefinedCode = @"WE"
                }
            });

            // First day exit at 14:02:10, inside the 14:00 to 15:00 break and before EndWork. The
            // entry-to-exit span is 7 h 03 min.
            _events.Add(new TaEvent
            {
                EventID = 562,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = @"2",
                    Address = 0,
                    Name = @"Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = @"",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 11, 14, 2, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = @"Wyjście",
                    Predefined = true,
                    PredefinedCode = @"WY"
                }
            });

            // Second day entry at 06:54:20, 5 min 40 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 563,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = @"1",
                    Address = 0,
                    Name = @"Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = @"",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 14, 6, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = @"Wejście",
                    Predefined = true,
                    PredefinedCode = @"WE"
                }
            });

            // Second day exit at 14:21:20, typed with EventTypeId 18 (predefined code WSZ) instead
            // of the plain exit type 2. From this exit to EndWork at 15:00 is 38 min 40 s, and the
            // WSZ tests expect 39 minutes. The entry-to-exit span is 7 h 27 min.
            _events.Add(new TaEvent
            {
                EventID = 564,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = @"2",
                    Address = 0,
                    Name = @"Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = @"",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 14, 14, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = @"Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                    PredefinedCode = @"WSZ"
                }
            });

            // Third day entry at 06:51:20, 8 min 40 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 565,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = @"1",
                    Address = 0,
                    Name = @"Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = @"",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 15, 6, 51, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = @"Wejście",
                    Predefined = true,
                    PredefinedCode = @"WE"
                }
            });

            // Third day exit at 14:51:20, exactly eight hours after the entry and nine minutes
            // before EndWork.
            _events.Add(new TaEvent
            {
                EventID = 566,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = @"2",
                    Address = 0,
                    Name = @"Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = @"",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 15, 14, 51, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = @"Wyjście",
                    Predefined = true,
                    PredefinedCode = @"WY"
                }
            });

            // Absences, holidays and pairs are empty lists rather than null, so the work period
            // carries none of them.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion Private funcitons

        #region Test

        /// <summary>
        /// Expects 24 hours of calculated time. That equals the three defined days multiplied by
        /// their 8-hour WorkHoursNorm, and also three times the 07:00 to 15:00 span.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_10_2013_01_16IsWorkTimeOK()
        {
            // This order is required: SetupTest reads what SetupEmployee sets, and the work
            // history is read only after CalculateWorkResults has run on the same engine.
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            // Reads the calculated time from the history, as opposed to the total that
            // GetTimePeriod returns in the next test.
            TimeSpan calcTS = workHistory.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(24, 0, 0), calcTS);
        }

        /// <summary>
        /// Expects a total of 24 h 16 min. The raw entry-to-exit spans add up to 7:03 + 7:27 + 8:00
        /// = 22:30, so the expected figure is not a plain sum of the badge spans.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_10_2013_01_16IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            // GetTimePeriod returns the total figure, as opposed to the calculated figure from
            // GetCalcTimePeriod.
            TimeSpan totalTS = workHistory.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(24, 16, 0), totalTS);
        }

        /// <summary>
        /// Expects 21 hours of calculated PR time, three hours below the 24-hour figure of
        /// IsWorkTimeOK. Each of the three defined days has a one-hour break.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_10_2013_01_16IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            // "PR" must match the Code of a catalogue entry; here it is type 1.
            TimeSpan workTimeTS = workHistory.GetAttendanceSumCalcTimePeriod(@"PR");

            Assert.AreEqual(new TimeSpan(21, 0, 0), workTimeTS);
        }

        /// <summary>
        /// Expects 39 minutes of calculated time under WSZ, the type whose BeginEventId matches the
        /// second day's exit event.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_10_2013_01_16IsWSZOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            // "WSZ" is both the Code and the PredefinedCode of catalogue type 24.
            TimeSpan wszTS = workHistory.GetAttendanceSumCalcTimePeriod("WSZ");

            Assert.AreEqual(new TimeSpan(0, 39, 0), wszTS);
        }

        /// <summary>
        /// Checks the total WSZ sum rather than the calculated one; both WSZ tests expect the same
        /// 39 minutes.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_10_2013_01_16IsWSZTotalOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan wszTS = workHistory.GetAttendanceSumTimePeriod("WSZ");

            Assert.AreEqual(new TimeSpan(0, 39, 0), wszTS);
        }

        /// <summary>
        /// Expects no night time. Every event falls between 06:51:20 and 14:51:20, outside the
        /// 22:00 to 06:00 night window set on each calendar day.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_10_2013_01_16IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan nightTimeTS = workHistory.GetNightTime();

            // new TimeSpan(0) is zero ticks, equal to TimeSpan.Zero.
            Assert.AreEqual(new TimeSpan(0), nightTimeTS);
        }

        #endregion Test
    }

}
