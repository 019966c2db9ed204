/*
 * Runs a time-and-attendance calculation engine over a hand-built three-day scenario for one
 * employee and checks how many missing exits the engine's work history reports. SetupEmployee
 * fills the private fields with the employee, a calendar that defines only the middle day, six
 * badge events, one holiday and the attendance type table. SetupTest then packs those fields into
 * a TaWorkPeriod widened by a day on each side. The test passes that period to
 * CalculateWorkResults and reads the result back through WorkHistory on the same engine instance,
 * so the calculation has to run before the history is read.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;
 
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// One fixture instance carries the engine and the scenario fields, and the single test sets
    /// every field before use. Any new test should call SetupEmployee and then SetupTest in the
    /// same way, so that it does not read stale or default values.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2015_02_1210_47
    {
				/// <summary>
				/// Holds the employee and its calendar. The same instance is also set as AnEmployee
				/// on every event, so changing the calendar later changes what every event points
				/// to.
				/// </summary>
				private TaEmployee _employee;
				/// <summary>
				/// Holds the start of the checked range at midnight. SetupTest moves it one day
				/// earlier before passing it on.
				/// </summary>
				private DateTime _fromDateTime;
				/// <summary>
				/// Holds the end of the checked range at 23:59:59. SetupTest moves it one day later
				/// before passing it on.
				/// </summary>
				private DateTime _toDateTime;
				/// <summary>
				/// Holds the holiday list. It has one entry, on the first day of the range.
				/// </summary>
				private List<TaHoliday> _holidays;
				/// <summary>
				/// Holds the six badge events in time order. Entries and exits alternate, and the
				/// fourth event is flagged as deleted.
				/// </summary>
				private List<TaEvent> _events;
				/// <summary>
				/// Holds the absences. The list is empty, so no absence records take part in the
				/// calculation.
				/// </summary>
				private List<TAAbsence> _absences;
				/// <summary>
				/// Holds the attendance type table that setupAttendanceTypes builds.
				/// </summary>
				private List<TaAttendancePeriod> _attendancetypes;
				/// <summary>
				/// Holds the attendance type pairs. The list is empty in this scenario.
				/// </summary>
				private List<TaAttendanceTypesPair> _attendanceTypesPairs;
				#region properties
				/// <summary>
				/// The property is public and settable, so a different ICalculationEngine can
				/// replace the default before the test runs. The assertion reads its history from
				/// whatever instance is stored here.
				/// </summary>
				public ICalculationEngine CalculationEngine { get; set; }
				/// <summary>
				/// SetupTest rebuilds this object from the private fields. It is the only input
				/// handed to CalculateWorkResults.
				/// </summary>
				public TaWorkPeriod WorkPeriod { get; set; }
				#endregion 
				/// <summary>
				/// Builds the default engine once per fixture instance. Any state the engine keeps
				/// between CalculateWorkResults and WorkHistory lives on this one object.
				/// </summary>
				public CalvaTo_AcceptanceTest2015_02_1210_47()
				{
								// Creates the concrete engine that every test in the fixture
								// shares.
								CalculationEngine = new RmDrataraTaCalculationEngine();
				}
				/// <summary>
				/// Builds the work period from the private fields, so SetupEmployee must run first.
				/// If it has not, _fromDateTime still holds the default DateTime.MinValue, and
				/// AddDays(-1) throws ArgumentOutOfRangeException.
				/// </summary>
				private void SetupTest()
				{
								if (WorkPeriod != null)
												WorkPeriod = null;
								// Widens the range by one day at each end. A start of midnight on
								// the first day becomes midnight of the day before, and an end of
								// 23:59:59 on the third day becomes 23:59:59 of the fourth day.
								// The lists are set as they are, without filtering.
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
				/// Builds the attendance type table of 34 entries. Of these, 23 have PeriodType
				/// Period and a positive BeginEventId. The other 11 have PeriodType Day and
				/// BeginEventId -1.
				/// </summary>
				private void setupAttendanceTypes()
				{
								// Holiday and ToLeaveAllowance are false on every entry.
								// ToWorkTime is false only for AttendanceTypeId 2, 5, 11, 12 and
								// 18. The entries with ids 66 to 70 carry an empty PredefinedCode.
								// BeginEventId 1 and 2 on the first two entries equal the
								// EventTypeId values that the scenario's events use.
								_attendancetypes = new List<TaAttendancePeriod>
														{
														
														new TaAttendancePeriod {AttendanceTypeId=1,Code="PR",Name="Praca",ShortName="",Color=17,PeriodType=TaAttendancePeriodType.Period,BeginEventId=1,PredefinedCode="WRK",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=2,Code="PP",Name="Poza pracą",ShortName="",Color=154,PeriodType=TaAttendancePeriodType.Period,BeginEventId=2,PredefinedCode="OWR",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=3,Code="WS",Name="Wyjście służbowe",ShortName="",Color=111,PeriodType=TaAttendancePeriodType.Period,BeginEventId=3,PredefinedCode="WS",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=4,Code="SN",Name="Śniadanie",ShortName="",Color=76,PeriodType=TaAttendancePeriodType.Period,BeginEventId=4,PredefinedCode="SN",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=5,Code="PO",Name="Przerwa obiadowa",ShortName="",Color=77,PeriodType=TaAttendancePeriodType.Period,BeginEventId=5,PredefinedCode="LN",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=6,Code="N1",Name="Nadgodziny 1",ShortName="",Color=165,PeriodType=TaAttendancePeriodType.Period,BeginEventId=6,PredefinedCode="OT1",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=7,Code="N2",Name="Nadgodziny 2",ShortName="",Color=8,PeriodType=TaAttendancePeriodType.Period,BeginEventId=7,PredefinedCode="OT2",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=8,Code="N3",Name="Nadgodziny 3",ShortName="",Color=23,PeriodType=TaAttendancePeriodType.Period,BeginEventId=8,PredefinedCode="OT3",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=9,Code="N4",Name="Nadgodziny 4",ShortName="",Color=12,PeriodType=TaAttendancePeriodType.Period,BeginEventId=9,PredefinedCode="OT4",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=10,Code="N5",Name="Nadgodziny 5",ShortName="",Color=4,PeriodType=TaAttendancePeriodType.Period,BeginEventId=10,PredefinedCode="OT5",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=11,Code="ZP",Name="Zwolnienie się pracownika",ShortName="",Color=82,PeriodType=TaAttendancePeriodType.Period,BeginEventId=11,PredefinedCode="ODL",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=12,Code="NN",Name="Nieobecność nieusprawiedliwiona",ShortName="",Color=10,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="NN",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=13,Code="NU",Name="Nieobecność usprawiedliwiona",ShortName="",Color=60,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="NU",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=14,Code="DE",Name="Delegacja",ShortName="",Color=62,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="DE",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=15,Code="UW",Name="Urlop wypoczynkowy",ShortName="",Color=113,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="UW",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=16,Code="UM",Name="Urlop macierzyński",ShortName="",Color=99,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="MTL",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=17,Code="UWY",Name="Urlop wychowawczy",ShortName="",Color=63,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="PTL",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=18,Code="UB",Name="Urlop bezpłatny",ShortName="",Color=115,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="UPL",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=19,Code="UO",Name="Urlop okolicznościowy",ShortName="",Color=167,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="OCL",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=20,Code="CH",Name="Zwolnienie chorobowe",ShortName="",Color=70,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="CH",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=21,Code="ONC",Name="Opieka nad członkiem rodziny",ShortName="",Color=136,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="ONC",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=22,Code="UWZ",Name="Urlop na żądanie",ShortName="",Color=125,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="UWZ",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=23,Code="DYZ",Name="Dyżur",ShortName="",Color=121,PeriodType=TaAttendancePeriodType.Period,BeginEventId=12,PredefinedCode="DUT",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=24,Code="WSZ",Name="Wyjście służbowe z automatycznym zamknięciem",ShortName="",Color=134,PeriodType=TaAttendancePeriodType.Period,BeginEventId=18,PredefinedCode="WSZ",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=32,Code="US1",Name="Użytkownika1",ShortName="",Color=84,PeriodType=TaAttendancePeriodType.Period,BeginEventId=13,PredefinedCode="US1",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=33,Code="US2",Name="Przerwa na karmienie",ShortName="",Color=86,PeriodType=TaAttendancePeriodType.Period,BeginEventId=14,PredefinedCode="US2",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=34,Code="US3",Name="Użytkownika3",ShortName="",Color=88,PeriodType=TaAttendancePeriodType.Period,BeginEventId=15,PredefinedCode="US3",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=35,Code="US4",Name="Użytkownika4",ShortName="",Color=92,PeriodType=TaAttendancePeriodType.Period,BeginEventId=16,PredefinedCode="US4",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=36,Code="US5",Name="Przerwa ",ShortName="",Color=94,PeriodType=TaAttendancePeriodType.Period,BeginEventId=17,PredefinedCode="US5",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=66,Code="S1",Name="Praca na Stanowisku 1",ShortName="",Color=49,PeriodType=TaAttendancePeriodType.Period,BeginEventId=39,PredefinedCode="",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=67,Code="S2",Name="Praca na Stanowisku 2",ShortName="",Color=66,PeriodType=TaAttendancePeriodType.Period,BeginEventId=40,PredefinedCode="",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=68,Code="S3",Name="Praca na Stanowisku 3",ShortName="",Color=80,PeriodType=TaAttendancePeriodType.Period,BeginEventId=41,PredefinedCode="",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=69,Code="PNP",Name="Przerwa na papierosa",ShortName="",Color=52,PeriodType=TaAttendancePeriodType.Period,BeginEventId=42,PredefinedCode="",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false},
																new TaAttendancePeriod {AttendanceTypeId=70,Code="P15",Name="Przerwa do 15 min",ShortName="",Color=51,PeriodType=TaAttendancePeriodType.Period,BeginEventId=43,PredefinedCode="",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false}
												};

				}
				/// <summary>
				/// Fills every private field that SetupTest reads, including the attendance types
				/// through setupAttendanceTypes. Calling this method alone is therefore enough
				/// before SetupTest.
				/// </summary>
				private void SetupEmployee()
				{
								// The range covers three calendar days, starting at midnight on
								// the first day.
								_fromDateTime = new DateTime(2013, 01, 01, 00, 00, 00);
								// The end uses 23:59:59 rather than the next midnight, so the
								// range stays within the third day.
								_toDateTime = new DateTime(2013, 01, 03, 23, 59, 59);
								// The employee has an empty CalendarDays list, which is filled
								// below. EmploymentDate and DismissDate are both
								// DateTime.MinValue.
								_employee = new TaEmployee
								{
												EmployeeId = 10,
												EmployeeTaid = "001",
												LastName = "Testowy",
												FirstName = "Adam",
												Calendar = new TaCalendar
												{
																CalendarId = 13,
																CalendarName = "Nienormowany",
																CalendarYear = 2013,
																CalendarDays = new List<TaCalendarWorkDayDef>()
												},
												Groupid = 6,
												EmploymentDate = DateTime.MinValue,
												DismissDate = DateTime.MinValue,
				};

								// Defines the middle day as a flexible work day with an eight-hour
								// norm. Its time-of-day fields share one fixed base day, and the
								// end fields roll over to the next day. DayDefBegin 04:00 to
								// DayDefEnd midnight spans 20 hours, while StartWork to EndWork
								// spans a full 24 hours. NightTimeEnd 06:00 falls earlier in clock
								// time than NightTimeBegin 22:00 on that same base day. Begin and
								// end precision are both enabled with values of 30, and both
								// margins are 5.
								var cwd1 = new TaCalendarWorkDayDef
										{
														WorkDayDate = new DateTime(2013, 01, 02, 00, 00, 00),
														DayDefinitionId = 16,
														Code = "ND",
														Name = "Nienormowany dzień",
														ColorCode = 64,
														WorkDayType = TaWorkDayType.WorkDay,
														WorkingTimeType = TaWorkingTimeType.Flexible,
														DayDefBegin = new DateTime(2001, 01, 01, 04, 00, 00),
														DayDefEnd = new DateTime(2001, 01, 02, 00, 00, 00),
														StartWork = new DateTime(2001, 01, 01, 00, 00, 00),
														EndWork = new DateTime(2001, 01, 02, 00, 00, 00),
														TimeForExit = 90,
														LaterExitTime = DateTime.MinValue,
														EarlierEntryTime = DateTime.MinValue,
														OvertimeCalcType = 0,
														WorkHoursNorm = new TimeSpan(8, 0, 0),
														NightTimeBegin = new DateTime(2001, 01, 01, 22, 00, 00),
														NightTimeEnd = new DateTime(2001, 01, 01, 06, 00, 00),
														NumberOfShifts = 0,
														BegFirstShiftDate = DateTime.MinValue,
														BegEndWorkHour = new DateTime(2001, 01, 01, 05, 00, 00),
														BeginWorkPrecisionEnabled = true,
														EndWorkPrecisionEnabled = true,
														BeginWorkPresision = 30,
														EndWorkPrecision = 30,
														BeginWorkMargin = 5,
														EndWorkMargin = 5,
														DelayAfterTime = DateTime.MinValue,
														EarlierExitBeforeTime = DateTime.MinValue,
														SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 00, 00),
														Breaks = new List<TaAttendanceInterval>(),
														Overtimes = new List<TaAttendanceInterval>(),
														Shifts = new List<TaAttendanceInterval>(),
														ListNormativeMinConstraints = new List<TaConstraint>(),
														ListNormativeMaxConstraints = new List<TaConstraint>()
										};
								// This is the only calendar day added. The first day appears only
								// as a holiday, and the third day has swipes but no day definition
								// in the calendar.
								_employee.Calendar.CalendarDays.Add(cwd1);
								// Builds the attendance types here so that SetupTest never sees
								// _attendancetypes as null.
								setupAttendanceTypes();
								// Each event pairs an EventTypeId of 1 and PredefinedCode WE
								// through control point "1", or an EventTypeId of 2 and
								// PredefinedCode WY through control point "2". In time order they
								// are: entry 06:54:30, exit 12:00:40, entry 14:54:30, and exit
								// 19:00:40 with IsDeleted set, all on the middle day. Then come
								// entry 11:49:50 and exit 20:01:00 on the third day.
								_events = new List<TaEvent>()
							{

									new TaEvent
															{
																// EventID runs from 1 to 6 in time order. Each
																// event's AnEmployee is the same _employee instance
																// as the work period's Employee.
																EventID = 1,
																AnEmployee =_employee,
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
																EventDate = new DateTime(2013, 01, 02, 6, 54, 30),
																IsDeleted = false,
																TaType = new TaEventType
																{
																				EventTypeId = 1,
																				EventCode = 0,
																				EventName = "Wejście",
																				Predefined = true,
																				PredefinedCode = "WE"
																}
															},
									new TaEvent
															{
																EventID = 2,
																AnEmployee =_employee,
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
																EventDate = new DateTime(2013, 01, 02, 12, 00, 40),
																IsDeleted = false,
																TaType = new TaEventType
																{
																				EventTypeId = 2,
																				EventCode = 16,
																				EventName = "Wyjście",
																				Predefined = true,
																				PredefinedCode = "WY"
																}
															},
									new TaEvent
															{
																EventID = 3,
																AnEmployee =_employee,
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
																EventDate = new DateTime(2013, 01, 02,14, 54, 30),
																IsDeleted = false,
																TaType = new TaEventType
																{
																				EventTypeId = 1,
																				EventCode = 0,
																				EventName = "Wejście",
																				Predefined = true,
																				PredefinedCode = "WE"
																}
															},
									new TaEvent
															{
																EventID = 4,
																AnEmployee =_employee,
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
																EventDate = new DateTime(2013, 01, 02, 19, 00, 40),
																IsDeleted = true,

																TaType = new TaEventType
																{
																				EventTypeId = 2,
																				EventCode = 16,
																				EventName = "Wyjście",
																				Predefined = true,
																				PredefinedCode = "WY"
																}
															},
									new TaEvent
															{
																EventID = 5,
																AnEmployee =_employee,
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
																EventDate = new DateTime(2013, 01, 03, 11, 49, 50),
																IsDeleted = false,
																TaType = new TaEventType
																{
																				EventTypeId = 1,
																				EventCode = 0,
																				EventName = "Wejście",
																				Predefined = true,
																				PredefinedCode = "WE"
																}
															},
									new TaEvent
															{
																EventID = 6,
																AnEmployee =_employee,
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
																EventDate = new DateTime(2013, 01, 03, 20, 01, 00),
																IsDeleted = false,
																TaType = new TaEventType
																{
																				EventTypeId = 2,
																				EventCode = 16,
																				EventName = "Wyjście",
																				Predefined = true,
																				PredefinedCode = "WY"
																}
															},};
								// The absences list is empty rather than null, so the period
								// carries a valid list with no entries.
								_absences = new List<TAAbsence>();
								// Marks the first day of the range as a holiday. No events fall on
								// that day.
								_holidays = new List<TaHoliday>
						{new TaHoliday {HolidayName = "Nowy Rok", HolidayDate = new DateTime(2013, 01, 01, 00, 00, 00) }
,};
								// The pairs list is likewise empty but not null.
								_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
				}
				/// <summary>
				/// Arranges the scenario, runs the calculation once, and checks the missing-exit
				/// count that the engine's history reports.
				/// </summary>
				[Test]
				public void CalvaTo2013_01_01_2013_01_03IsWorkTimeOK()
				{
								//g setup the data
								SetupEmployee();
								// Must follow SetupEmployee because it copies the fields that
								// SetupEmployee just filled.
								SetupTest();
								//w execute
								CalculationEngine.CalculateWorkResults(WorkPeriod);

								//t test result
								TaWorkHistory history = CalculationEngine.WorkHistory();
								// Reads the count from the history that WorkHistory returns after
								// CalculateWorkResults has run on the same engine.
								int missingExits = history.GetHowManyMissingExits();
								// Expects exactly one missing exit. With event 4 flagged as
								// deleted, the 14:54:30 entry on the middle day is the only entry
								// not followed by a non-deleted exit before the next entry. Both
								// the morning pair and the third-day pair each have a matching
								// exit.
								Assert.AreEqual(1, missingExits);


				}
    }
}
