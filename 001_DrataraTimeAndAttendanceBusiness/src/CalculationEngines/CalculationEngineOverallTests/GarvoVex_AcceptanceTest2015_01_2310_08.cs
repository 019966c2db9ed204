/*
 * Builds one fixed time-and-attendance scenario, runs it through RmDrataraTaCalculationEngine, and
 * has each NUnit test check a single total from the resulting work history. SetupEmployee fills
 * the shared fields with the employee, a calendar that defines one working day, the
 * attendance-type catalogue and six clock events. SetupTest then wraps those fields into the
 * TaWorkPeriod held by WorkPeriod. Every test calls SetupEmployee, then SetupTest, then
 * CalculateWorkResults, and only after that reads WorkHistory. SetupTest reads what SetupEmployee
 * writes, so swapping those two calls breaks the setup. Absences, holidays and attendance-type
 * pairs are passed as empty lists.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Keeps the scenario inputs in fields so the setup methods can build them in steps and every
    /// test can reach them. Nothing is reset between tests except by calling SetupEmployee and
    /// SetupTest again, which each test does.
    /// </summary>
    [TestFixture]
    public class GarvoVex_AcceptanceTest2015_01_2310_08
    {
        /// <summary>
        /// Built by SetupEmployee together with its calendar; the events reference this same object
        /// through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario range, midnight of the start day; SetupTest moves the period start
        /// one day earlier.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario range, 23:59:59 of the last day, two days after the start day;
        /// SetupTest moves the period end one day later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Stays empty in this scenario, so the engine gets no holiday dates.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Six entry and exit events, built in time order by SetupEmployee.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Stays empty, so no absence covers any day of the range.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types rebuilt by setupAttendanceTypes; the tests look types up
        /// by Code, such as "PR" and "N1".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Stays empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Set by the constructor and used by every test, both for the calculation and for reading
        /// back the work history.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Rebuilt by SetupTest for each test from the fields above, and then passed to
        /// CalculateWorkResults.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Property allowing the setting of the calculation engine used in all the calculation tests.
        /// </summary>
        /// <value>The calculation engine.</value>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            // A value assigned here replaces the engine for every test that runs on this instance
            // afterwards.
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// Gets or sets the work period.
        /// </summary>
        /// <value>The work period.</value>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            // Assigned by SetupTest; a value set from outside is overwritten the next time a test
            // runs its setup.
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Initializes a new instance of the test class.
        /// Set the CalculationEngine to the newly inherited engine for use in reusing all the tests from this class.
        /// </summary>
        public GarvoVex_AcceptanceTest2015_01_2310_08()
        {
            // Created once per fixture instance, so every test run on that instance uses the same
            // engine object; each test still rebuilds all of its input before calling it.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the fields written by SetupEmployee into a new TaWorkPeriod. If it runs on a fresh
        /// instance before SetupEmployee, _fromDateTime still holds the default DateTime, and
        /// AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period is one day wider than the scenario on each side. It runs from midnight of
            // the day before the start day to 23:59:59 of the day after the last day, five
            // calendar days less one second.
            WorkPeriod = new TaWorkPeriod()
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
        /// Replaces _attendancetypes with a new list on each call, so repeated setup never adds
        /// duplicate entries. The list holds 29 types with ids 1 to 24 and then 32 to 36. Every
        /// Period type has a positive BeginEventId, and every Day type has -1.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // "PR" is the code summed by the work-time attendance test, which expects 8 hours. Its
            // BeginEventId, 1, is the same value as the EventTypeId of the entry events built in
            // SetupEmployee.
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

            // ToWorkTime is false here. Its BeginEventId, 2, is the same value as the EventTypeId
            // of the exit events.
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

            // Same flags as "PR", including ToWorkTime true, but with its own BeginEventId of 3.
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

            // ToWorkTime is true for this break type, while the next entry, "PO", has it false.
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

            // ToWorkTime is false, unlike the "SN" entry just above, although both are Period
            // types.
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

            // "N1" is the code summed by the overtime-type test, which expects 3 hours. The
            // overtime interval in the calendar day carries a separate object with these same
            // values.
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

            // The overtime types N2 to N5 take ids 7 to 10 and the matching BeginEventId values 7
            // to 10; none of them appears in the calendar or in any assertion.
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

            // The last Period type before the day types; ToWorkTime is false.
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

            // First Day-type entry. From here through id 22, every type is a Day type with
            // BeginEventId -1, so none of them is tied to a begin event.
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

            // ToWorkTime is false here, as for "NN" above.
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

            // The first Day type with ToWorkTime true; most of the following day types also have
            // it true.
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

            // ToWorkTime is false, unlike the other leave types around it.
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

            // The list returns to Period types here, with BeginEventId 12 following on from 11
            // used by id 11.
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

            // BeginEventId 18 is used rather than 13, because 13 to 17 belong to the five types
            // with ids 32 to 36 below.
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

            // Ids jump from 24 to 32 for the five types "US1" to "US5", which use BeginEventId 13
            // to 17 in order.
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
        }

        /// <summary>
        /// Writes every input field except the work period: the scenario bounds, the employee with
        /// its calendar, the attendance types through setupAttendanceTypes, six events and three
        /// empty lists. It must run before SetupTest, which reads all of them.
        /// </summary>
        private void SetupEmployee()
        {
            // The range spans three calendar days. Only the middle day has a calendar definition,
            // and the start day has no events at all.
            _fromDateTime = new DateTime(2015, 1, 11, 0, 0, 0);
            // Ending at 23:59:59 keeps the range inside the last day, so the 23:30 exit event
            // falls within it.
            _toDateTime = new DateTime(2015, 1, 13, 23, 59, 59);

            // EmploymentDate and DismissDate are both DateTime.MinValue. The calendar lists a
            // single work day definition, for the middle day; the start and last days have none.
            _employee = new TaEmployee()
            {
                EmployeeId = 1,
                EmployeeTaid = "1234567891011",
                LastName = "Nowak",
                FirstName = "Anna",
                Calendar = new TaCalendar()
                {
                    CalendarId = 1,                    
                    CalendarName = "test godziny nocne",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>() 
                    {

                        new TaCalendarWorkDayDef()
                        {
                            // This is the only defined day. Its window runs from 7:00 to midnight,
                            // 17 hours, with fixed work from 8:00 to 16:00 against an 8-hour norm.
                            // From EndWork 16:00 to LaterExitTime 19:00 is 3 hours, the overtime
                            // the tests expect. The night window from 22:00 to 6:00 wraps past
                            // midnight, and from 22:00 to the 23:00 exit is 1 hour, the night time
                            // expected. Precision rounding is disabled; the margins are 5 and 3
                            // minutes.
                            WorkDayDate = new DateTime(2015,1,12,(int)0,(int)0,(int)0),
                            DayDefinitionId = 3,
                            Code = "DR8",
                            Name = "roboczy 8-16(nadg zm)",
                            ColorCode = 158,
                            WorkDayType = TaWorkDayType.AdditionalWorkDay,
                            WorkingTimeType = TaWorkingTimeType.Fixed,
                            DayDefBegin = new DateTime(2001,1,1,(int)7,(int)0,(int)0),
                            DayDefEnd = new DateTime(2001,1,2,(int)0,(int)0,(int)0),
                            StartWork = new DateTime(2001,1,1,(int)8,(int)0,(int)0),
                            EndWork = new DateTime(2001,1,1,(int)16,(int)0,(int)0),
                            TimeForExit = 90,
                            LaterExitTime = new DateTime(2001,1,1,(int)19,(int)0,(int)0),
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 1,
                            WorkHoursNorm = new TimeSpan(0,(int)8,(int)0,(int)0),
                            NightTimeBegin = new DateTime(2001,1,1,(int)22,(int)0,(int)0),
                            NightTimeEnd = new DateTime(2001,1,1,(int)6,(int)0,(int)0),
                            NumberOfShifts = 0,
                            BegFirstShiftDate = DateTime.MinValue,
                            BegEndWorkHour = new DateTime(2001,1,1,(int)0,(int)0,(int)0),
                            BeginWorkPrecisionEnabled = false,
                            EndWorkPrecisionEnabled = false,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 30,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 3,
                            DelayAfterTime = new DateTime(2001,1,1,(int)8,(int)0,(int)0),
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2008,10,30,(int)0,(int)0,(int)0),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>() 
                            {                                
                             new TaAttendanceInterval() 
                                { 
                                    // Pairs the TaOvertime interval kind with N1 through its own
                                    // TaAttendancePeriod instance. That instance is not the list
                                    // entry with id 6, so an edit to one does not change the
                                    // other. Trim is false.
                                    AttType = TaIntervalType.TaOvertime, 
                                    BeginInterval = new DateTime(2015,1,22,(int)8,(int)0,(int)0), 
                                    EndInterval = new DateTime(2015,1,22,(int)8,(int)0,(int)0), 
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
                                    Trim = false 
                                }
                            },
                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        }
                    }                    
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Fills _attendancetypes. The list does not depend on the employee, so it only has to
            // be built before SetupTest reads it.
            setupAttendanceTypes();

            // Events alternate entry (EventTypeId 1, control point "1") and exit (EventTypeId 2,
            // control point "2"). They are added in time order, but their EventID values are not:
            // the final 23:30 exit carries 18, after 19 and 20.
            _events = new List<TaEvent>();
            // Entry at 7:55 on the defined day, five minutes before StartWork and DelayAfterTime
            // at 8:00; the delays test expects zero.
            _events.Add(new TaEvent()
            {
                EventID = 15,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 12, 7, 55, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });

            // Exit at 23:00 on the defined day. From the 7:55 entry that is 15 hours 5 minutes,
            // exactly the total time expected, and it falls one hour after the 22:00 night start.
            _events.Add(new TaEvent()
            {
                EventID = 16,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 12, 23, 00, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // Entry at 12:00 on the last day, which has no calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 17,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 13, 12, 00, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });

            // Exit at 22:10. From the 12:00 entry that is a stretch of 10 hours 10 minutes, none
            // of which appears in any expected total.
            _events.Add(new TaEvent()
            {
                EventID = 19,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 13, 22, 10, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // Re-entry at 22:20, ten minutes after the previous exit, starting a second stretch on
            // the last day.
            _events.Add(new TaEvent()
            {
                EventID = 20,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 13, 22, 20, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });

            // Final exit at 23:30, closing a 1 hour 10 minute stretch; it lies before the 23:59:59
            // scenario end.
            _events.Add(new TaEvent()
            {
                EventID = 18,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 13, 23, 30, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // New empty lists on every call, so no absences, holidays or type pairs carry over
            // between tests.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        #region Test Cases

        /// <summary>
        /// Expects 11 hours of calculated work time. That is the 8 hours summed under "PR" plus the
        /// 3 hours summed under "N1", both checked by their own tests below.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsWorkTimeOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            // Must follow SetupEmployee, because the work period is built from the fields that
            // method just wrote.
            SetupTest();
            // Runs the calculation before WorkHistory is read; reading the history first would not
            // reflect this work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(11, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects 15 hours 5 minutes, the span from the 7:55 entry to the 23:00 exit on the
        /// defined day.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsTotalTimeOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The last day's stretches, 10:10 plus 1:10 for 11 hours 20 minutes, are not part of
            // the expected value.
            TimeSpan test = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(15, 5, 0), test);
        }

        /// <summary>
        /// Expects 8 hours of "PR", from StartWork 8:00 to EndWork 16:00, equal to WorkHoursNorm.
        /// The five minutes before 8:00 are not in it.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsWorkTimeAttendanceOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects 1 hour of night time: 22:00 to the 23:00 exit on the defined day.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsNightTimeOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetNightTime();
            // The last day's minutes after 22:00 (22:00 to 22:10 and 22:20 to 23:30) add nothing
            // to the expected value.
            Assert.AreEqual(new TimeSpan(1, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects 3 hours of overtime, from EndWork 16:00 to LaterExitTime 19:00. The four hours
        /// from 19:00 to the 23:00 exit are not in the expected sum.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsOvertimeOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(3, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects the same 3 hours as the overtime total, all under "N1", so no other overtime
        /// type is expected to receive time.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsOvertimeN1OK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(3, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects zero. The holiday list is empty, and the start day, the only day of the range
        /// without clock events besides, has no calendar definition.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsSunAndholidayOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects zero. The only entry on the defined day, at 7:55, is before DelayAfterTime at
        /// 8:00.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsDelaysOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetDelays();
            Assert.AreEqual(new TimeSpan(0, (int)0, (int)0), test);
        }

        /// <summary>
        /// Expects zero. The defined day's exit at 23:00 is after EndWork at 16:00, and
        /// EarlierExitBeforeTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_11_2015_01_13IsEarlierExitsOK()
        {
            //set the TaWorkPeriod to evote the calculations on
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan test = wh.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, (int)0, (int)0), test);
        }
        #endregion
    }
}
