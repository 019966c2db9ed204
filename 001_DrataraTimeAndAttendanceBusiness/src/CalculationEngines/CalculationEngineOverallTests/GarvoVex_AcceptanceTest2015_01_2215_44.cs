/*
 * Acceptance test for the time-and-attendance calculation engine. It feeds the engine one employee
 * with one fixed work day, 10:00–18:00 on 2015-01-02, plus an overtime interval, the catalogue of
 * attendance types, an entry at 09:45, an exit at 23:15 and a holiday on 2015-01-01, then checks
 * the totals the engine reports. SetupEmployee fills the private fields and SetupTest wraps them
 * into a TaWorkPeriod. Each test must call the two in that order, because SetupTest only reads
 * what SetupEmployee filled. Each test then runs CalculateWorkResults and reads the outcome
 * through WorkHistory. The six tests share identical input and differ only in which total of the
 * work history they assert.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using System;
using System.Collections.Generic;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default runs every test of a fixture on one instance, so these fields and the
    /// engine carry over between tests. That is why each test rebuilds all input with SetupEmployee
    /// and SetupTest before calculating.
    /// </summary>
    [TestFixture]
    public class GarvoVex_AcceptanceTest2015_01_2215_44
    {
		/// <summary>
		/// The single employee whose calendar and events are calculated; SetupEmployee creates a
		/// new one on every call.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// Start of the range under test (2015-01-01 00:00); SetupTest widens it by one day before
		/// handing it to the engine.
		/// </summary>
		private DateTime _fromDateTime;
		/// <summary>
		/// End of the range under test (2015-01-03 23:59:59); SetupTest also widens it by one day.
		/// </summary>
		private DateTime _toDateTime;
		/// <summary>
		/// Holds one entry, 2015-01-01, the day before the only defined work day.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// Exactly two events, an entry and an exit on the same day, which bound all the time the
		/// tests expect.
		/// </summary>
		private List<TaEvent> _events;
		/// <summary>
		/// Absences and attendance-type pairs are passed to the engine as empty lists rather than
		/// null.
		/// </summary>
		private List<TAAbsence> _absences;
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		/// <summary>
		/// Assigned once in the constructor, so every test reuses this engine object; each test
		/// recalculates before reading WorkHistory, which keeps the results tied to the input it
		/// just built.
		/// </summary>
		public ICalculationEngine CalculationEngine {get;set;}
		/// <summary>
		/// Rebuilt by SetupTest on each call; it holds references to the lists and employee that
		/// SetupEmployee created, not copies made here.
		/// </summary>
		public TaWorkPeriod WorkPeriod {get;set;}

		public GarvoVex_AcceptanceTest2015_01_2215_44()
		{
			// The concrete engine under test. A caller can still replace it through the public
			// setter before the tests run.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Packs the fields into the TaWorkPeriod the engine consumes. It needs SetupEmployee to
		/// have run first, otherwise the employee and lists are null and the dates are
		/// DateTime.MinValue.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;
			// The period passed on runs one day past each end of the range: from 2014-12-31 00:00
			// to 2015-01-04 23:59:59.
			WorkPeriod = new TaWorkPeriod {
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
		/// Builds the catalogue of attendance types the engine can assign. The tests look two of
		/// them up by Code: "PR" for the normal work total and "N1" for overtime.
		/// </summary>
		private void setupAttendanceTypes()
		{
			// A fresh list on every call, so repeated setups never accumulate duplicate types.
			_attendancetypes = new List<TaAttendancePeriod>();
			   // Period-kind types carry a BeginEventId, the event that opens them; this one uses
			   // event type 1, the same id as the entry event type used below.
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 1,
			       Code = ("PR"),
			       Name = ("Praca"),
			       ShortName = (""),
			       Color = 17,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 1,
			       PredefinedCode = ("WRK"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 2,
			       Code = ("PP"),
			       Name = ("Poza pracą"),
			       ShortName = (""),
			       Color = 154,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 2,
			       PredefinedCode = ("OWR"),
                   ToWorkTime = false,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 3,
			       Code = ("WS"),
			       Name = ("Wyjście służbowe"),
			       ShortName = (""),
			       Color = 111,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 3,
			       PredefinedCode = ("WS"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 4,
			       Code = ("SN"),
			       Name = ("Śniadanie"),
			       ShortName = (""),
			       Color = 76,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 4,
			       PredefinedCode = ("SN"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 5,
			       Code = ("PO"),
			       Name = ("Przerwa obiadowa"),
			       ShortName = (""),
			       Color = 77,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 5,
			       PredefinedCode = ("LN"),
                   ToWorkTime = false,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   // Ids 6 to 10 are five overtime levels, each with its own begin event; the
			   // calendar's overtime interval refers to id 6 (code "N1").
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 6,
			       Code = ("N1"),
			       Name = ("Nadgodziny 1"),
			       ShortName = (""),
			       Color = 165,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 6,
			       PredefinedCode = ("OT1"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 7,
			       Code = ("N2"),
			       Name = ("Nadgodziny 2"),
			       ShortName = (""),
			       Color = 8,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 7,
			       PredefinedCode = ("OT2"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 8,
			       Code = ("N3"),
			       Name = ("Nadgodziny 3"),
			       ShortName = (""),
			       Color = 23,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 8,
			       PredefinedCode = ("OT3"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 9,
			       Code = ("N4"),
			       Name = ("Nadgodziny 4"),
			       ShortName = (""),
			       Color = 12,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 9,
			       PredefinedCode = ("OT4"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 10,
			       Code = ("N5"),
			       Name = ("Nadgodziny 5"),
			       ShortName = (""),
			       Color = 4,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 10,
			       PredefinedCode = ("OT5"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 11,
			       Code = ("ZP"),
			       Name = ("Zwolnienie się pracownika"),
			       ShortName = (""),
			       Color = 82,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 11,
			       PredefinedCode = ("ODL"),
                   ToWorkTime = false,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   // Ids 12 to 22 are whole-day types. All of them have BeginEventId -1, so no event
			   // opens them, unlike the period types.
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 12,
			       Code = ("NN"),
			       Name = ("Nieobecność nieusprawiedliwiona"),
			       ShortName = (""),
			       Color = 10,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("NN"),
                   ToWorkTime = false,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 13,
			       Code = ("NU"),
			       Name = ("Nieobecność usprawiedliwiona"),
			       ShortName = (""),
			       Color = 60,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("NU"),
                   ToWorkTime = false,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 14,
			       Code = ("DE"),
			       Name = ("Delegacja"),
			       ShortName = (""),
			       Color = 62,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("DE"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 15,
			       Code = ("UW"),
			       Name = ("Urlop wypoczynkowy"),
			       ShortName = (""),
			       Color = 113,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("UW"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 16,
			       Code = ("UM"),
			       Name = ("Urlop macierzyński"),
			       ShortName = (""),
			       Color = 99,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("MTL"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 17,
			       Code = ("UWY"),
			       Name = ("Urlop wychowawczy"),
			       ShortName = (""),
			       Color = 63,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("PTL"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 18,
			       Code = ("UB"),
			       Name = ("Urlop bezpłatny"),
			       ShortName = (""),
			       Color = 115,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("UPL"),
                   ToWorkTime = false,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 19,
			       Code = ("UO"),
			       Name = ("Urlop okolicznościowy"),
			       ShortName = (""),
			       Color = 167,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("OCL"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 20,
			       Code = ("CH"),
			       Name = ("Zwolnienie chorobowe"),
			       ShortName = (""),
			       Color = 70,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("CH"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 21,
			       Code = ("ONC"),
			       Name = ("Opieka nad członkiem rodziny"),
			       ShortName = (""),
			       Color = 136,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("ONC"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 22,
			       Code = ("UWZ"),
			       Name = ("Urlop na żądanie"),
			       ShortName = (""),
			       Color = 119,
			       PeriodType = TaAttendancePeriodType.Day,
			       BeginEventId = -1,
			       PredefinedCode = ("UWZ"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   // Ids 23 and 24 return to period types, with begin events 12 and 18.
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 23,
			       Code = ("DYZ"),
			       Name = ("Dyżur"),
			       ShortName = (""),
			       Color = 121,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 12,
			       PredefinedCode = ("DUT"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 24,
			       Code = ("WSZ"),
			       Name = ("Wyjście służbowe z automatycznym zamknięciem"),
			       ShortName = (""),
			       Color = 134,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 18,
			       PredefinedCode = ("WSZ"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   // The five user types use ids 32 to 36, so ids 25 to 31 are absent from the
			   // catalogue; their begin events are 13 to 17.
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 32,
			       Code = ("US1"),
			       Name = ("Użytkownika1"),
			       ShortName = (""),
			       Color = 84,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 13,
			       PredefinedCode = ("US1"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 33,
			       Code = ("US2"),
			       Name = ("Użytkownika2"),
			       ShortName = (""),
			       Color = 86,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 14,
			       PredefinedCode = ("US2"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 34,
			       Code = ("US3"),
			       Name = ("Użytkownika3"),
			       ShortName = (""),
			       Color = 88,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 15,
			       PredefinedCode = ("US3"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 35,
			       Code = ("US4"),
			       Name = ("Użytkownika4"),
			       ShortName = (""),
			       Color = 92,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 16,
			       PredefinedCode = ("US4"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
			   _attendancetypes.Add(new TaAttendancePeriod
			   {
			       AttendanceTypeId = 36,
			       Code = ("US5"),
			       Name = ("Użytkownika5"),
			       ShortName = (""),
			       Color = 94,
			       PeriodType = TaAttendancePeriodType.Period,
			       BeginEventId = 17,
			       PredefinedCode = ("US5"),
                   ToWorkTime = true,
                   Holiday = false,
                   ToLeaveAllowance = false
			   });
		}

		/// <summary>
		/// Builds every input for one calculation: the employee and a calendar with a single work
		/// day, the attendance types, two events, empty absences and one holiday. It resets each
		/// field, so calling it before every test gives identical input.
		/// </summary>
		private void SetupEmployee()
		{
			// The range covers three days, but the calendar defines only the middle one,
			// 2015-01-02.
			_fromDateTime = new DateTime(2015, 1, 1, 0, 0, 0);
			_toDateTime = new DateTime(2015, 1, 3, 23, 59, 59);
			// The calendar starts with an empty CalendarDays list; the one work-day definition is
			// added to it below.
			_employee = new TaEmployee {
				EmployeeId = 1, 
				EmployeeTaid = ("1234567891011"), 
				LastName = ("Testowa"), 
				FirstName = ("Ewa"), 
				Calendar = new TaCalendar{ CalendarId = 1, CalendarName = ("test godziny nocne"), CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() }, 
				Groupid = 1, 
				EmploymentDate = DateTime.MinValue, 
				DismissDate = DateTime.MinValue
			};

			// A fixed work day from StartWork 10:00 to EndWork 18:00 with an 8-hour norm. Its
			// clock times sit on the date 2001-01-01, and WorkDayDate alone places it on
			// 2015-01-02. NightTimeBegin 22:00 is later than NightTimeEnd 06:00, so the night
			// window spans midnight. LaterExitTime 23:59 lies after the 23:15 exit. Begin and end
			// precision are switched off, so the 30-minute precision values are not applied as
			// rounding switches here.
			TaCalendarWorkDayDef taCalendarWorkDayDef1 = new TaCalendarWorkDayDef{ 
				WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0), DayDefinitionId = 2, Code = ("DR7"), Name = ("roboczy 10-18(nadg stałe)"), ColorCode = 143, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0), DayDefEnd = new DateTime(2001, 1, 1, 23, 59, 0), StartWork = new DateTime(2001, 1, 1, 10, 0, 0), EndWork = new DateTime(2001, 1, 1, 18, 0, 0), TimeForExit = 90, LaterExitTime = new DateTime(2001, 1, 1, 23, 59, 0), EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0), NumberOfShifts = 0, BegFirstShiftDate = DateTime.MinValue, BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()};
			// The overtime interval starts at 18:00, the same clock time as EndWork, and runs to
			// 23:59. It carries its own TaAttendancePeriod whose fields equal those of catalogue
			// id 6 ("N1"). It is a separate object from the list entry.
			taCalendarWorkDayDef1.Overtimes.Add(new TaAttendanceInterval{ 
				AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0), EndInterval = new DateTime(2015, 1, 21, 23, 59, 0), AttendanceType = new TaAttendancePeriod {
				                                                AttendanceTypeId = 6, 
				                                                Code = ("N1"), 
				                                                Name = ("Nadgodziny 1"), 
				                                                ShortName = (""), 
				                                                Color = 165, 
				                                                PeriodType = TaAttendancePeriodType.Period, 
				                                                BeginEventId = 6, 
				                                                PredefinedCode = ("OT1"), 
				                                                ToWorkTime = true, 
				                                                Holiday = false, 
				                                                ToLeaveAllowance = false
				                                            }, Trim = false
			});
			// The day definition is added only after its overtime interval is attached. It is the
			// only entry in CalendarDays.
			_employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef1);

			// Called after the employee exists but before SetupTest reads _attendancetypes, so the
			// work period receives the catalogue built on this call.
			setupAttendanceTypes(); 
			_events = new List<TaEvent>(); 

			// Entry event of type "WE" at 09:45 on 2015-01-02, fifteen minutes before StartWork
			// 10:00.
			_events.Add(new TaEvent { 
				EventID = 1, 
				AnEmployee = _employee, 
				EventController = new TaControlPoint{ 
				                            ControlPointId = 0, 
				                            ControlPointTaid = ("1"), 
				                            Address = 0, 
				                            Name = ("Wejście"), 
				                            IsActive = false, AttypeId = 0, IpAddress = (""), IpPort = 0}, 
				EventDate = new DateTime(2015, 1, 2, 9, 45, 0), 
				IsDeleted = false, 
				TaType = new TaEventType{ 
				                EventTypeId = 1, EventCode = 0, EventName = ("Wejście"), Predefined = true, PredefinedCode = ("WE")
				}
			});

			// Exit event of type "WY" at 23:15 on the same day. It falls after EndWork 18:00 and
			// after NightTimeBegin 22:00, which is where the overtime and night totals in the
			// tests come from.
			_events.Add(new TaEvent { 
				EventID = 2, 
				AnEmployee = _employee, 
				EventController = new TaControlPoint{ 
				                            ControlPointId = 0, 
				                            ControlPointTaid = ("2"), 
				                            Address = 0, 
				                            Name = ("Wyjście"), 
				                            IsActive = false, AttypeId = 0, IpAddress = (""), IpPort = 0}, 
				EventDate = new DateTime(2015, 1, 2, 23, 15, 0), 
				IsDeleted = false, 
				TaType = new TaEventType{ 
				                EventTypeId = 2, EventCode = 16, EventName = ("Wyjście"), Predefined = true, PredefinedCode = ("WY")
				}
			});


			// Left empty, so no absence contributes to any total.
			_absences = new List<TAAbsence>();

			_holidays = new List<TaHoliday>();
			// The holiday falls on 2015-01-01, which has no work-day definition and no events.
			_holidays.Add(new TaHoliday { HolidayName = (""), HolidayDate = new DateTime(2015, 1, 1, 0, 0, 0) });
			// Also empty, but it must be a list because SetupTest passes it straight into the work
			// period.
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}


        /// <summary>
        /// Each test repeats the same arrange-and-act steps and asserts one total, so a failure
        /// points to the single figure that differs.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_01_2015_01_03IsWorkTimeOK()
		{
			#region Act
			SetupEmployee();
			SetupTest();
			// The calculation must finish before WorkHistory is read; the history reflects the
			// period passed in this call.
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			#endregion
			#region Assert
			TimeSpan workTime = workHistory.GetCalcTimePeriod();
			// The expected 13:15 equals the span from StartWork 10:00 to the 23:15 exit, so the
			// fifteen minutes before 10:00 are not part of this figure.
			Assert.AreEqual(new TimeSpan(13, 15, 0), workTime);
			#endregion
        }


        [Test]
        public void GarvoVex2015_01_01_2015_01_03IsTotalTimeOK()
		{
			#region Act
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			#endregion
			#region Assert
			TimeSpan totalTime = workHistory.GetTimePeriod();
			// The expected 13:30 is the full span between the events: 09:45 to 23:15. The 15
			// minutes more than the 13:15 above match the early part from 09:45 to 10:00.
			Assert.AreEqual(new TimeSpan(13, 30, 0), totalTime);
			#endregion
        }


        [Test]
        public void GarvoVex2015_01_01_2015_01_03IsWorkTimeAttendanceOK()
		{
			#region Act
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			#endregion
			#region Assert
			TimeSpan workTimeAttendance = workHistory.GetAttendanceSumCalcTimePeriod("PR");
			// Only the scheduled block is expected under "PR": 10:00 to 18:00 gives exactly 8
			// hours, the WorkHoursNorm.
			Assert.AreEqual(new TimeSpan(8, 0, 0), workTimeAttendance);
			#endregion
        }


        [Test]
        public void GarvoVex2015_01_01_2015_01_03IsNightTimeOK()
		{
			#region Act
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			#endregion
			#region Assert
			TimeSpan nightTime = workHistory.GetNightTime();
			// The night window opens at 22:00 and the exit is at 23:15, giving the expected 1:15.
			Assert.AreEqual(new TimeSpan(1, 15, 0), nightTime);
			#endregion
        }


        [Test]
        public void GarvoVex2015_01_01_2015_01_03IsOvertimeOK()
		{
			#region Act
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			#endregion
			#region Assert
			TimeSpan overtime = workHistory.GetOvertimesSum();
			// Expected overtime runs from EndWork 18:00 to the 23:15 exit: 5 hours 15 minutes.
			Assert.AreEqual(new TimeSpan(5, 15, 0), overtime);
			#endregion
        }


        [Test]
        public void GarvoVex2015_01_01_2015_01_03IsOvertimeN1OK()
		{
			#region Act
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			#endregion
			#region Assert
			TimeSpan overtimeN1 = workHistory.GetAttendanceSumCalcTimePeriod("N1");
			// The same 5:15 is expected under "N1" alone, matching the total above, so all
			// overtime here is counted at the first level defined by the calendar's overtime
			// interval.
			Assert.AreEqual(new TimeSpan(5, 15, 0), overtimeN1);
			#endregion
        }
    }
}
