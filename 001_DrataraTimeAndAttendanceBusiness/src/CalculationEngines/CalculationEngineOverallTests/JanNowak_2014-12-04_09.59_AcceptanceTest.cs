/*
 * Acceptance test fixture that gives a time-and-attendance calculation engine one employee's gate
 * punches from 2 to 4 December 2014 and checks the totals it reports. SetupEmployee fills the
 * shared fields: a calendar with a single fixed 6:00–14:00 work day on 3 December, the attendance
 * type catalogue, eight entry and exit events, and empty absence, holiday and pairing lists.
 * SetupTest then packs those fields into a TaWorkPeriod. Each test runs the two setup methods in
 * that order, passes the period to CalculateWorkResults, reads the engine's work history and
 * asserts one figure from it. Every expected figure can be worked out from the 3 December punches
 * alone, as traced at each test.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// NUnit by default builds one instance of a fixture for all of its tests, so the fields and
	/// the engine below are shared between tests; each test calls SetupEmployee and SetupTest
	/// again, which replaces all the input data before the engine runs.
	/// </summary>
	[TestFixture]
	public class JanNowak_AcceptanceTest2014_12_0409_59
	{
		/// <summary>
		/// Inputs for the work period, built by SetupEmployee and copied into WorkPeriod by
		/// SetupTest. They stay null until SetupEmployee has run, so calling SetupTest first would
		/// produce a period with null lists and default dates.
		/// </summary>
		private TaEmployee _employee;
		private DateTime _fromDateTime;
		private DateTime _toDateTime;
		/// <summary>
		/// Holidays, absences and type pairs are created as empty lists, so no holiday, absence or
		/// pairing rule can change the results checked here.
		/// </summary>
		private List<TaHoliday> _holidays;
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		/// <summary>
		/// Attendance type catalogue filled by setupAttendanceTypes. SetupEmployee calls it, so the
		/// catalogue is rebuilt on every test.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		/// <summary>
		/// Has a public setter, so another ICalculationEngine can be assigned after construction;
		/// the tests only call CalculateWorkResults and WorkHistory on it.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }
		/// <summary>
		/// Rebuilt by SetupTest on every test run; it is the only object handed to the engine.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		public JanNowak_AcceptanceTest2014_12_0409_59()
		{
			// Default engine used by every test in the fixture unless the property is reassigned.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Wraps the current field values in a new TaWorkPeriod. It copies references to the lists,
		/// so SetupEmployee must have run first and must not change those lists afterwards if the
		/// period is to match them.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;

			// The period is one day wider than the tested range on each side. From 2014-12-02
			// 00:00 minus one day gives 2014-12-01 00:00, and 2014-12-04 23:59:59 plus one day
			// gives 2014-12-05 23:59:59.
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
		/// Builds a fresh catalogue of 29 attendance types, with ids 1 to 24 and 32 to 36. Period
		/// types carry a positive BeginEventId. Day types (ids 12 to 22) use -1 instead. The tests
		/// query the catalogue by the codes PR, N1 and N2.
		/// </summary>
		private void setupAttendanceTypes()
		{
			_attendancetypes = new List<TaAttendancePeriod>();
			
			// PR counts toward work time (ToWorkTime true); the work-attendance test sums time
			// under this code and expects 8 hours.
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
			// OWR type with ToWorkTime false, one of the period types that does not count toward
			// work time.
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
			// Break type with ToWorkTime false, unlike the SN period above it, which has
			// ToWorkTime true.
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
			// N1 overtime type with id 6. The overtime intervals in SetupEmployee build their own
			// TaAttendancePeriod objects with the same values, not a reference to this list entry.
			_attendancetypes.Add(new TaAttendancePeriod
			{
				 AttendanceTypeId = 6,
				 Code = "N1",
				 Name = "Nadgodziny 50%",
				 ShortName = "",
				 Color = 165,
				 PeriodType = TaAttendancePeriodType.Period,
				 BeginEventId = 6,
				 PredefinedCode = "OT1",
				 ToWorkTime = true,
				 Holiday = false,
				 ToLeaveAllowance = false
			});
			// N2 overtime type with id 7. Its 16:00–18:00 interval in the calendar is the one the
			// last test expects to stay empty.
			_attendancetypes.Add(new TaAttendancePeriod
			{
				 AttendanceTypeId = 7,
				 Code = "N2",
				 Name = "Nadgodziny 100%",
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
			// First of the day-based types. From here to id 22 PeriodType is Day and BeginEventId
			// is -1, so none of them is tied to a begin event.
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
				 Color = 119,
				 PeriodType = TaAttendancePeriodType.Day,
				 BeginEventId = -1,
				 PredefinedCode = "UWZ",
				 ToWorkTime = true,
				 Holiday = false,
				 ToLeaveAllowance = false
			});
			// Back to period types after the day-based block: DYZ starts on event id 12.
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
			// Ids jump from 24 to 32 here. The five user-defined types take begin event ids 13 to
			// 17 in order, while WSZ above takes 18.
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
		/// Sets the tested date range, the employee with a one-day calendar, the attendance
		/// catalogue, the punches and the empty side lists. All fields used by SetupTest are
		/// assigned here, so this must run before SetupTest.
		/// </summary>
		private void SetupEmployee()
		{
            // Range from Tuesday 2 December 00:00 to Thursday 4 December 23:59:59. SetupTest
            // widens it by a day on both sides.
            _fromDateTime = new DateTime(2014, 12, 02, 0, 0, 0); // 2014-12-02 = Wtorek
            _toDateTime = new DateTime(2014, 12, 04, 23, 59, 59); // 2014-12-04 = Czwartek

            // Employment and dismissal dates are DateTime.MinValue. CalendarDays starts empty and
            // gets exactly one day further down.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "1234",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 1,
                    CalendarName = "Jan Nowak",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

			// Fixed-time work day for 3 December: work 6:00–14:00 with an 8-hour norm, day window
			// 3:00–23:59, later exit up to 18:00, night time 22:00–6:00 across midnight. The
			// time-of-day fields share the date 2000-01-01, so only their clock times differ. Both
			// precision flags are false while precision and margin values are still filled in.
			TaCalendarWorkDayDef workDayJJJ = new TaCalendarWorkDayDef
			{
				 Overtimes = new List<TaAttendanceInterval>(),
				 WorkDayDate = new DateTime( 2014, 12, 03, 0, 0, 0 ),
				 DayDefinitionId = 6,
				 Code = "JJJ",
				 Name = "Jan Nowak",
				 ColorCode = 57,
				 WorkDayType = TaWorkDayType.WorkDay,
				 WorkingTimeType = TaWorkingTimeType.Fixed,
				 Breaks = new List<TaAttendanceInterval>(),
				 DayDefBegin = new DateTime( 2000, 1, 1, 3, 0, 0 ),
				 DayDefEnd = new DateTime( 2000, 1, 1, 23, 59, 0 ),
				 StartWork = new DateTime( 2000, 1, 1, 6, 0, 0 ),
				 EndWork = new DateTime( 2000, 1, 1, 14, 0, 0 ),
				 TimeForExit = 90,
				 LaterExitTime = new DateTime( 2000, 1, 1, 18, 0, 0 ),
				 EarlierEntryTime = DateTime.MinValue,
				 OvertimeCalcType = 0,
				 WorkHoursNorm = new TimeSpan( 8, 0, 0 ),
				 Shifts = new List<TaAttendanceInterval>(),
				 NightTimeBegin = new DateTime( 2000, 1, 1, 22, 0, 0 ),
				 NightTimeEnd = new DateTime( 2000, 1, 1, 6, 0, 0 ),
				 NumberOfShifts = 0,
				 BegFirstShiftDate = DateTime.MinValue,
				 ListNormativeMinConstraints = new List<TaConstraint>(),
				 ListNormativeMaxConstraints = new List<TaConstraint>(),
				 BegEndWorkHour = new DateTime( 2000, 1, 1, 5, 0, 0 ),
				 BeginWorkPrecisionEnabled = false,
				 EndWorkPrecisionEnabled = false,
				 BeginWorkPresision = 30,
				 EndWorkPrecision = 15,
				 BeginWorkMargin = 5,
				 EndWorkMargin = 3,
				 DelayAfterTime = DateTime.MinValue,
				 EarlierExitBeforeTime = DateTime.MinValue
			};
			// First overtime slot, N1, from 14:00 to 16:00; its date is 4 December, although the
			// day definition it belongs to is dated 3 December.
			workDayJJJ.Overtimes.Add( new TaAttendanceInterval
			{
				 AttType = TaIntervalType.TaOvertime,
				 BeginInterval = new DateTime( 2014, 12, 04, 14, 0, 0 ),
				 EndInterval = new DateTime( 2014, 12, 04, 16, 0, 0 ),
				 AttendanceType = new TaAttendancePeriod
				{
					 AttendanceTypeId = 6,
					 Code = "N1",
					 Name = "Nadgodziny 50%",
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
			} );
			// Second overtime slot, N2, from 16:00 to 18:00, which continues straight on from the
			// N1 slot and ends at the LaterExitTime of 18:00.
			workDayJJJ.Overtimes.Add( new TaAttendanceInterval
			{
				 AttType = TaIntervalType.TaOvertime,
				 BeginInterval = new DateTime( 2014, 12, 04, 16, 0, 0 ),
				 EndInterval = new DateTime( 2014, 12, 04, 18, 0, 0 ),
				 AttendanceType = new TaAttendancePeriod
				{
					 AttendanceTypeId = 7,
					 Code = "N2",
					 Name = "Nadgodziny 100%",
					 ShortName = "",
					 Color = 8,
					 PeriodType = TaAttendancePeriodType.Period,
					 BeginEventId = 7,
					 PredefinedCode = "OT2",
					 ToWorkTime = true,
					 Holiday = false,
					 ToLeaveAllowance = false
				},
				 Trim = false
			} );

			// This is the only calendar day, so 2 and 4 December have no day definition in the
			// employee's calendar.
			_employee.Calendar.CalendarDays.Add( workDayJJJ );
			// przypisanie typów aktywności do pracownika
			setupAttendanceTypes();
					
			// Eight punches, all at the same control point. EventTypeId 1 (WE, code 0) is an entry
			// and EventTypeId 2 (WY, code 16) is an exit. The EventID values do not rise with
			// time, but the list itself is added in EventDate order.
			_events = new List<TaEvent>();
			// 2 December entry at 5:56, a day that has no calendar definition.
			_events.Add(new TaEvent
             {
                EventID = 5,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 02, 5, 56, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
			// 2 December exit at 14:15; with the 14:30 re-entry it leaves a 15-minute gap.
			_events.Add(new TaEvent
			{
				 EventID = 4,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 02, 14, 15, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 2,
					 EventCode = 16,
					 EventName = "Wyjście",
					 Predefined = true,
					 PredefinedCode = "WY"
				}
			} );
			_events.Add(new TaEvent
			{
				 EventID = 3,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 02, 14, 30, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 1,
					 EventCode = 0,
					 EventName = "Wejście",
					 Predefined = true,
					 PredefinedCode = "WE"
				}
			} );
			// 2 December final exit at 17:00. None of the expected totals includes any of the 2
			// December time, which would add 8h19m inside the gate.
			_events.Add(new TaEvent
			{
				 EventID = 6,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 02, 17, 0, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 2,
					 EventCode = 16,
					 EventName = "Wyjście",
					 Predefined = true,
					 PredefinedCode = "WY"
				}
			} );
			// 3 December entry at 5:55, five minutes before StartWork at 6:00; those five minutes
			// are the difference between total time and work time.
			_events.Add(new TaEvent
			{
				 EventID = 7,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 03, 5, 55, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 1,
					 EventCode = 0,
					 EventName = "Wejście",
					 Predefined = true,
					 PredefinedCode = "WE"
				}
			} );
			// Exit at 14:00, exactly at EndWork, closing the 8-hour scheduled block.
			_events.Add(new TaEvent
			{
				 EventID = 8,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 03, 14, 0, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 2,
					 EventCode = 16,
					 EventName = "Wyjście",
					 Predefined = true,
					 PredefinedCode = "WY"
				}
			} );
			// Re-entry at 15:00 after an hour away, inside the 14:00–16:00 hours of the N1
			// overtime slot.
			_events.Add(new TaEvent
			{
				 EventID = 9,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 03, 15, 0, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 1,
					 EventCode = 0,
					 EventName = "Wejście",
					 Predefined = true,
					 PredefinedCode = "WE"
				}
			} );
			// Final exit at 16:00, where the N1 slot ends and the N2 slot begins, so none of the
			// time inside the gate falls in the 16:00–18:00 hours.
			_events.Add(new TaEvent
			{
				 EventID = 10,
				 AnEmployee = _employee,
				 EventController = new TaControlPoint
				{
					 ControlPointId = 0,
					 ControlPointTaid = "1",
					 Address = 0,
					 Name = "Brama Główna",
					 IsActive = false,
					 AttypeId = 0,
					 IpAddress = "",
					 IpPort = 0
				},
				 EventDate = new DateTime( 2014, 12, 03, 16, 0, 0 ),
				 IsDeleted = false,
				 TaType = new TaEventType
				{
					 EventTypeId = 2,
					 EventCode = 16,
					 EventName = "Wyjście",
					 Predefined = true,
					 PredefinedCode = "WY"
				}
			} );

			// Empty side lists, so the results depend only on the calendar day, the catalogue and
			// the punches.
			_absences = new List<TAAbsence>();
			_holidays = new List<TaHoliday>();
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

		/// <summary>
		/// Expects 9 hours of calculated work time: 6:00–14:00 on 3 December gives 8 hours and
		/// 15:00–16:00 gives 1 hour. The 5:55 arrival adds nothing, because work starts at 6:00.
		/// </summary>
		[Test]
		public void JanNowak2014_12_02_2014_12_04IsWorkTimeOK()
		{
		   SetupEmployee();
           SetupTest();
           // CalculateWorkResults must run before WorkHistory, which returns the history of that
           // calculation.
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
		   var workTime = workHistory.GetCalcTimePeriod();

           Assert.AreEqual(new TimeSpan(9, 0, 0), workTime);
		}

		/// <summary>
		/// Expects 9h05m of total time: 5:55–14:00 is 8h05m and 15:00–16:00 is 1h, for 3 December
		/// alone. The extra five minutes over work time come from arriving before 6:00.
		/// </summary>
		[Test]
		public void JanNowak2014_12_02_2014_12_04IsTotalTimeOK()
		{
		   SetupEmployee();
           SetupTest();
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
		   var totalTime = workHistory.GetTimePeriod();

           Assert.AreEqual(new TimeSpan(9, 5, 0), totalTime);
		}

		/// <summary>
		/// Expects 8 hours under code PR, which is exactly the 6:00–14:00 block with its 8-hour
		/// norm. The 15:00–16:00 hour is counted elsewhere.
		/// </summary>
		[Test]
		public void JanNowak2014_12_02_2014_12_04IsWorkTimeAttendanceOK()
		{
		   SetupEmployee();
           SetupTest();
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
		   var attwork = workHistory.GetAttendanceSumCalcTimePeriod("PR");

           Assert.AreEqual(new TimeSpan(8, 0, 0), attwork);
		}

		/// <summary>
		/// Expects 1 hour of overtime in total: the 15:00–16:00 stay after the 14:00 EndWork, which
		/// equals work time 9h minus the PR 8h.
		/// </summary>
		[Test]
		public void JanNowak2014_12_02_2014_12_04IsOvertimeOK()
		{
		   SetupEmployee();
           SetupTest();
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
		   var overtime = workHistory.GetOvertimesSum();

           Assert.AreEqual(new TimeSpan(1, 0, 0), overtime);
		}

		/// <summary>
		/// Expects that whole overtime hour under N1. The 15:00–16:00 stay lies within the
		/// 14:00–16:00 hours of the N1 slot.
		/// </summary>
		[Test]
		public void JanNowak2014_12_02_2014_12_04IsOvertimeN1OK()
		{
		   SetupEmployee();
           SetupTest();
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
		   var overtimeN1 = workHistory.GetAttendanceSumCalcTimePeriod("N1");

           Assert.AreEqual(new TimeSpan(1, 0, 0), overtimeN1);
		}

		/// <summary>
		/// Expects zero under N2, since the employee left at 16:00, the moment the 16:00–18:00 N2
		/// slot begins.
		/// </summary>
		[Test]
		public void JanNowak2014_12_02_2014_12_04IsOvertimeN2OK()
		{
		   SetupEmployee();
           SetupTest();
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
		   var overtimeN2 = workHistory.GetAttendanceSumCalcTimePeriod("N2");

           Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN2);
		}
	}
}
