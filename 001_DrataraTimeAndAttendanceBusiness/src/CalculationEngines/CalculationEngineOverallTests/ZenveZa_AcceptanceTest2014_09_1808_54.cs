/*
 * Acceptance test for the calculation engine. It builds one employee whose calendar has a single
 * fixed-time work day, four entry and exit punches on that day, and a table of attendance types.
 * It then runs the engine over a widened period and checks one total read back from the work
 * history. SetupEmployee fills every shared field: the range, the employee, the attendance types,
 * the events, and empty absence, holiday and pair lists. SetupTest then copies those fields into a
 * new work period, so the two must run in that order. Each test repeats both steps, calls
 * CalculateWorkResults, then WorkHistory, and asserts one figure: total time, PR time, the
 * overtime sum, N4 or N5.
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
    /// NUnit fixture. The engine is created once in the constructor and kept across tests. The
    /// input data is rebuilt by SetupEmployee at the start of every test, so no test sees data left
    /// by another.
    /// </summary>
    [TestFixture]
    public class ZenveZa_AcceptanceTest2014_09_1808_54
    {
        #region Static data

        /// <summary>
        /// Employee whose calendar holds the only work day definition. Each event also points back
        /// to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the checked range, set by SetupEmployee to midnight. SetupTest moves it back
        /// one day before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, set to 23:59:59. SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Holidays stay an empty list in this scenario, and so do the absences and the attendance
        /// type pairs below. The results then depend only on the calendar day definition and the
        /// punches.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Punches in time order (entry, exit, entry, exit), giving two presence intervals on the
        /// work day.
        /// </summary>
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table built by setupAttendanceTypes. The tests look results up by its
        /// Code values PR, N4 and N5.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty in SetupEmployee and passed to the work period as AttendanceTypesPairs.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        #region Dynamic data (specific for each test)
        /// <summary>
        /// Engine under test. The same instance serves every test run on this fixture object, and
        /// each test recalculates before it reads WorkHistory, so earlier results are not what gets
        /// asserted.
        /// </summary>
        ICalculationEngine _calculationEngine;
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }
        /// <summary>
        /// Input handed to CalculateWorkResults. Every SetupTest call replaces it with a freshly
        /// built object.
        /// </summary>
        TaWorkPeriod _workPeriod;
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public ZenveZa_AcceptanceTest2014_09_1808_54()
        {
            // The concrete engine type is fixed here for the whole fixture, so changing it changes
            // what every test measures.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the work period from the fields set by SetupEmployee, so it must run after it. If
        /// it runs first, _fromDateTime is still DateTime.MinValue, and AddDays(-1) on that value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The range is widened by one day on each side. Midnight at its start moves back a
            // full day, and 23:59:59 at its end moves forward a full day, so the three-day range
            // from SetupEmployee becomes a five-day work period. The list fields are handed over
            // as the same list objects, not copies.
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
        /// Fills _attendancetypes with 36 entries. Period entries carry a positive BeginEventId.
        /// The eleven day entries (NN, NU, DE, UW, UM, UWY, UB, UO, CH, ONC, UWZ) have PeriodType
        /// Day and BeginEventId -1. ToWorkTime is false only for PP, PO, N3, ZP, NN, NU and UB;
        /// every other entry has it true, and Holiday and ToLeaveAllowance are false on all of
        /// them.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on every call, so repeated setup replaces the table rather
            // than adding duplicate entries to it.
            _attendancetypes = new List<TaAttendancePeriod>();
            // The PR entry, with PredefinedCode WRK. IsWorkTimeAttendanceOK sums time under this
            // Code, and the calendar day's three shifts are booked with an object carrying the
            // same values.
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
            // PO is one of the period types with ToWorkTime false, like PP and N3.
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
                Name = "Praca BHP 1",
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
                Name = "Praca Nadzór budowlany 1",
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
                Name = "Czas na wyjście",
                ShortName = "",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "OT3",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // N4 and N5 here match field for field the separate objects set on the calendar day's
            // overtime intervals. The tests query both codes by name, so the two copies must keep
            // the same Code.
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
            // From here through UWZ the entries are whole-day types, marked by PeriodType Day and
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
            // From this entry on, BeginEventId no longer equals AttendanceTypeId: DYZ has id 23
            // but begin event 12, and WSZ has id 24 but begin event 18.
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
            // Ids are not consecutive. They jump from 24 to 32 here, later to 66, and from 71 to
            // 73.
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
            // S1 through P15, and BUD at the end, have an empty PredefinedCode; BHP between them
            // has CEN.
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 71,
                Code = "BHP",
                Name = "Praca BHP",
                ShortName = "",
                Color = 146,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 45,
                PredefinedCode = "CEN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 73,
                Code = "BUD",
                Name = "Praca Nadzór budowlany",
                ShortName = "",
                Color = 163,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 47,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

        }

        /// <summary>
        /// Sets the three-day range, the employee with one calendar day definition, the attendance
        /// types and the four punches. It resets absences, holidays and pairs to empty lists. Every
        /// test calls it first because SetupTest reads all of these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // The range spans three days at whole-day bounds, and the single calendar day
            // definition falls on its middle day.
            _fromDateTime = new DateTime(2014, 8, 4, 0, 0, 0);
            _toDateTime = new DateTime(2014, 8, 6, 23, 59, 59);
            // The calendar starts with an empty CalendarDays list, and the single day definition
            // is added to it after the employee is built. EmploymentDate and DismissDate are both
            // DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 22,
                EmployeeTaid = "1234",
                LastName = "Testowa",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 28,
                    CalendarName = "2-zmianowy abc",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>(),
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };
            // Fixed working-time day on the middle date of the range. Planned work runs from 14:00
            // to 22:00 with an 8-hour WorkHoursNorm, and night time runs from 22:00 to 06:00. The
            // PR assertion of 8:00 equals both that span and the norm. Beginning and end precision
            // flags are off, while the precision and margin numbers are still filled in.
            TaCalendarWorkDayDef calWorkDay1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2014,8,5),
                DayDefinitionId = 30,
                Code = "abc",
                Name = "stały +nadgodziny",
                ColorCode = 2,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000,1,1,5,0,0),
                DayDefEnd = new DateTime(2000,1,1,5,0,0),
                StartWork = new DateTime(2000, 1, 1, 14, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 22, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2000, 1, 1, 23, 59, 00),
                EarlierEntryTime = new DateTime(2000, 1, 1, 6, 00, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>
                    {
                        new TaAttendanceInterval
                        {
                            // The first overtime window, 06:00 to 14:00, is booked as N4, and the
                            // morning visit from 06:00:30 to 10:00:30 lies inside its hours. The
                            // second window, 22:00 to 23:30, is booked as N5 and covers the final
                            // exit at 22:05:30. The interval dates differ from the calendar day,
                            // so the expected N4 and N5 figures match these windows by time of
                            // day.
                            AttType = TaIntervalType.TaOvertime,
                            BeginInterval = new DateTime(2014,9,11,6,0,0),
                            EndInterval = new DateTime(2014,9,11,14,0,0),
                            AttendanceType = new TaAttendancePeriod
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
                                },
                            Trim = false,
                        },
                        new TaAttendanceInterval
                        {
                            AttType = TaIntervalType.TaOvertime,
                            BeginInterval = new DateTime(2014,9,11,22,0,0),
                            EndInterval = new DateTime(2014,9,11,23,30,0),
                            AttendanceType = new TaAttendancePeriod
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
                                },
                            Trim = false,
                        },
                    },
                Shifts = new List<TaAttendanceInterval>
                    {
                        new TaAttendanceInterval
                        {
                            // Three back-to-back 8-hour shifts cover 24 hours from 05:00 (05 to
                            // 13, 13 to 21, and 21 to 05 the next day), and each is booked with a
                            // PR-valued attendance type. NumberOfShifts above is 0 and
                            // BegFirstShiftDate is DateTime.MinValue.
                            AttType = TaIntervalType.TaShift,
                            BeginInterval = new DateTime(2006,11,20,5,0,0),
                            EndInterval = new DateTime(2006,11,20,13,0,0),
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
                            Trim = false,
                        },
                        new TaAttendanceInterval
                        {
                            AttType = TaIntervalType.TaShift,
                            BeginInterval = new DateTime(2006,11,20,13,0,0),
                            EndInterval = new DateTime(2006,11,20,21,0,0),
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
                            Trim = false,
                        },
                        new TaAttendanceInterval
                        {
                            AttType = TaIntervalType.TaShift,
                            BeginInterval = new DateTime(2006,11,20,21,0,0),
                            EndInterval = new DateTime(2006,11,21,5,0,0),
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
                            Trim = false,
                        },
                    },
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // CalendarDays holds only this one definition. The other four days of the widened work
            // period have no entry in it.
            _employee.Calendar.CalendarDays.Add(calWorkDay1);

            // Attendance types are built here as well, so SetupEmployee alone prepares every input
            // that SetupTest reads.
            setupAttendanceTypes();
            
            // Four punches on the work day, all for this employee. Entries go through control
            // point TaId 1 with event type 1 (WE, EventCode 0), and exits through TaId 2 with
            // event type 2 (WY, EventCode 16). Each event gets its own control point and event
            // type objects rather than shared ones.
            _events = new List<TaEvent>();
            // Morning entry at 06:00:30, thirty seconds after EarlierEntryTime and after the start
            // of the N4 window.
            _events.Add(new TaEvent
            {
                EventID = 829,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 5, 6, 0, 30),
                IsDeleted = false,
                TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE",
                    }              
            });
            // Morning exit at 10:00:30, closing a presence of exactly 4 hours: the N4 figure the
            // tests expect.
            _events.Add(new TaEvent
            {
                EventID = 830,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 5, 10, 0, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }              
            });
            // Afternoon entry at 14:00:30, thirty seconds after StartWork. The PR test still
            // expects a full 8:00.
            _events.Add(new TaEvent
            {
                EventID = 831,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 5, 14, 0, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }              
            });
            // Final exit at 22:05:30, five and a half minutes after EndWork and inside the N5
            // window. The tests expect 0:05 of N5 and 8:05 for the afternoon as a whole, which is
            // the 12:05 total minus the 4:00 morning.
            _events.Add(new TaEvent
            {
                EventID = 832,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 5, 22, 5, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }               
            });
            // Absences, holidays and pairs are empty lists rather than null, so the work period
            // receives real but empty collections.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Checks total calculated time: 4:00 in the morning plus 8:05 in the afternoon gives the
        /// expected 12:05.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_02_2014_08_07IsWorkTimeOK()
        {
            // SetupEmployee has to come before SetupTest, which copies its fields into the work
            // period.
            SetupEmployee();
            SetupTest();
            // The calculation runs on the freshly built work period, and its results are read only
            // through WorkHistory afterwards.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan actualWorkTime = history.GetCalcTimePeriod();
            // The expected value has no seconds, although each interval measured from the raw
            // punches carries thirty extra or missing seconds.
            Assert.AreEqual(new TimeSpan(12, 05, 0), actualWorkTime);
        }

        /// <summary>
        /// Checks PR time alone. The expected 8:00 is the 14:00 to 22:00 planned span; neither the
        /// morning visit nor the minutes after 22:00 are counted as PR.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_02_2014_08_07IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan actualWorkTime = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), actualWorkTime);
        }

        /// <summary>
        /// Checks the overtime sum: 4:00 of N4 plus 0:05 of N5 gives 4:05, which is also the 12:05
        /// total minus 8:00 of PR.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_02_2014_08_07IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // The local name mentions minutes, but the value is a TimeSpan compared as hours and
            // minutes.
            TimeSpan overtimesInMinutes = history.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(4,5,0), overtimesInMinutes);
        }

        /// <summary>
        /// Checks the morning overtime: the visit from 06:00:30 to 10:00:30, inside the 06:00 to
        /// 14:00 N4 window, gives 4:00.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_02_2014_08_07IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtimesInMinutes = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(4, 0, 0), overtimesInMinutes);
        }

        /// <summary>
        /// Checks the evening overtime. The exit at 22:05:30, after the 22:00 start of the N5
        /// window, is expected to yield 0:05, so the extra thirty seconds do not appear in the
        /// result.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_02_2014_08_07IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtimesInMinutes = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 5, 0), overtimesInMinutes);
        }
    }
}
