/*
 * Runs the time and attendance calculation engine over a small fixed scenario and checks the
 * totals it reports. SetupEmployee builds the inputs: the checked range, an employee whose
 * calendar defines a single day, the catalogue of attendance types and four clock events over two
 * days. SetupTest then packs those fields into a TaWorkPeriod whose range is one day wider on each
 * side. Each test rebuilds that state, passes the period to CalculateWorkResults and only
 * afterwards reads WorkHistory, so the three calls must run in that order. The engine object is
 * created once in the constructor and shared by every test run on the same fixture instance, which
 * is why every test recalculates before asserting.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{

    [TestFixture]
    public class KenSchulman_AcceptanceTest2014_11_2410_33
    {
        /// <summary>
        /// Filled by SetupEmployee and referenced both by the work period and by each event's
        /// AnEmployee, so all four events belong to this one employee object.
        /// </summary>
        private TaEmployee _employee; 
        /// <summary>
        /// Together with _toDateTime this bounds the checked range; SetupTest does not pass it on
        /// as is but moves each end out by one day.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no holiday enters the calculation.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in the order they are added, which is also ascending EventDate order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty, so no absences are recorded for the scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types; an event is linked to a Period type when its EventTypeId
        /// equals that type's BeginEventId.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Set to an empty list, so the period carries no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test; tests reach it only through the CalculationEngine property.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Input built by SetupTest and replaced on each call, so a test never reuses a period from
        /// an earlier test.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Settable, so another ICalculationEngine implementation can be put in place before a test
        /// runs; every test calls the engine through this property.
        /// </summary>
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
        /// Holds the period most recently built by SetupTest; this is the object
        /// CalculateWorkResults receives.
        /// </summary>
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
        /// Creating the engine here means one engine instance serves every test method run on this
        /// fixture object, while each test still supplies a freshly built work period.
        /// </summary>
        public KenSchulman_AcceptanceTest2014_11_2410_33()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, because it copies the current field values into the
        /// period; any field not yet set would be passed on as null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The start is one day before _fromDateTime and the end one day after _toDateTime, so
            // a range from midnight of its first day to 23:59:59 of its third grows by a full day
            // at each end. The lists are reference types, so the period holds the same list
            // objects as the fields.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Builds a new list on each call, so repeated setup never adds duplicate types. Period
        /// types name the event type that opens them in BeginEventId, while Day types carry -1,
        /// which matches no event type used in this scenario.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Tworzenie i wypełnianie atrybutów obecności
            _attendancetypes = new List<TaAttendancePeriod>();
            // Its BeginEventId of 1 equals the EventTypeId of both entry events, and its Code "PR"
            // is the code the work-time attendance test sums.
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
                ToLeaveAllowance = false,
            });

            // BeginEventId 2 equals the EventTypeId of the last exit event; unlike PR this type
            // has ToWorkTime false.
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
                ToLeaveAllowance = false,
            });

            // Both this type and WSZ further down are business exits with ToWorkTime true. They
            // differ in BeginEventId, 3 here and 18 there, and only 18 matches an event of this
            // scenario.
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
                ToLeaveAllowance = false,
            });

            // From here through ZP each type's BeginEventId equals its own AttendanceTypeId,
            // running from 4 to 11; none of these begin events occurs among the scenario's events.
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
                ToLeaveAllowance = false,
            });

            // Within the first eleven types only PP, this type and ZP have ToWorkTime false.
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
                ToLeaveAllowance = false,
            });

            // N1 to N5 share identical flags and differ only in id, code, name, colour and begin
            // event.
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
            });

            // Last type whose BeginEventId equals its own id; the pattern stops at DYZ.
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
                ToLeaveAllowance = false,
            });

            // First Day type. BeginEventId -1 means no clock event of this scenario opens it, and
            // every later Day entry uses the same value.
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
                ToLeaveAllowance = false,
            });


            // Like NN this is a Day type with ToWorkTime false.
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
                ToLeaveAllowance = false,
            });


            // Among the Day types after NU, every one has ToWorkTime true except UB.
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
                ToLeaveAllowance = false,
            });


            // Day type with ToWorkTime true; no absence in this scenario refers to it.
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
            });


            // NN, NU and this type are the only Day types with ToWorkTime false.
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
            });


            // Breaks the id-equals-begin-event pattern with id 23 and BeginEventId 12; the types
            // that follow continue with begin events 13 to 18.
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
                ToLeaveAllowance = false,
            });


            // Begin event 18 equals the EventTypeId of the second clock event, so that exit is
            // linked to this type. Its Code "WSZ" is what the exit-on-duty test sums.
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
                ToLeaveAllowance = false,
            });


            // Ids jump from 24 to 32 here and later to 66, so the ids in the list are not
            // contiguous.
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
                ToLeaveAllowance = false,
            });


            // Its Code keeps the US numbering even though its Name differs from the neighbouring
            // user types.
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
            });


            // The last five types have an empty PredefinedCode and begin events 39 to 43, none of
            // which occurs among the events.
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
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
                ToLeaveAllowance = false,
            });
        }

        /// <summary>
        /// Builds every input the scenario needs and replaces any earlier values, so each test
        /// starts from the same data. Calendar and event times are set so that the expected totals
        /// can be worked out by hand.
        /// </summary>
        private void SetupEmployee()
        {
            //Setting dates to check
            _fromDateTime = new DateTime(2013, 1, 13, 0, 0, 0);
            // The end is 23:59:59 rather than the following midnight, so the range closes inside
            // its last day; SetupTest then widens both ends by a day.
            _toDateTime = new DateTime(2013, 1, 15, 23, 59, 59);

            // EmploymentDate and DismissDate are set to DateTime.MinValue, and CalendarDays starts
            // empty and receives the single day definition below.
            _employee = new TaEmployee
            {
                EmployeeId = 15,
                EmployeeTaid = "101",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 23,
                    CalendarName = "Jednozmianowy",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                       
                },
                Groupid = 7,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Only the second day of the checked range gets a definition, so the events on the day
            // after it have no calendar entry. The time-of-day fields share one base date, so only
            // their hour and minute parts differ. Scheduled work from 06:00 to 15:00 is 9 hours,
            // equal to WorkHoursNorm. The night window from 22:00 to 06:00 wraps past midnight.
            // The precision values 30 and 15 are set while both precision flags are false.
            TaCalendarWorkDayDef calendarDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                DayDefinitionId = 20,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = 72,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 20, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2000, 1, 1, 17, 0, 0),
                EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(9, 0, 0),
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
                DelayAfterTime = new DateTime(2000, 1, 1, 6, 15, 0),
                EarlierExitBeforeTime = new DateTime(2000, 1, 1, 13, 45, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            
            // Adding after construction is why CalendarDays was initialised to an empty list
            // above.
            _employee.Calendar.CalendarDays.Add(calendarDay);

            // Built between calendar and events, though the event setup below reads none of these
            // types.
            setupAttendanceTypes();

            // A new list on each call, so events never pile up across tests.
            _events = new List<TaEvent>();

            // Entry at 05:54:20 with EventTypeId 1, the begin event of PR. It falls six minutes
            // before both StartWork and NightTimeEnd at 06:00, which matches the 6 minutes of
            // night time the night test expects.
            _events.Add(new TaEvent
            {
                EventID = 796,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 14, 5, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // Exit at 14:21:20 with EventTypeId 18, the begin event of WSZ. From 05:54:20 to
            // 14:21:20 is 8 h 27 min, the expected PR total. From 14:21:20 to EndWork at 15:00 is
            // 39 min, the expected WSZ total, and no later event on this day closes the period.
            _events.Add(new TaEvent
            {
                EventID = 797,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 14, 14, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                    PredefinedCode = "WSZ",
                }
            });

            // Entry at 05:01:20 on the following day, which has no calendar day definition.
            _events.Add(new TaEvent
            {
                EventID = 798,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 15, 5, 1, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });
            
            // Plain exit with EventTypeId 2, the begin event of PP. This day spans 05:01:20 to
            // 14:51:20, or 9 h 50 min, yet the expected totals add up from the previous day's
            // events alone: 8 h 27 min plus 39 min gives 9 h 6 min.
            _events.Add(new TaEvent
            {
                EventID = 799,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 15, 14, 51, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }
            });

            // Absences, holidays and type pairs are all set to empty lists rather than left null,
            // so SetupTest never passes a null list into the period.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Each test repeats the same three steps, building inputs, building the period and
        /// calculating, before it reads WorkHistory, so no test depends on another having run
        /// first.
        /// </summary>
        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsWorkTimeOK()
        {
           SetupEmployee();
            SetupTest();
            // The tests read WorkHistory only after this call, so the totals they assert come from
            // this calculation of the period just built.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Liczenie czas pracy stałej (planowanej) - obliczane na podstawie parametrów dnia zmiany i jej zdarzeń
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Expected 9 h 6 min, the sum of 8 h 27 min of PR and 39 min of WSZ on the one defined
            // day.
            TimeSpan met = wh.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 6, 0), met);
        }

        /// <summary>
        /// Same setup as the work-time test but reads GetTimePeriod; both tests expect 9 h 6 min
        /// for this scenario.
        /// </summary>
        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Obliczenie czasu wszystkich obecności
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Equal to the calculated work time here, since both attendance types in play, PR and
            // WSZ, have ToWorkTime true.
            TimeSpan met2 = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 6, 0), met2);

        }

        /// <summary>
        /// Checks the part of the total that belongs to code PR alone.
        /// </summary>
        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Obliczenie czasu obecności typu PR
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Sums by the code string "PR", the Code of type 1; the expected 8 h 27 min is the
            // span from the entry at 05:54:20 to the exit at 14:21:20.
            TimeSpan met3 = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 27, 0), met3);

        }

        /// <summary>
        /// Checks the part of the total that belongs to the business exit with automatic close.
        /// </summary>
        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsExitOnDutyAutomaticTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Obliczenie czasu obecności typu WSZ
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Expected 39 min, from the WSZ exit at 14:21:20 to EndWork at 15:00.
            TimeSpan met3 = wh.GetAttendanceSumCalcTimePeriod("WSZ");
            Assert.AreEqual(new TimeSpan(0, 39, 0), met3);
        }

        /// <summary>
        /// Checks the night time counted for the scenario.
        /// </summary>
        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Obliczenie ilości godzin nocnych
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan met4 = wh.GetNightTime();
            // Expected 6 min, because the entry at 05:54:20 lies inside the night window, which
            // ends at 06:00.
            Assert.AreEqual(new TimeSpan(0, 6, 0), met4);
        }
        
    }
}
