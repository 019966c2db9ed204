/*
 * Builds one employee's attendance data in memory, runs the calculation engine over it and checks
 * two of the durations it reports. The data is one calendar day definition, a full table of
 * attendance types, and a chronological run of entry and exit terminal events spread over two
 * days. Each test calls SetupEmployee first, which fills the shared fields, and then SetupTest,
 * which packs those fields into a new work period. The engine calculates over that period, and its
 * work history supplies the counted time and the total time, each compared with a fixed TimeSpan.
 */
using System;
using NUnit.Framework;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit runs both tests on one instance of this fixture by default. That is why each test
    /// rebuilds all the input fields itself instead of relying on state left over from the other
    /// test.
    /// </summary>
    [TestFixture]
    public class MelsaDex_AcceptanceTest2015_02_2412_42
    {
        /// <summary>
        /// Built by SetupEmployee. It owns the calendar that holds the day definition, and every
        /// event refers back to this same instance through AnEmployee.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Requested range, set at midnight on both ends. SetupTest does not use these values as
        /// given but widens them by one day on each side.
        /// </summary>
        DateTime _fromDateTime, _toDateTime;
        /// <summary>
        /// Left empty in this scenario, so no day in the range is marked as a holiday.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Terminal events, added in time order. They are the only source of presence data in this
        /// scenario.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no absence overrides the events.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table. Period types are tied to event types through BeginEventId; Day
        /// types use -1 there.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty; see the note where it is assigned.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// The engine under test. It is created once in the constructor and shared by both tests.
        /// </summary>
        ICalculationEngine _calculationEngine;
        /// <summary>
        /// Rebuilt by SetupTest before each calculation and handed to CalculateWorkResults.
        /// </summary>
        TaWorkPeriod _workPeriod;

        /// <summary>
        /// Lets another ICalculationEngine be assigned before a test runs. The tests always call
        /// through this property, never the field directly.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// Holds the input of the most recent SetupTest call. A test reads it right after setup.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Gives the fixture its default engine, so the tests work without any external assignment.
        /// </summary>
        public MelsaDex_AcceptanceTest2015_02_2412_42()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, because it copies the field values as they stand at that
        /// moment. The lists are passed as references, so the period sees the same list objects the
        /// fields hold.
        /// </summary>
        private void SetupTest()
        {
            // A new period object is built on every call rather than the previous one being edited
            // in place.
            if (WorkPeriod != null) WorkPeriod = null;
            // The window is widened by one day on each side. From at midnight on day 8 becomes
            // midnight on day 7, and To at midnight on day 10 becomes midnight on day 11. The
            // two-day span becomes four days, and every event lies well inside it.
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
        /// Replaces the whole type table with a new list on each call, so repeated setups do not
        /// add duplicate types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Each Period type here has a BeginEventId equal to an event type id. Type 1 has
            // PredefinedCode WRK and ToWorkTime true. Type 3 (PredefinedCode WS) matches event
            // type id 3, which the business-exit events use, and it also has ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Type 5 is a Period type with ToWorkTime false, unlike type 4 just above it.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // The codes N1 to N4 (OT1 to OT4) all count toward work time. N5 (OT5) does not, and
            // it is the type attached to the day definition's overtime interval.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Czas na wyjście", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here on, most types are Day types with BeginEventId -1, so they are not tied to
            // any terminal event.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 143, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids 23 and 24 return to Period types. Their BeginEventId values are 12 and 18, so
            // the event-id sequence is not contiguous.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Attendance type ids jump from 24 to 32, so ids 25 to 31 do not appear in this table.
            // Types 32 to 36 are Period types tied to event ids 13 to 17. Of these, only type 32
            // has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Wyjście prywatne", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The last two entries are Day types whose PredefinedCode is empty.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 37, Code = "SZK", Name = "Szkolenie", ShortName = "", Color = 73, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 38, Code = "OND", Name = "Opieka nad dzieckiem  188 kp", ShortName = "", Color = 47, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Fills every input field except WorkPeriod. It also calls setupAttendanceTypes, so
        /// SetupTest has a complete set of inputs after this returns.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers days 8 to 10 of one month. Events exist only on days 8 and 9.
            _fromDateTime = new DateTime(2013, 10, 08);
            _toDateTime = new DateTime(2013, 10, 10);

            // DismissDate is DateTime.MinValue, and the employment date lies long before the
            // range. The calendar starts with an empty day list that is filled below.
            _employee = new TaEmployee
            {
                EmployeeId = 69,
                EmployeeTaid = "182",
                LastName = "Kowalczyk",
                FirstName = "Anna",
                Calendar = new TaCalendar { CalendarId = 14, CalendarName = "ROBOCZE * GODZIN", CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 19,
                EmploymentDate = new DateTime(1998, 9, 1, 14, 45, 10),
                DismissDate = DateTime.MinValue
            };

            // The only day definition in the calendar, for the middle day (day 9). Day 8 has
            // events but no definition in this list. StartWork 7:00 to EndWork 15:00 is 8 hours,
            // which matches WorkHoursNorm. DayDefBegin 4:00 to DayDefEnd 18:00 spans 14 hours.
            // NightTimeEnd 6:00 is earlier than NightTimeBegin 22:00, so the night band crosses
            // midnight. Both precision flags are false even though precision values are set.
            TaCalendarWorkDayDef celendardaydef1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 10, 09),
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
                WorkHoursNorm = new TimeSpan(8, 0,0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0,0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2001, 1, 1, 9, 0, 0),
                EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                SunAndHolidayCountBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // Adds one overtime interval whose begin and end are the same instant, so the interval
            // has zero length. Its attendance type repeats the values of type 10 (N5 / OT5) from
            // the table.
            celendardaydef1.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 2, 24, 8, 0, 0),
                EndInterval = new DateTime(2015, 2, 24, 8, 0, 0),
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
                    ToLeaveAllowance = false,
                },
                Trim = false,
            });

            // The day definition is added only after its Overtimes list has been filled. The
            // calendar keeps this same object, not a snapshot.
            _employee.Calendar.CalendarDays.Add(celendardaydef1);

            // The attendance type table is built here, so a test only needs to call SetupEmployee
            // and then SetupTest.
            setupAttendanceTypes();

            // On day 8 the events alternate. Entry (type 1, WE) is followed by a business exit
            // (type 3, WS), four times over. The first entry is at 07:21:40. The business-exit
            // gaps last 5:10, 16:50, 0:30 and 0:40.
            _events = new List<TaEvent>();
            _events.Add(new TaEvent { EventID = 27515, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 07, 21, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 27650, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 08, 51, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" } });
            _events.Add(new TaEvent { EventID = 27659, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 08, 56, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 27700, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 09, 29, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" } });
            _events.Add(new TaEvent { EventID = 27716, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 09, 46, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 27995, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 13, 22, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" } });
            _events.Add(new TaEvent { EventID = 27996, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 13, 22, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 28045, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 13, 49, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" } });
            _events.Add(new TaEvent { EventID = 28047, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 13, 50, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Day 8 closes with a plain exit (type 2, WY) at 15:33:20. The span from the first
            // entry to this exit is 8:11:40.
            _events.Add(new TaEvent { EventID = 28224, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 08, 15, 33, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Day 9 starts with an entry at 07:26:50. Business-exit gaps follow: 09:32:00 to
            // 09:33:50 (1:50) and 13:45:40 to 14:01:00 (15:20).
            _events.Add(new TaEvent { EventID = 28417, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 09, 07, 26, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 28618, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 09, 09, 32, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" } });
            _events.Add(new TaEvent { EventID = 28619, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 09, 09, 33, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 28973, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "15", Address = 0, Name = "RCP - Parter - P - wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 09, 13, 45, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" } });
            _events.Add(new TaEvent { EventID = 29003, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 09, 14, 01, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // The last event on day 9 is another entry, at 15:28:00, with no exit between it and
            // the 14:01:00 entry. Measured from the first entry at 07:26:50 to this event, the
            // span is 8:01:10.
            _events.Add(new TaEvent { EventID = 29179, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "30", Address = 0, Name = "RCP - Parter - P - wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 10, 09, 15, 28, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });

            // An empty absence list. The engine gets an empty list, not null.
            _absences = new List<TAAbsence>();

            // An empty holiday list, passed the same way.
            _holidays = new List<TaHoliday>();

            // no pairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the work time the engine counts over the widened window against exactly 8 hours.
        /// That figure equals the day definition's WorkHoursNorm and its 7:00 to 15:00 span.
        /// </summary>
        [Test]
        public void MelsaDex2013_10_08_2013_10_10IsWorkTimeOK()
        {
            // Fills the inputs, then packs them into WorkPeriod. Reversing these two calls would
            // build the period from stale or null fields.
            SetupEmployee();
            SetupTest();

            // The results are computed here, and WorkHistory() is read only afterward. Both tests
            // follow this call order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetCalcTimePeriod is the counted figure, as opposed to the GetTimePeriod total
            // checked in the second test.
            TimeSpan actualResult = workHistory.GetCalcTimePeriod();
            // The expected value is compared exactly, so a difference of even one second fails the
            // test.
            TimeSpan expectedResult = new TimeSpan(8, 00, 0);
            Assert.AreEqual(expectedResult, actualResult);
        }

        /// <summary>
        /// Runs the same scenario as the test above on the same engine instance, but checks the
        /// total time rather than the counted time.
        /// </summary>
        [Test]
        public void MelsaDex2013_10_08_2013_10_10IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // The calculation runs again on a freshly built WorkPeriod, so nothing from the first
            // test's period object is reused.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetTimePeriod is the total figure, the counterpart of the GetCalcTimePeriod value in
            // the first test.
            TimeSpan actualResult = workHistory.GetTimePeriod();
            // Expects 8 hours 2 minutes, two minutes more than the 8 hours expected for counted
            // time in the first test.
            TimeSpan expectedResult = new TimeSpan(8, 02, 0);
            Assert.AreEqual(expectedResult, actualResult);
        }
    }
}
