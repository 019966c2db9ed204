/************************************************************************************
 **
 * Test parametrów:
 * Okres:                                              2013.01.01 - 2013.01.03.
 * Rejestracje ręczne:                                 brak rejestracji ręcznych
 * 
 * Wartości oczekiwane:
 * Przepracowany czas:                                 05H00M00S           
 * Wyliczony czas pracy:                               08H09M00S           
 * Wczesne Wyjścia                                     03H00M00S           
 * */

using System;
using System.Collections.Generic;

using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
  /// <summary>
  /// NUnit fixture for one employee over 2013-01-01 to 2013-01-03. Each test rebuilds the same
  /// input from scratch, runs the calculation engine, then checks one total from its work history.
  /// The fixed dates, events and day definition determine every expected value, so changing any of
  /// them changes what the asserts must hold.
  /// </summary>
  [TestFixture]
  public class HerbertDalmetro_AcceptanceTest2015_02_1012_41
  {
    /// <summary>
    /// Employee whose calendar carries the single day definition and whom every event points back
    /// to; filled by SetupEmployee.
    /// </summary>
    private TaEmployee _employee;
    /// <summary>
    /// Start of the tested range; SetupTest moves it back one day before passing it on.
    /// </summary>
    private DateTime _fromDateTime;
    private DateTime _toDateTime;
    /// <summary>
    /// Holiday list, holding only 2013-01-01, the first day of the range.
    /// </summary>
    private List<TaHoliday> _holidays;
    /// <summary>
    /// Clock events for the employee; SetupEmployee fills this and the same list instance is handed
    /// to the work period.
    /// </summary>
    private List<TaEvent> _events;
    /// <summary>
    /// Stays empty in this fixture, so no absence input reaches the engine.
    /// </summary>
    private List<TAAbsence> _absences;
    /// <summary>
    /// Attendance type catalogue built by setupAttendanceTypes, which SetupEmployee calls.
    /// </summary>
    List<TaAttendancePeriod> _attendancetypes;
    /// <summary>
    /// Created empty, so the work period carries no attendance type pairs.
    /// </summary>
    List<TaAttendanceTypesPair> _attendanceTypesPairs;
    /// <summary>
    /// Engine under test, created once in the constructor. All three tests use it, and each reads
    /// the history straight after its own calculation.
    /// </summary>
    public ICalculationEngine CalculationEngine { get; set; }

    /// <summary>
    /// Input handed to the engine; SetupTest replaces it with a fresh instance on every call.
    /// </summary>
    public TaWorkPeriod WorkPeriod { get; set; }


    /// <summary>
    /// Creates the concrete engine, so every test exercises RmDrataraTaCalculationEngine through
    /// the ICalculationEngine interface.
    /// </summary>
    public  HerbertDalmetro_AcceptanceTest2015_02_1012_41()
    {
      CalculationEngine = new RmDrataraTaCalculationEngine();
    }    

    

    /// <summary>
    /// Wraps the prepared fields in a work period. Call it only after SetupEmployee: with the
    /// fields still at their defaults, _fromDateTime is DateTime.MinValue and AddDays(-1) throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void SetupTest()
    {
      if (WorkPeriod != null)
        WorkPeriod = null;

      // The range is widened by a day on each side, giving 2012-12-31 00:00:00 through 2013-01-04
      // 23:59:59. The lists are assigned by reference, so the work period and the fields share the
      // same list objects.
      WorkPeriod = new TaWorkPeriod {
        Employee = _employee,
        FromDateTime = _fromDateTime.AddDays(-1),
        ToDateTime =  _toDateTime.AddDays(1),
        Holidays = _holidays,
        EventsList = _events,
        Absences = _absences,
        AttendanceTypes = _attendancetypes,
        AttendanceTypesPairs = _attendanceTypesPairs        
      };
    }

    /// <summary>
    /// Builds the attendance type catalogue. Period types name a BeginEventId, while Day types
    /// carry -1 there instead. ToWorkTime marks which types count as work, and it is false for PP,
    /// PO, ZP, NN, NU and UB.
    /// </summary>
    private void setupAttendanceTypes()
    {
      // A new list on each call, so repeated setup never stacks duplicate types.
      _attendancetypes = new List<TaAttendancePeriod>();
      // BeginEventId 1 matches EventTypeId 1 of the WE entry events, and ToWorkTime is true.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      // BeginEventId 2 matches EventTypeId 2 of the WY exit events, and this type is not counted
      // as work time.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      // BeginEventId 11 matches EventTypeId 11 of the ZW event at 12:00 on 2013-01-02. ToWorkTime
      // is false, so time in this type is not work.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
      // Day-type entries start here, each with BeginEventId -1, so no clock event maps to them.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      // From this entry on BeginEventId no longer equals AttendanceTypeId (23 against 12), so the
      // two keys are not interchangeable.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      // The ids jump from 24 to 32 here and later from 36 to 66, so list position does not follow
      // the id.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      // The last five types have an empty PredefinedCode and are told apart only by Code and their
      // ids.
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
      _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
    }

    /// <summary>
    /// Fills every input field: range, employee with a one-day calendar, attendance types, events,
    /// absences, holidays and pairs. SetupTest depends on all of these being set first.
    /// </summary>
    private void SetupEmployee()
    {
      // Midnight on the first day, which is also the holiday date added below.
      _fromDateTime = new System.DateTime(2013, 1, 1, 00, 00, 00);
      // Last second of the third day, so events on 2013-01-03 fall inside the range.
      _toDateTime = new System.DateTime(2013, 1, 3, 23, 59, 59);

      // Both EmploymentDate and DismissDate hold DateTime.MinValue. The calendar starts with an
      // empty day list that is filled below.
      _employee = new TaEmployee {
        EmployeeId = 1,
        EmployeeTaid = "002",
        LastName = "Nowak",
        FirstName = "Jan",
        Calendar = new TaCalendar
                     {
                       CalendarId = 15, CalendarName = "Tygodniowy 7:00 - 15:00", CalendarYear = 2013,
                       CalendarDays = new System.Collections.Generic.List<TaCalendarWorkDayDef>()
                     },
        Groupid = 1,
        EmploymentDate = DateTime.MinValue,
        DismissDate = DateTime.MinValue
      };

      // The only day definition, for 2013-01-02; 2013-01-01 and 2013-01-03 have no entry in the
      // calendar. The time-of-day fields all share the date 2001-01-01, so only their clock times
      // differ. Work runs from 07:00 to 15:00 against an 8 hour norm. NightTimeEnd at 06:00 is
      // earlier than NightTimeBegin at 22:00, so that span crosses midnight. Both precision flags
      // are false.
      var workDay = new TaCalendarWorkDayDef
                      {
                        WorkDayDate = new DateTime(2013, 1, 2, 00, 00, 00),
                        DayDefinitionId = 2,
                        Code = "DR7",
                        Name = "Dzień roboczy 7-15",
                        ColorCode = 143,
                        WorkDayType = TaWorkDayType.WorkDay,
                        WorkingTimeType = TaWorkingTimeType.Fixed,
                        DayDefBegin = new DateTime(2001, 1, 1, 04, 00, 00),
                        DayDefEnd = new DateTime(2001, 1, 1, 18, 00, 00),
                        StartWork = new DateTime(2001, 1, 1, 7, 00, 00),
                        EndWork = new DateTime(2001, 1, 1, 15, 00, 00),
                        TimeForExit = 90,
                        LaterExitTime = DateTime.MinValue,
                        EarlierEntryTime = DateTime.MinValue,
                        OvertimeCalcType = 0,
                        WorkHoursNorm = new TimeSpan(8, 0, 0),
                        NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                        NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                        NumberOfShifts = 0,
                        BegFirstShiftDate = DateTime.MinValue,
                        BegEndWorkHour = new DateTime(2001, 1, 1, 5, 00, 00),
                        BeginWorkPrecisionEnabled = false,
                        EndWorkPrecisionEnabled = false,
                        BeginWorkPresision = 0x1e,
                        EndWorkPrecision = 0x1e,
                        BeginWorkMargin = 5,
                        EndWorkMargin = 3,
                        DelayAfterTime = DateTime.MinValue,
                        EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 00, 00),
                        SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 00, 00),
                        Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
                        Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
                        Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),
                        ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
                        ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>()
                      };

      // Links the day definition into the employee's calendar, which the work period reaches
      // through Employee.
      _employee.Calendar.CalendarDays.Add(workDay);
      // Must run before SetupTest reads _attendancetypes, otherwise the work period receives null.
      setupAttendanceTypes();

      // Events are added in time order. EventIDs are not in that order: 825 falls between 97 and
      // 98.
      _events = new System.Collections.Generic.List<TaEvent>();

      // Entry on 2013-01-02 at 06:51:30, 8.5 minutes before the 07:00 StartWork.
      _events.Add(new TaEvent { EventID = 97, AnEmployee = _employee, 
        EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 02, 06, 51, 30), 
        IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"} });
      // Employee leave event at 12:00 on 2013-01-02. The span from 12:00 to EarlierExitBeforeTime
      // 15:00 equals the 3 hour early exit expected, and 07:00 to 12:00 equals the 5 hours of
      // worked time expected.
      _events.Add(new TaEvent { EventID = 825, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 02, 12, 00, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 11, EventCode = 25, EventName = "Zwolnienie się pracownika", Predefined = true, PredefinedCode = "ZW"}} );
      // Marked IsDeleted, and it is the only deleted event. Without it, 2013-01-02 has no active
      // exit after the 12:00 leave event.
      _events.Add(new TaEvent { EventID = 98, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 02, 15, 20, 40), IsDeleted = true, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"} });
      // Entry on 2013-01-03 at 06:59:50. No day definition exists for that date.
      _events.Add(new TaEvent { EventID = 99, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 03, 06, 59, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"} });
      // Exit on 2013-01-03 at 15:11:00, so this day's clocked span from entry to exit is 8h11m10s.
      _events.Add(new TaEvent { EventID = 100, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 03, 15, 11, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"} });
      // Left empty, so no absences are passed on.
      _absences = new System.Collections.Generic.List<TAAbsence>();

      _holidays = new System.Collections.Generic.List<TaHoliday>();
      // Holiday on the range's first day, with an empty name.
      _holidays.Add(new TaHoliday() { HolidayName = "", HolidayDate = new DateTime(2013, 1, 01, 0, 0, 0) });
      // No attendance type pairs are defined.
      _attendanceTypesPairs = new System.Collections.Generic.List<TaAttendanceTypesPair>();
    }

    //Przepracowany czas
    [Test]
    public void HerbertDalmetro2013_01_01_2013_01_03IsWorkTimeOK()
    {
      // Rebuilds all input, so this test does not depend on what other tests left behind.
      SetupEmployee();
      SetupTest();
      // The results must be calculated on this engine instance before WorkHistory is read.
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      var history = CalculationEngine.WorkHistory();
      // Uses GetCalcTimePeriod, which this fixture treats as worked time, distinct from the
      // GetTimePeriod total checked in the next test.
      TimeSpan calc = history.GetCalcTimePeriod();
      // Expects exactly 5 hours, equal to the 07:00 to 12:00 span on 2013-01-02.
      Assert.AreEqual(new TimeSpan(5, 00, 00), calc);
    }

    //Wyliczony czas pracy
     [Test]
    public void HerbertDalmetro2013_01_01_2013_01_03IsTotalTimeOK()
    {
      // Same input preparation as the other tests, in the same order: SetupEmployee before
      // SetupTest.
      SetupEmployee();
      SetupTest();
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      var history = CalculationEngine.WorkHistory();
      // GetTimePeriod is the calculated total this fixture checks against 8h09m.
      TimeSpan calc = history.GetTimePeriod();
      // The expected 8h09m00s is the value in the header; it is neither of the raw clocked spans,
      // 5h08m30s and 8h11m10s.
      Assert.AreEqual(new TimeSpan(8, 09, 00), calc);
    }
     //Wczesne Wyjścia     
     [Test]
     public void HerbertDalmetro2013_01_01_2013_01_03IsEarlierExitsOK()
     {
       // Fresh input again, then the same calculate-then-read order.
       SetupEmployee();
       SetupTest();
       CalculationEngine.CalculateWorkResults(WorkPeriod);

       var history = CalculationEngine.WorkHistory();
       // GetEarlierExits sums early exit time across the history.
       TimeSpan calc = history.GetEarlierExits();
       // Expects 3 hours, equal to the gap from the 12:00 leave event to EarlierExitBeforeTime at
       // 15:00.
       Assert.AreEqual(new TimeSpan(3, 00, 00), calc);
     }
  }
}
