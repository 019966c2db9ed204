/*
 * Acceptance test for the time-and-attendance calculation engine. It builds one employee whose
 * calendar defines a single 06:00–14:00 shift day, a table of attendance types, and five clock
 * events on 2 and 3 Jan 2013. It then runs the engine and checks the computed time. SetupEmployee
 * fills the private fields and calls setupAttendanceTypes; SetupTest then copies those fields into
 * a new TaWorkPeriod. The test must call SetupEmployee before SetupTest, then
 * CalculateWorkResults, and only then read WorkHistory, whose period time must equal 9 h 14 min.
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
	/// NUnit creates this fixture, but no method here carries a SetUp attribute, so the test method
	/// calls the setup methods itself and in a fixed order.
	/// </summary>
	[TestFixture]
	public class WelremexTalleza_AcceptanceTest2015_02_2314_25
	{
		/// <summary>
		/// These private fields are filled by SetupEmployee and only read by SetupTest; until
		/// SetupEmployee has run they are null, and a work period built from them would carry
		/// nulls.
		/// </summary>
		private TaEmployee _employee;
		private DateTime _fromDateTime;
		private DateTime _toDateTime;
		private List<TaHoliday> _holidays;
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		/// <summary>
		/// Public and settable, so a test can swap in another ICalculationEngine; the constructor
		/// only supplies the default.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }
		/// <summary>
		/// Holds the input handed to the engine; SetupTest replaces it with a new instance on every
		/// call, so no state carries over from an earlier run.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		public WelremexTalleza_AcceptanceTest2015_02_2314_25()
		{
			// The engine instance lives for the fixture's lifetime; the one test both feeds it and
			// reads WorkHistory from this same object.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Builds the engine input from the fields set by SetupEmployee and widens the range by one
		/// day on each side. Worked example: 2 Jan 00:00 to 4 Jan 00:00 becomes 1 Jan 00:00 to 5
		/// Jan 00:00, so events near either edge still fall inside the period. The lists are
		/// assigned, not copied, so WorkPeriod shares them with the fixture fields.
		/// </summary>
		void SetupTest()
		{
			if(WorkPeriod!=null) WorkPeriod = null;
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
		/// Rebuilds the attendance-type table from scratch on each call. Every Period-typed entry
		/// names a positive BeginEventId, and every Day-typed entry carries -1. The engine receives
		/// this list through WorkPeriod.AttendanceTypes, so an event's type id can be matched
		/// against the BeginEventId values here.
		/// </summary>
		void setupAttendanceTypes()
		{
			_attendancetypes =
				new List<TaAttendancePeriod>();
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			// The calendar break defined in SetupEmployee holds a separate TaAttendancePeriod with
			// the same field values as this entry; editing one does not change the other, so keep
			// them in step.
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			// Unlike breakfast (SN), this lunch entry has ToWorkTime false, as do PP, ZP, NN and
			// UB; all other entries here have it true.
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			// From here to UWZ every entry is Day-typed with BeginEventId -1, so no clock event in
			// this fixture points at them.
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
			_attendancetypes.Add(
				new TaAttendancePeriod
				{
					AttendanceTypeId = 13,
					Code = "NU",
					Name = "Nieobecność usprawiedliwiona",
					ShortName = "",
					Color = 60,
					PeriodType = TaAttendancePeriodType.Day,
					BeginEventId = -1,
					PredefinedCode = "NU",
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
				BeginEventId = -1,
				PredefinedCode = "DE",
				ToWorkTime = true,
				Holiday = false,
				ToLeaveAllowance = false
			});
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			// The entries from here on return to Period typing with positive BeginEventId values.
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			// BeginEventId 18 matches EventTypeId 18 on event 829, the only event in this fixture
			// whose type is neither 1 (WE) nor 2 (WY).
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			// The S1, S2, S3, PNP and P15 entries leave PredefinedCode empty, unlike the entries
			// above them.
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
			_attendancetypes.Add(
				new TaAttendancePeriod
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
		/// Sets the two-day range and the employee with a one-day calendar, fills the attendance
		/// types, and creates the event list plus empty absence, holiday and type-pair lists. It
		/// must run before SetupTest.
		/// </summary>
		void SetupEmployee()
		{
			// Together with the next line this gives a two-day range, 2 Jan 00:00 to 4 Jan 00:00;
			// SetupTest widens it by a day on each side.
			_fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
			_toDateTime = new DateTime(2013, 1, 4, 0, 0, 0);
			// CalendarDays starts empty and receives its only day definition further down.
			// EmploymentDate and DismissDate are both DateTime.MinValue.
			_employee = new TaEmployee
			{
				EmployeeId= 5,
				EmployeeTaid= "006",
				LastName= "Nowak",
				FirstName= "Jan",
				Calendar= new TaCalendar
				{
					CalendarId= 16,
					CalendarName= "Produkcja II",
					CalendarYear= 2013,
					CalendarDays = new List<TaCalendarWorkDayDef>
					{
						
					}
				},
				Groupid= 3,
				EmploymentDate= DateTime.MinValue,
				DismissDate= DateTime.MinValue
			};

			// Only 3 Jan gets a definition; 2 Jan, which also has an entry/exit pair, has none.
			// StartWork 06:00 to EndWork 14:00 spans 8 h, equal to WorkHoursNorm, although a
			// 15-minute break lies inside that span. NightTimeBegin 22:00 is later than
			// NightTimeEnd 06:00, so the night span wraps past midnight. The time fields all use
			// the date 1 Jan 2001, while WorkDayDate carries 3 Jan 2013.
			var calendarWorkDayDef = new TaCalendarWorkDayDef
			{
				WorkDayDate				= new DateTime(2013,1,3,0,0,0),
				DayDefinitionId			= 11,
				Code					= "Z1",
				Name					= "Zmiana 06:00 - 14:00",
				ColorCode				= 86,
				WorkDayType				= TaWorkDayType.WorkDay, // typ dnia - praca, kodeks pracy, wolny
				WorkingTimeType			= TaWorkingTimeType.Fixed,
				DayDefBegin				= new DateTime(2001, 1, 1, 5, 0,  0), // poczatek dnia dla tego dnia definicji
				DayDefEnd				= new DateTime(2001, 1, 1, 19, 0, 0), // koniec dnia dla tego dnia definicji
				StartWork				= new DateTime(2001, 1, 1, 6,  0, 0), // poczatek pracy
				EndWork					= new DateTime(2001, 1, 1, 14, 0, 0), // Koniec pracy
				TimeForExit				= 90,
				LaterExitTime			= new DateTime(2001, 1, 1, 17, 0, 0), // czas od ktorego mozna wyjsc z pracy, np. jak sa nadgodziny w piatek do 15:00 to LaterExitTime = 17:00 (wynika to z przepisow)
				EarlierEntryTime		= DateTime.MinValue, // czas wczesniejszego przyjscia do pracy
				OvertimeCalcType		= 0, // sposob naliczania nadgodzin
				WorkHoursNorm			= new TimeSpan(8, 0, 0), // normatywny czas pracy - rozni sie od EndWork - StartWork poniewaz sa jeszcze przerwy
				NightTimeBegin			= new DateTime(2001, 1, 1, 22, 0, 0), // pocztek nocy
				NightTimeEnd			= new DateTime(2001, 1, 1,  6, 0, 0), // koniec nocy
				NumberOfShifts			= 0, // wyraznie napisane na wyrwydruku zmian
				BegFirstShiftDate		= DateTime.MinValue, // wyraznie napisane na wyrwydruku zmian
				BegEndWorkHour			= new DateTime(2001, 1, 1, 5, 0, 0), // Poczatek dnie, koniec tej godziny definiuje dzień na 24 godziny
				BeginWorkPrecisionEnabled = false, // mozliwosc ustawiania stref wejscia
				EndWorkPrecisionEnabled	= false, // moliwosc  ustawiania stref wyjscia
				BeginWorkPresision		= 30, // przedzial czasowy konczacy sie w StartWork, w ktorym pojawienie sie sklasyikuje te godzine jako praca
				EndWorkPrecision		= 15, // przedzial czasowy konczacy sie w EndWork, w ktorym pojawienie sie sklasyikuje te godzine jako praca
				BeginWorkMargin			= 5, // Nie wiem co to/nie umiem nazwac
				EndWorkMargin			= 3, // Nie wiem co to/nie umiem nazwac
				DelayAfterTime			= DateTime.MinValue, // Czas pozwalajacy na spoznienie sie
				EarlierExitBeforeTime	= DateTime.MinValue, // Czas wczesniejszego wyjscia z pracy
				Shifts					= new List< TaAttendanceInterval>(), // Nie wymagane
				SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0), // Nie wymagane
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(), // Nie wymagane
				ListNormativeMaxConstraints = new List<TaConstraint>() // Nie wymagane
			};
			// Adds one 15-minute break, 09:00–09:15; its own date, 3 Mar 2010, differs from both
			// WorkDayDate and the day definition's time fields. Its attendance type has ToWorkTime
			// true.
			calendarWorkDayDef.Breaks.Add(
				new TaAttendanceInterval
				{
					AttType			= TaIntervalType.TaBreak,
					BeginInterval	= new DateTime(2010, 3, 3, 9,  0, 0), 
					EndInterval		= new DateTime(2010, 3, 3, 9, 15, 0),
					AttendanceType	= new TaAttendancePeriod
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
					},
					Trim			= false
				}
			);

			// Dodanie dnia definicji do kalndarza
			_employee.Calendar.CalendarDays.Add(calendarWorkDayDef);

			// Called here so the type table exists before SetupTest reads _attendancetypes;
			// running SetupTest alone would leave AttendanceTypes null.
			setupAttendanceTypes();

			// On 2 Jan, entry 05:51:30 to exit 14:20:40 spans 8:29:10. On 3 Jan, entry is at
			// 05:59:50; the 14:11:00 exit is flagged IsDeleted; and the last event at 15:14:50 is
			// of type WSZ (id 18). From that entry to the WSZ event is 9:15:00. All events
			// reference the same _employee instance.
			_events = new List<TaEvent>
			{
		new TaEvent(){EventID= 233, AnEmployee= _employee, EventController= new TaControlPoint{ControlPointId= 0, ControlPointTaid= "1", Address= 0, Name= "Wejście Biuro", IsActive= false, AttypeId= 0, IpAddress= "", IpPort= 0}, EventDate= new DateTime(2013, 1,  2, 5, 51, 30), IsDeleted= false, TaType= new TaEventType{EventTypeId= 1, EventCode= 0, EventName= "Wejście", Predefined= true, PredefinedCode= "WE"}},
		new TaEvent(){EventID= 234, AnEmployee= _employee, EventController= new TaControlPoint{ControlPointId= 0, ControlPointTaid= "2", Address= 0, Name= "Wyjście Biuro", IsActive= false, AttypeId= 0, IpAddress= "", IpPort= 0}, EventDate= new DateTime(2013, 1,  2,  14,  20,  40), IsDeleted= false, TaType= new TaEventType{EventTypeId= 2, EventCode= 16, EventName= "Wyjście", Predefined= true, PredefinedCode= "WY"}},

		new TaEvent(){EventID= 235, AnEmployee= _employee, EventController= new TaControlPoint{ControlPointId= 0, ControlPointTaid= "1", Address= 0, Name= "Wejście Biuro", IsActive= false, AttypeId= 0, IpAddress= "", IpPort= 0}, EventDate= new DateTime(2013, 1,  3, 05, 59, 50), IsDeleted= false, TaType= new TaEventType{EventTypeId= 1, EventCode= 0, EventName= "Wejście", Predefined= true, PredefinedCode= "WE"}},
		new TaEvent(){EventID= 236, AnEmployee= _employee, EventController= new TaControlPoint{ControlPointId= 0, ControlPointTaid= "2", Address= 0, Name= "Wyjście Biuro", IsActive= false, AttypeId= 0, IpAddress= "", IpPort= 0}, EventDate= new DateTime(2013, 1,  3,  14,  11,  00), IsDeleted= true, TaType= new TaEventType{EventTypeId= 2, EventCode= 16, EventName= "Wyjście", Predefined= true, PredefinedCode= "WY"}},
		new TaEvent(){EventID= 829, AnEmployee= _employee, EventController= new TaControlPoint{ControlPointId= 0, ControlPointTaid= "2", Address= 0, Name= "Wyjście Biuro", IsActive= false, AttypeId= 0, IpAddress= "", IpPort= 0}, EventDate= new DateTime(2013, 1,  3,  15,  14,  50), IsDeleted= false, TaType= new TaEventType{EventTypeId= 18, EventCode= 150, EventName= "Wyjście służbowe z automatycznym zamknięciem", Predefined= true, PredefinedCode= "WSZ"}}
			};

			// No absences are recorded, so none of the Day-typed attendance types are exercised.
			_absences = new List<TAAbsence>
			{
			};
			// Empty list; no holiday falls on either test day.
			_holidays = new List<TaHoliday>(); // Nie wymagane
			/* Definicje typów par wejsc/wyjsc zdarzen, takie output input dla hali magazynowej 
			*/
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>(); // Nie wymagane 
		}

		/// <summary>
		/// The test runs the full pipeline on the two-day data and checks only the summed period
		/// time from the work history.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_02_2013_01_04IsWorkTimeOK()
		{
			// Order matters: SetupEmployee fills the fields that SetupTest copies into WorkPeriod.
			SetupEmployee();
			SetupTest();
			// The engine computes from WorkPeriod; WorkHistory is read afterwards from the same
			// engine instance, so it must come after this call.
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workhistory = CalculationEngine.WorkHistory();
			/* 4. Zbieranie wszystkich informacji */

			TimeSpan pr = workhistory.GetCalcTimePeriod();
			// The expected total is 9 h 14 min exactly. Changing any event time, the IsDeleted
			// flag, the day definition or the break can change this figure.
			Assert.AreEqual(new TimeSpan(9,14,00), pr);
		}
	}

}
