/*
 * Runs one acceptance scenario through RmDrataraTaCalculationEngine and checks the total
 * calculated work time. The scenario is an employee whose calendar holds a single flexible working
 * day, a day of entry and exit events, one holiday and the full attendance-type table.
 * SetupEmployee fills the private fields with the scenario data. SetupTest copies those fields
 * into a new TaWorkPeriod that is widened by one day on each side. The test method hands that
 * period to the engine and reads the result back through WorkHistory. The two setup methods must
 * run in that order, because SetupTest only copies references and would otherwise capture null
 * lists and default dates.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates this fixture object and runs each [Test] method on it. No method carries a
    /// [SetUp] attribute, so the test method calls the setup helpers itself and in the required
    /// order.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2015_04_0914_57
    {
        /// <summary>
        /// Employee the whole scenario is about. Every event points back to this same instance
        /// through AnEmployee, and its Calendar holds the day definition that SetupEmployee adds.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Scenario range, set by SetupEmployee to 2013-01-01 00:00 through 2013-01-03 23:59.
        /// SetupTest widens it by a day on each side when building WorkPeriod, and the field itself
        /// is left unchanged.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list passed on as WorkPeriod.Holidays. It holds only 2013-01-01, the first day
        /// of the range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw terminal events, added in order of EventDate. Records with IsDeleted set stay in
        /// this list, so deleted records are handed to the engine along with live ones.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// TAAbsence is written with its full namespace, because no using directive in this file
        /// imports that namespace. The list stays empty in this scenario.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Attendance-type table built by setupAttendanceTypes and passed on as
        /// WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee and passed through unchanged as
        /// WorkPeriod.AttendanceTypesPairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, typed as the interface. The test method only reads this property, so
        /// another ICalculationEngine can be assigned through the public setter before the test
        /// runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input period last built by SetupTest. The test method passes this same object to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once. Every test run on this fixture object uses that same
        /// instance.
        /// </summary>
        public CalvaTo_AcceptanceTest2015_04_0914_57()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();

        }

        /// <summary>
        /// Builds WorkPeriod from the current field values. With _fromDateTime at 2013-01-01 00:00
        /// and _toDateTime at 2013-01-03 23:59, the period runs from 2012-12-31 00:00 to 2013-01-04
        /// 23:59, so the day before and the day after the scenario fall inside it. The lists are
        /// assigned by reference, so SetupEmployee must already have filled them.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The one-day margins are applied only in this initializer. Every other member is
            // copied from the fields as it stands.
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
        /// Fills _attendancetypes with the attendance-type table. Each Period entry carries a
        /// positive BeginEventId, and each Day entry has BeginEventId -1. ToWorkTime is false only
        /// for PP, PO, ZP, NN and UB. Holiday and ToLeaveAllowance are false in every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so repeated setups do not accumulate duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR's BeginEventId 1 equals the EventTypeId of the WE events built in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // PP's BeginEventId 2 equals the EventTypeId of the WY events. PP is one of the period
            // types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // PO is a Period type with ToWorkTime false, unlike SN on the line above, which counts
            // toward work time.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // N1 to N5 carry PredefinedCode OT1 to OT5 and consecutive BeginEventIds 6 to 10.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From NN through UWZ the entries are Day types with BeginEventId -1, so none of them
            // shares a BeginEventId with an event type. NU counts toward work time, while NN and
            // UB do not.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // DYZ resumes the Period entries. Its BeginEventId 12 continues the numbering after
            // N5's 10 and ZP's 11.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // WSZ's BeginEventId 18 equals the EventTypeId of event 827 in SetupEmployee, whose
            // PredefinedCode is also WSZ. It is the only event type in the scenario other than WE
            // and WY.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // AttendanceTypeId jumps here from 24 to 32, and later from 36 to 66. The identifiers
            // are not contiguous, so an id is not a list index.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // S1 through P15 have an empty PredefinedCode, unlike every entry above them. Their
            // BeginEventIds run from 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Fills every scenario field: the date range, the employee with a one-day calendar, the
        /// event list, the attendance types, the holiday, and the empty absence and pair lists. It
        /// must run before SetupTest. 2013-01-01 is a holiday with no events and no calendar day.
        /// 2013-01-02 holds the calendar's only day definition and seven events, three of them
        /// deleted. 2013-01-03 holds two live events but has no calendar day.
        /// </summary>
        private void SetupEmployee()
        {
            // Start of the scenario range. The first day, 2013-01-01, is included from midnight.
            _fromDateTime = new DateTime(2013, 1, 1, 0, 0, 0);
            // The range ends at 23:59 rather than midnight, so its last day is 2013-01-03 and it
            // does not reach into 2013-01-04.
            _toDateTime = new DateTime(2013, 1, 3, 23, 59, 0);
            // The employee carries its own calendar. CalendarDays starts as an empty list and
            // receives its single entry further down, after the events are built.
            _employee = new TaEmployee
            {
                EmployeeId = 10,
                EmployeeTaid = "001",
                LastName = "Kowalski",
                FirstName = "Jan",
                Calendar = new TaCalendar { CalendarId = 13, CalendarName = "Nienormowany", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };
            // EventID does not follow EventDate order (1, 825, 826, 827, 2, 3, ...). Only the
            // dates give the sequence of entries and exits.
            _events = new List<TaEvent>();
            // Live WE entry at 06:54:30 on 2013-01-02 through control point 1, with EventTypeId 1
            // and EventCode 0.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 1,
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
                            EventDate = new DateTime(2013, 1, 2, 6, 54, 30),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 1,
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                }
                        }
                );
            // Live WY exit at 10:00 through control point 2, with EventTypeId 2 and EventCode 16.
            // Together with the entry above it spans 3 h 5 min 30 s.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 825,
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
                            EventDate = new DateTime(2013, 1, 2, 10, 0, 0),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true, 
                                    PredefinedCode = "WY"
                                }
                        }
                );
            // Live WE re-entry at 11:00, one hour after the previous exit.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 826,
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
                            EventDate = new DateTime(2013, 1, 2, 11, 0, 0),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 1,
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                }
                        }
                );
            // Live exit at 12:00 through control point 2, but with event type WSZ (EventTypeId 18,
            // EventCode 150) instead of WY. Measured from the 11:00 entry, this is 1 h.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 827,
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
                            EventDate = new DateTime(2013, 1, 2, 12, 0, 0),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 18,
                                    EventCode = 150,
                                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                                    Predefined = true, 
                                    PredefinedCode = "WSZ"
                                }
                        }
                );
            // This WY at 12:00:40 and the next two events have IsDeleted set to true. They remain
            // in the list handed to the engine.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 2,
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
                            EventDate = new DateTime(2013, 1, 2, 12, 0, 40),
                            IsDeleted = true,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true, 
                                    PredefinedCode = "WY"
                                }
                        }
                );
            // Deleted WE at 14:54:30 on 2013-01-02.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 3,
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
                            EventDate = new DateTime(2013, 1, 2, 14, 54, 30),
                            IsDeleted = true,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 1,
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                }
                        }
                );
            // Deleted WY at 19:00:40, the last event on 2013-01-02.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 4,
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
                            EventDate = new DateTime(2013, 1, 2, 19, 0, 40),
                            IsDeleted = true,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście", 
                                    Predefined = true,
                                    PredefinedCode = "WY"
                                }
                        }
                );
            // Live WE at 11:49:50 on 2013-01-03, a day with no entry in CalendarDays.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 5,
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
                            EventDate = new DateTime(2013, 1, 3, 11, 49, 50),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 1,
                                    EventCode = 0,
                                    EventName = "Wejście",
                                    Predefined = true,
                                    PredefinedCode = "WE"
                                }
                        }
                );
            // Live WY at 20:01 on 2013-01-03. Measured from the entry above, this span is 8 h 11
            // min 10 s.
            _events.Add
                (
                    new TaEvent
                        {
                            EventID = 6,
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
                            EventDate = new DateTime(2013, 1, 3, 20, 1, 0),
                            IsDeleted = false,
                            TaType = new TaEventType()
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true,
                                    PredefinedCode = "WY"
                                }
                        }
                );
            // The calendar's only day definition, dated 2013-01-02. Its time fields carry 2001
            // dates that differ from WorkDayDate. DayDefBegin is 04:00 and DayDefEnd is midnight
            // of the next carrier day, and StartWork and EndWork run from midnight to midnight.
            // The night window has NightTimeBegin at 22:00 and NightTimeEnd at 06:00 on the same
            // carrier date, so its end is earlier than its begin. WorkingTimeType is Flexible with
            // an 8 h WorkHoursNorm, both precision flags are off, and every break, overtime, shift
            // and constraint list is empty.
            _employee.Calendar.CalendarDays.Add
                (
                    new TaCalendarWorkDayDef
                        {
                            WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                            DayDefinitionId = 16,
                            Code = "ND",
                            Name = "Nienormowany dzień",
                            ColorCode = 64,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Flexible,
                            DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                            DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
                            StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                            EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                            TimeForExit = 90,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 0,
                            WorkHoursNorm = new TimeSpan(8, 0, 0),
                            NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                            NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                            NumberOfShifts = 3,
                            BegFirstShiftDate = DateTime.MinValue,
                            BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                            BeginWorkPrecisionEnabled = false,
                            EndWorkPrecisionEnabled = false,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 30,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 5,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints =  new List<TaConstraint>()
                        }
                );
            // Attendance types are rebuilt on every call, after the events and the calendar.
            setupAttendanceTypes();

            // A new list holding one holiday, 2013-01-01, which has no events in this scenario.
            _holidays = new List<TaHoliday>();
            _holidays.Add(new TaHoliday { HolidayName = "Nowy Rok", HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0) });
            
            // This scenario has no absences and no attendance-type pairs. Both lists are still
            // created, so WorkPeriod receives empty lists rather than null.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Runs the whole scenario and checks the total work time. SetupEmployee and then SetupTest
        /// must come first, because the period passed to CalculateWorkResults is built from their
        /// results. The live event pairs span 3 h 5 min 30 s and 1 h on 2013-01-02 and 8 h 11 min
        /// 10 s on 2013-01-03. The asserted 8 h is therefore not a plain sum of those spans.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_01_2013_01_03IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Any return value of this call is unused. The outcome is read back from the engine
            // through WorkHistory() on the next line.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // Total calculated time, taken from the work history as a TimeSpan.
            TimeSpan totwork = wh.GetCalcTimePeriod();

            // Compares TimeSpans exactly, so a difference of even one second fails the test.
            Assert.AreEqual(new TimeSpan(8, 0, 0), totwork);
        }


    }
}
