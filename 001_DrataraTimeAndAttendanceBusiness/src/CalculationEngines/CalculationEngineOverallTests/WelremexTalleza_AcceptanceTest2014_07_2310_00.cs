/*
 * Acceptance test fixture that runs one fixed attendance scenario through the time-and-attendance
 * calculation engine and checks the totals it reports. SetupEmployee fills the shared fields: an
 * employee whose calendar has one 14:00–22:00 shift on 7 January 2013 with a 15-minute break at
 * 17:00, a catalogue of attendance types, two punches (entry 14:00:50, exit 22:17:00), a holiday
 * on 6 January, and empty absence and pairing lists. SetupTest then packs those fields into a
 * TaWorkPeriod. Each test passes that period to CalculateWorkResults and only then reads the
 * engine's TaWorkHistory. The four tests check calculated work time, total time, time booked to
 * the "PR" type, and delays.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// Each test rebuilds all scenario data by calling SetupEmployee and SetupTest, so results do
	/// not depend on test order even though the fields are shared by the fixture instance.
	/// </summary>
	[TestFixture]
	public class WelremexTalleza_AcceptanceTest2014_07_2310_00

	{
		/// <summary>
		/// Scenario inputs are written by SetupEmployee and read by SetupTest; until SetupEmployee
		/// runs they hold null or DateTime.MinValue.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// _fromDateTime and _toDateTime bound the scenario days, 6 to 8 January 2013; SetupTest
		/// widens them by a day on each side before handing them on.
		/// </summary>
		private DateTime _fromDateTime;
		private DateTime _toDateTime;
		private List<TaHoliday> _holidays;
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		/// <summary>
		/// The engine under test is created once in the constructor and used by every test of this
		/// fixture instance. Nothing here resets state it may keep between calls, so each test
		/// recalculates before reading results.
		/// </summary>
		private ICalculationEngine _calculationEngine;

		public ICalculationEngine CalculationEngine
		{
			get
			{
				return _calculationEngine;
			}
			set
			{
				_calculationEngine = value;
			}
		}

		/// <summary>
		/// Input bundle passed to CalculateWorkResults; SetupTest replaces it on every test.
		/// </summary>
		private TaWorkPeriod _workPeriod;

		public TaWorkPeriod WorkPeriod
		{
			get
			{
				return _workPeriod;
			}
			set
			{
				_workPeriod = value;
			}
		}

		/// <summary>
		/// Binds the fixture to the concrete RmDrataraTaCalculationEngine; assigning
		/// CalculationEngine runs the same scenario against another ICalculationEngine.
		/// </summary>
		public WelremexTalleza_AcceptanceTest2014_07_2310_00()
		{
			this.CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Must run after SetupEmployee because it reads the current field values. On a fresh
		/// fixture _fromDateTime is DateTime.MinValue, and AddDays(-1) on that value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;
			// The window handed to the engine is one day wider on each side: 5 January 00:00 to 9
			// January 23:59:59 for this scenario, so the engine also sees the days around the
			// three scenario days.
			WorkPeriod = new TaWorkPeriod
							 {
								 Employee = _employee,
								 FromDateTime = this._fromDateTime.AddDays(-1),
								 ToDateTime = this._toDateTime.AddDays(1),
								 Holidays = _holidays,
								 EventsList = _events,
								 Absences = _absences,
								 AttendanceTypes = _attendancetypes,
								 AttendanceTypesPairs = _attendanceTypesPairs
							 };
		}

		/// <summary>
		/// Rebuilds the catalogue from a new list on each call, so repeated setups do not pile up
		/// entries. Period types name a start event through BeginEventId, Day types use -1 there,
		/// and ToWorkTime flags which types the data counts toward work time.
		/// </summary>
		private void setupAttendanceTypes()
		{
			_attendancetypes = new List<TaAttendancePeriod>();
			// Type 1, code "PR", is the one IsWorkTimeAttendanceOK sums. Its BeginEventId 1 equals
			// the EventTypeId of the entry punch built in SetupEmployee.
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
			// Unlike "SN", which the calendar break uses, this type has ToWorkTime false.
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
			// First of the Day-period types; ids 12 through 22 are all Day types with BeginEventId
			// -1.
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
			// Period types with event ids resume here. Ids jump from 24 to 32 and from 36 to 66,
			// so AttendanceTypeId values do not match list positions.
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
			// The last five types have an empty PredefinedCode and differ only by id, Code, name,
			// colour and BeginEventId.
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
		/// Reassigns every scenario field and calls setupAttendanceTypes, so a test gets the same
		/// data whatever ran before; SetupTest must follow it.
		/// </summary>
		private void SetupEmployee()
		{
			// Only the middle day, 7 January, gets a calendar definition and punches; 6 January is
			// the holiday, and 8 January has neither.
			this._fromDateTime = new DateTime(2013, 1, 6, 0, 0, 0);
			this._toDateTime = new DateTime(2013, 1, 8, 23, 59, 59);

			// The events below point at this same employee object. EmploymentDate and DismissDate
			// equal DateTime.MinValue, and CalendarDays starts empty and gets its one day further
			// down.
			this._employee = new TaEmployee
								 {
									 EmployeeId = 5,
									 EmployeeTaid = "006",
									 LastName = "Nowak",
									 FirstName = "Jan",
									 Calendar = new TaCalendar
													{
														CalendarId = 16,
														CalendarName = "Produkcja II",
														CalendarYear = 2013,
														CalendarDays = new List<TaCalendarWorkDayDef>()
													},
									 Groupid = 3,
									 EmploymentDate = new DateTime(1, 1, 1, 0, 0, 0),
									 DismissDate = new DateTime(1, 1, 1, 0, 0, 0),

								 };

			// The only calendar day is a fixed 14:00–22:00 workday on 7 January with an eight-hour
			// norm. Its time fields carry dates from 2006–2007, while WorkDayDate holds the
			// scenario day, and the expected results line up with the times of day. NightTimeEnd
			// at 06:00 is earlier than NightTimeBegin at 22:00, so that window runs across
			// midnight. Both precision-enabled flags are false.
			var taCalendarWorkDayDef = new TaCalendarWorkDayDef
										   {
											   WorkDayDate = new DateTime(2013, 1, 7, 0, 0, 0),
											   DayDefinitionId = 12,
											   Code = "Z2",
											   Name = "Zmiana 14:00-22:00",
											   ColorCode = 76,
											   WorkDayType = TaWorkDayType.WorkDay,
											   WorkingTimeType = TaWorkingTimeType.Fixed,
											   DayDefBegin = new DateTime(2006, 11, 20, 10, 0, 0),
											   DayDefEnd = new DateTime(2007, 6, 5, 23, 0, 0),
											   StartWork = new DateTime(2006, 11, 20, 14, 0, 0),
											   EndWork = new DateTime(2006, 11, 20, 22, 0, 0),
											   TimeForExit = 90,
											   LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
											   EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
											   OvertimeCalcType = 0,
											   WorkHoursNorm = new TimeSpan(8, 0, 0),
											   NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
											   NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
											   NumberOfShifts = 0,
											   BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
											   BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
											   BeginWorkPrecisionEnabled = false,
											   EndWorkPrecisionEnabled = false,
											   BeginWorkPresision = 30,
											   EndWorkPrecision = 15,
											   BeginWorkMargin = 5,
											   EndWorkMargin = 3,
											   DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
											   EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
											   Breaks = new List<TaAttendanceInterval>(),
											   Overtimes = new List<TaAttendanceInterval>(),
											   Shifts = new List<TaAttendanceInterval>(),
											   ListNormativeMinConstraints = new List<TaConstraint>(),
											   ListNormativeMaxConstraints = new List<TaConstraint>()
										   };
			// A 17:00–17:15 break with Trim false. Its type is a separate object repeating
			// catalogue type 4 "SN" rather than the list entry itself, so keep both in step if
			// either changes. Its fifteen minutes are the gap between the 8:00 and 7:45 expected
			// by the tests.
			taCalendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
												{
													AttType = TaIntervalType.TaBreak,
													BeginInterval = new DateTime(2010, 3, 3, 17, 0, 0),
													EndInterval = new DateTime(2010, 3, 3, 17, 15, 0),
													AttendanceType = new TaAttendancePeriod
																		 {
																			 AttendanceTypeId = 4,
																			 Code = "SN",
																			 Name = "Śniadanie",
																			 ShortName = "",
																			 Color = 76,
																			 PeriodType
																				 =
																				 TaAttendancePeriodType.Period,
																			 BeginEventId = 4,
																			 PredefinedCode = "SN",
																			 ToWorkTime = true,
																			 Holiday = false,
																			 ToLeaveAllowance = false
																		 },
													Trim = false
												});
			// Attaches the day to the employee's calendar; without this line the calendar has no
			// days for the scenario.
			this._employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);

			// Called here so that every test running SetupEmployee also gets a fresh catalogue.
			setupAttendanceTypes();
			_events = new List<TaEvent>();
			// Entry punch, 50 seconds after the 14:00 shift start, with event type 1 and
			// predefined code "WE".
			_events.Add(new TaEvent
							{
								EventID = 239,
								AnEmployee = _employee,
								EventController =
									new TaControlPoint
										{
											ControlPointId =
												0,
											ControlPointTaid =
												"1",
											Address = 0,
											Name =
												"Wejście Biuro",
											IsActive = false,
											AttypeId = 0,
											IpAddress = "",
											IpPort = 0
										},
								EventDate = new DateTime(2013, 1, 7, 14, 0, 50),
								IsDeleted = false,
								TaType =
									new TaEventType
										{
											EventTypeId = 1,
											EventCode = 0,
											EventName = "Wejście",
											Predefined = true,
											PredefinedCode = "WE"
										}
							});

			// Exit punch, 17 minutes after the 22:00 shift end, with event type 2 and code "WY".
			// The raw span between the punches is 22:17:00 − 14:00:50 = 8:16:10.
			_events.Add(new TaEvent
							{
								EventID = 240,
								AnEmployee = _employee,
								EventController =
									new TaControlPoint
										{
											ControlPointId =
												0,
											ControlPointTaid =
												"2",
											Address = 0,
											Name =
												"Wyjście Biuro",
											IsActive = false,
											AttypeId = 0,
											IpAddress = "",
											IpPort = 0
										},
								EventDate = new DateTime(2013, 1, 7, 22, 17, 0),
								IsDeleted = false,
								TaType =
									new TaEventType
										{
											EventTypeId = 2,
											EventCode = 16,
											EventName = "Wyjście",
											Predefined = true,
											PredefinedCode = "WY"
										}
							});
			// Empty rather than null, so the period carries no absences.
			_absences = new List<TAAbsence>();

			// Marks 6 January 2013 as a holiday; that day has no calendar definition and no
			// punches here.
			_holidays = new List<TaHoliday>() { new TaHoliday(){ HolidayName = "",  HolidayDate = new DateTime(2013, 1, 6)} };
			// Empty rather than null, so no attendance type pairings apply.
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

		/// <summary>
		/// Expects 8:00 of calculated work time. That equals WorkHoursNorm and the 14:00–22:00
		/// shift span, although the punches cover more than that.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_06_2013_01_08IsWorkTimeOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			// WorkHistory is read only after CalculateWorkResults; all four tests keep this order.
			TaWorkHistory wh = CalculationEngine.WorkHistory();
			var wt = wh.GetCalcTimePeriod();
			Assert.AreEqual(new TimeSpan(8, 0, 0), wt);
		}

		/// <summary>
		/// Expects an 8:17:00 total while the raw punch span is 8:16:10, so this value rests on how
		/// the engine treats the seconds of the punches.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_06_2013_01_08IsTotalTimeOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory wh = CalculationEngine.WorkHistory();
			var wt = wh.GetTimePeriod();
			Assert.AreEqual(new TimeSpan(8, 17, 0), wt);
		}

		/// <summary>
		/// Sums only time booked to code "PR". The expected 7:45 is the 8:00 work time less the
		/// 15-minute 17:00 break, whose type carries the separate code "SN".
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_06_2013_01_08IsWorkTimeAttendanceOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory wh = CalculationEngine.WorkHistory();
			var wt = wh.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(7, 45, 0), wt);
		}

		/// <summary>
		/// Expects no delay even though entry came 50 seconds after the 14:00 start. The day
		/// defines BeginWorkMargin 5 and DelayAfterTime DateTime.MinValue.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_06_2013_01_08IsDelaysOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory wh = CalculationEngine.WorkHistory();
			var wt = wh.GetDelays();
			// Checks the flag and the summed duration separately, so both must report no delay for
			// the test to pass.
			Assert.IsFalse(wh.DoesItHaveAnyDelays());
			Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
		}
	}
}
