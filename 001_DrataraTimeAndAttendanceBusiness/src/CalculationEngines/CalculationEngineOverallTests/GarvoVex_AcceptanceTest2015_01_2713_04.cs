/*
 * Runs one acceptance scenario through the time-and-attendance calculation engine and checks seven
 * totals it reports for a single employee over three days. Each test first calls SetupEmployee,
 * which fills the fields with a calendar holding one flexible work day, a catalogue of attendance
 * types, five punch events and empty absence, holiday and pair lists. SetupTest then wraps those
 * fields in a TaWorkPeriod, which goes to CalculateWorkResults. The test reads one figure from the
 * TaWorkHistory that WorkHistory returns afterwards. The private fields are the state shared
 * between these steps, so SetupEmployee has to run before SetupTest, and both before the engine
 * call.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default creates one instance of a fixture for all its tests, so the engine built in
    /// the constructor is reused by every test here, while the input data is rebuilt from scratch
    /// at the start of each test.
    /// </summary>
    [TestFixture]
    public class GarvoVex_AcceptanceTest2015_01_2713_04
    {
        /// <summary>
        /// Employee whose calendar and punches are checked. It is built in SetupEmployee and then
        /// referenced from three places: AnEmployee on each event, Employee on the work period, and
        /// the owner of the single calendar day.
        /// </summary>
        private TaEmployee _employee;
    
        /// <summary>
        /// Start of the scenario range, 00:00 on the 19th, set in SetupEmployee; SetupTest hands
        /// the engine a period that starts one day earlier.
        /// </summary>
        private DateTime _fromDateTime;
    
        /// <summary>
        /// End of the scenario range, 23:59:59 on the 21st; SetupTest widens it by one day before
        /// passing it on.
        /// </summary>
        private DateTime _toDateTime;
    
        /// <summary>
        /// Holiday list, left empty in this scenario; the Sunday-and-holiday test expects zero with
        /// it this way.
        /// </summary>
        private List<TaHoliday> _holidays;
    
        /// <summary>
        /// Punch events in time order: entries and exits alternate, starting and ending with an
        /// entry, five events in all.
        /// </summary>
        private List<TaEvent> _events;
    
        /// <summary>
        /// Absence list, left empty, so no day-based attendance type is attached to any date of the
        /// scenario.
        /// </summary>
        private List<TAAbsence> _absences;
    
        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes; the attendance-sum test
        /// picks one of them out by its Code.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
    
        /// <summary>
        /// Attendance-type pairs; an empty list is supplied, not null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test. Each test calls CalculateWorkResults on it and only then reads
        /// WorkHistory. Because the property is settable, another ICalculationEngine can be
        /// assigned before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for the engine, replaced by SetupTest before every calculation and holding the
        /// field lists themselves.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
     
        /// <summary>
        /// Only creates the shared engine; all scenario data is built per test by SetupEmployee and
        /// SetupTest.
        /// </summary>
        public GarvoVex_AcceptanceTest2015_01_2713_04()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
    
        /// <summary>
        /// Builds the work period from the fields, so it depends on SetupEmployee having run. If it
        /// were called first, _fromDateTime would still be DateTime.MinValue, and AddDays(-1) on
        /// that value throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier test in this same fixture instance before the
            // new one is assigned.
            if (WorkPeriod != null)
                WorkPeriod = null;
    
            // With the range from SetupEmployee, FromDateTime becomes 00:00 on the 18th and
            // ToDateTime 23:59:59 on the 22nd. Every punch falls inside that span, including the
            // entry at 16:30 on the 21st. The list fields are assigned as they are, so the period
            // and the fixture refer to the same list objects.
            WorkPeriod = new TaWorkPeriod
                {
                    Employee = _employee,
                    FromDateTime = _fromDateTime.AddDays(-1d),
                    ToDateTime = _toDateTime.AddDays(1d), 
                    Holidays = _holidays,
                    EventsList = _events,
                    Absences = _absences,
                    AttendanceTypes = _attendancetypes,
                    AttendanceTypesPairs = _attendanceTypesPairs
                };
        }
        
        /// <summary>
        /// Builds a catalogue of 29 attendance types. The 18 types with PeriodType Period carry a
        /// positive BeginEventId, and the 11 with PeriodType Day carry -1. AttendanceTypeId runs 1
        /// to 24 and then jumps to 32–36 for the five user types. BeginEventId equals
        /// AttendanceTypeId only up to 11; after that, duty has 12, the user types 13–17 and the
        /// auto-closed business exit 18.
        /// </summary>
        private void setupAttendanceTypes()
        {
                       // A new list replaces the old one, so each call of SetupEmployee gets
                       // exactly 29 types and never accumulates duplicates.
                       _attendancetypes = new List<TaAttendancePeriod>();
                      // Work type. Its Code "PR" is the key the attendance-sum test passes to
                      // GetAttendanceSumCalcTimePeriod, so changing this Code changes what that
                      // test measures. Its BeginEventId of 1 equals the EventTypeId given to every
                      // entry event in SetupEmployee.
                      TaAttendancePeriod work;
                       work = new TaAttendancePeriod();
                      work.AttendanceTypeId = 1;
                      work.Code = "PR";
                      work.Name = "Praca";
                      work.ShortName = "";
                      work.Color = 17;
                      work.PeriodType = TaAttendancePeriodType.Period;
                      work.BeginEventId = 1;
                      work.PredefinedCode = "WRK";
                      work.ToWorkTime = true;
                      work.Holiday = false;
                      work.ToLeaveAllowance = false;
                                 _attendancetypes.Add(work);
                      // Out-of-work type. BeginEventId 2 equals the EventTypeId of the exit
                      // events, and unlike the work type, ToWorkTime is false.
                      TaAttendancePeriod outOfWork;
                       outOfWork = new TaAttendancePeriod();
                      outOfWork.AttendanceTypeId = 2;
                      outOfWork.Code = "PP";
                      outOfWork.Name = "Poza pracą";
                      outOfWork.ShortName = "";
                      outOfWork.Color = 154;
                      outOfWork.PeriodType = TaAttendancePeriodType.Period;
                      outOfWork.BeginEventId = 2;
                      outOfWork.PredefinedCode = "OWR";
                      outOfWork.ToWorkTime = false;
                      outOfWork.Holiday = false;
                      outOfWork.ToLeaveAllowance = false;
                                 _attendancetypes.Add(outOfWork);
                      // Business exit keeps ToWorkTime true, as do breakfast and the five overtime
                      // types that follow.
                      TaAttendancePeriod businessExit;
                       businessExit = new TaAttendancePeriod();
                      businessExit.AttendanceTypeId = 3;
                      businessExit.Code = "WS";
                      businessExit.Name = "Wyjście służbowe";
                      businessExit.ShortName = "";
                      businessExit.Color = 111;
                      businessExit.PeriodType = TaAttendancePeriodType.Period;
                      businessExit.BeginEventId = 3;
                      businessExit.PredefinedCode = "WS";
                      businessExit.ToWorkTime = true;
                      businessExit.Holiday = false;
                      businessExit.ToLeaveAllowance = false;
                                 _attendancetypes.Add(businessExit);
                      TaAttendancePeriod breakfast;
                       breakfast = new TaAttendancePeriod();
                      breakfast.AttendanceTypeId = 4;
                      breakfast.Code = "SN";
                      breakfast.Name = "Śniadanie";
                      breakfast.ShortName = "";
                      breakfast.Color = 76;
                      breakfast.PeriodType = TaAttendancePeriodType.Period;
                      breakfast.BeginEventId = 4;
                      breakfast.PredefinedCode = "SN";
                      breakfast.ToWorkTime = true;
                      breakfast.Holiday = false;
                      breakfast.ToLeaveAllowance = false;
                                 _attendancetypes.Add(breakfast);
                      // Lunch break is the one break type here with ToWorkTime false; breakfast
                      // above has it true.
                      TaAttendancePeriod lunchBreak;
                       lunchBreak = new TaAttendancePeriod();
                      lunchBreak.AttendanceTypeId = 5;
                      lunchBreak.Code = "PO";
                      lunchBreak.Name = "Przerwa obiadowa";
                      lunchBreak.ShortName = "";
                      lunchBreak.Color = 77;
                      lunchBreak.PeriodType = TaAttendancePeriodType.Period;
                      lunchBreak.BeginEventId = 5;
                      lunchBreak.PredefinedCode = "LN";
                      lunchBreak.ToWorkTime = false;
                      lunchBreak.Holiday = false;
                      lunchBreak.ToLeaveAllowance = false;
                                 _attendancetypes.Add(lunchBreak);
                      // Overtime types N1 to N5 take BeginEventId 6 to 10 and predefined codes OT1
                      // to OT5. No event in this scenario uses those type ids, since every event
                      // has EventTypeId 1 or 2.
                      TaAttendancePeriod overtime1;
                       overtime1 = new TaAttendancePeriod();
                      overtime1.AttendanceTypeId = 6;
                      overtime1.Code = "N1";
                      overtime1.Name = "Nadgodziny 1";
                      overtime1.ShortName = "";
                      overtime1.Color = 165;
                      overtime1.PeriodType = TaAttendancePeriodType.Period;
                      overtime1.BeginEventId = 6;
                      overtime1.PredefinedCode = "OT1";
                      overtime1.ToWorkTime = true;
                      overtime1.Holiday = false;
                      overtime1.ToLeaveAllowance = false;
                                 _attendancetypes.Add(overtime1);
                      TaAttendancePeriod overtime2;
                       overtime2 = new TaAttendancePeriod();
                      overtime2.AttendanceTypeId = 7;
                      overtime2.Code = "N2";
                      overtime2.Name = "Nadgodziny 2";
                      overtime2.ShortName = "";
                      overtime2.Color = 8;
                      overtime2.PeriodType = TaAttendancePeriodType.Period;
                      overtime2.BeginEventId = 7;
                      overtime2.PredefinedCode = "OT2";
                      overtime2.ToWorkTime = true;
                      overtime2.Holiday = false;
                      overtime2.ToLeaveAllowance = false;
                                 _attendancetypes.Add(overtime2);
                      TaAttendancePeriod overtime3;
                       overtime3 = new TaAttendancePeriod();
                      overtime3.AttendanceTypeId = 8;
                      overtime3.Code = "N3";
                      overtime3.Name = "Nadgodziny 3";
                      overtime3.ShortName = "";
                      overtime3.Color = 23;
                      overtime3.PeriodType = TaAttendancePeriodType.Period;
                      overtime3.BeginEventId = 8;
                      overtime3.PredefinedCode = "OT3";
                      overtime3.ToWorkTime = true;
                      overtime3.Holiday = false;
                      overtime3.ToLeaveAllowance = false;
                                 _attendancetypes.Add(overtime3);
                      TaAttendancePeriod overtime4;
                       overtime4 = new TaAttendancePeriod();
                      overtime4.AttendanceTypeId = 9;
                      overtime4.Code = "N4";
                      overtime4.Name = "Nadgodziny 4";
                      overtime4.ShortName = "";
                      overtime4.Color = 12;
                      overtime4.PeriodType = TaAttendancePeriodType.Period;
                      overtime4.BeginEventId = 9;
                      overtime4.PredefinedCode = "OT4";
                      overtime4.ToWorkTime = true;
                      overtime4.Holiday = false;
                      overtime4.ToLeaveAllowance = false;
                                 _attendancetypes.Add(overtime4);
                      TaAttendancePeriod overtime5;
                       overtime5 = new TaAttendancePeriod();
                      overtime5.AttendanceTypeId = 10;
                      overtime5.Code = "N5";
                      overtime5.Name = "Nadgodziny 5";
                      overtime5.ShortName = "";
                      overtime5.Color = 4;
                      overtime5.PeriodType = TaAttendancePeriodType.Period;
                      overtime5.BeginEventId = 10;
                      overtime5.PredefinedCode = "OT5";
                      overtime5.ToWorkTime = true;
                      overtime5.Holiday = false;
                      overtime5.ToLeaveAllowance = false;
                                 _attendancetypes.Add(overtime5);
                      // Employee leave is the last type whose BeginEventId matches its
                      // AttendanceTypeId (11), and its ToWorkTime is false.
                      TaAttendancePeriod employeeLeave;
                       employeeLeave = new TaAttendancePeriod();
                      employeeLeave.AttendanceTypeId = 11;
                      employeeLeave.Code = "ZP";
                      employeeLeave.Name = "Zwolnienie się pracownika";
                      employeeLeave.ShortName = "";
                      employeeLeave.Color = 82;
                      employeeLeave.PeriodType = TaAttendancePeriodType.Period;
                      employeeLeave.BeginEventId = 11;
                      employeeLeave.PredefinedCode = "ODL";
                      employeeLeave.ToWorkTime = false;
                      employeeLeave.Holiday = false;
                      employeeLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(employeeLeave);
                      // From here through the on-demand leave, every type is day-based with
                      // BeginEventId -1. None of them is used in this scenario, because _absences
                      // stays empty.
                      TaAttendancePeriod unexcusedAbsence;
                       unexcusedAbsence = new TaAttendancePeriod();
                      unexcusedAbsence.AttendanceTypeId = 12;
                      unexcusedAbsence.Code = "NN";
                      unexcusedAbsence.Name = "Nieobecność nieusprawiedliwiona";
                      unexcusedAbsence.ShortName = "";
                      unexcusedAbsence.Color = 10;
                      unexcusedAbsence.PeriodType = TaAttendancePeriodType.Day;
                      unexcusedAbsence.BeginEventId = -1;
                      unexcusedAbsence.PredefinedCode = "NN";
                      unexcusedAbsence.ToWorkTime = false;
                      unexcusedAbsence.Holiday = false;
                      unexcusedAbsence.ToLeaveAllowance = false;
                                 _attendancetypes.Add(unexcusedAbsence);
                      // Excused absence keeps ToWorkTime false, like the unexcused one.
                      TaAttendancePeriod excusedAbsence;
                       excusedAbsence = new TaAttendancePeriod();
                      excusedAbsence.AttendanceTypeId = 13;
                      excusedAbsence.Code = "NU";
                      excusedAbsence.Name = "Nieobecność usprawiedliwiona";
                      excusedAbsence.ShortName = "";
                      excusedAbsence.Color = 60;
                      excusedAbsence.PeriodType = TaAttendancePeriodType.Day;
                      excusedAbsence.BeginEventId = -1;
                      excusedAbsence.PredefinedCode = "NU";
                      excusedAbsence.ToWorkTime = false;
                      excusedAbsence.Holiday = false;
                      excusedAbsence.ToLeaveAllowance = false;
                                 _attendancetypes.Add(excusedAbsence);
                      // Delegation is the first day-based type with ToWorkTime true; most of the
                      // leave types after it keep that value.
                      TaAttendancePeriod delegation;
                       delegation = new TaAttendancePeriod();
                      delegation.AttendanceTypeId = 14;
                      delegation.Code = "DE";
                      delegation.Name = "Delegacja";
                      delegation.ShortName = "";
                      delegation.Color = 62;
                      delegation.PeriodType = TaAttendancePeriodType.Day;
                      delegation.BeginEventId = -1;
                      delegation.PredefinedCode = "DE";
                      delegation.ToWorkTime = true;
                      delegation.Holiday = false;
                      delegation.ToLeaveAllowance = false;
                                 _attendancetypes.Add(delegation);
                      TaAttendancePeriod vacationLeave;
                       vacationLeave = new TaAttendancePeriod();
                      vacationLeave.AttendanceTypeId = 15;
                      vacationLeave.Code = "UW";
                      vacationLeave.Name = "Urlop wypoczynkowy";
                      vacationLeave.ShortName = "";
                      vacationLeave.Color = 113;
                      vacationLeave.PeriodType = TaAttendancePeriodType.Day;
                      vacationLeave.BeginEventId = -1;
                      vacationLeave.PredefinedCode = "UW";
                      vacationLeave.ToWorkTime = true;
                      vacationLeave.Holiday = false;
                      vacationLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(vacationLeave);
                      TaAttendancePeriod maternityLeave;
                       maternityLeave = new TaAttendancePeriod();
                      maternityLeave.AttendanceTypeId = 16;
                      maternityLeave.Code = "UM";
                      maternityLeave.Name = "Urlop macierzyński";
                      maternityLeave.ShortName = "";
                      maternityLeave.Color = 99;
                      maternityLeave.PeriodType = TaAttendancePeriodType.Day;
                      maternityLeave.BeginEventId = -1;
                      maternityLeave.PredefinedCode = "MTL";
                      maternityLeave.ToWorkTime = true;
                      maternityLeave.Holiday = false;
                      maternityLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(maternityLeave);
                      TaAttendancePeriod parentalLeave;
                       parentalLeave = new TaAttendancePeriod();
                      parentalLeave.AttendanceTypeId = 17;
                      parentalLeave.Code = "UWY";
                      parentalLeave.Name = "Urlop wychowawczy";
                      parentalLeave.ShortName = "";
                      parentalLeave.Color = 63;
                      parentalLeave.PeriodType = TaAttendancePeriodType.Day;
                      parentalLeave.BeginEventId = -1;
                      parentalLeave.PredefinedCode = "PTL";
                      parentalLeave.ToWorkTime = true;
                      parentalLeave.Holiday = false;
                      parentalLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(parentalLeave);
                      // Unpaid leave is, with the two absence types, one of the three day-based
                      // types with ToWorkTime false.
                      TaAttendancePeriod unpaidLeave;
                       unpaidLeave = new TaAttendancePeriod();
                      unpaidLeave.AttendanceTypeId = 18;
                      unpaidLeave.Code = "UB";
                      unpaidLeave.Name = "Urlop bezpłatny";
                      unpaidLeave.ShortName = "";
                      unpaidLeave.Color = 115;
                      unpaidLeave.PeriodType = TaAttendancePeriodType.Day;
                      unpaidLeave.BeginEventId = -1;
                      unpaidLeave.PredefinedCode = "UPL";
                      unpaidLeave.ToWorkTime = false;
                      unpaidLeave.Holiday = false;
                      unpaidLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(unpaidLeave);
                      TaAttendancePeriod occasionalLeave;
                       occasionalLeave = new TaAttendancePeriod();
                      occasionalLeave.AttendanceTypeId = 19;
                      occasionalLeave.Code = "UO";
                      occasionalLeave.Name = "Urlop okolicznościowy";
                      occasionalLeave.ShortName = "";
                      occasionalLeave.Color = 167;
                      occasionalLeave.PeriodType = TaAttendancePeriodType.Day;
                      occasionalLeave.BeginEventId = -1;
                      occasionalLeave.PredefinedCode = "OCL";
                      occasionalLeave.ToWorkTime = true;
                      occasionalLeave.Holiday = false;
                      occasionalLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(occasionalLeave);
                      TaAttendancePeriod sickLeave;
                       sickLeave = new TaAttendancePeriod();
                      sickLeave.AttendanceTypeId = 20;
                      sickLeave.Code = "CH";
                      sickLeave.Name = "Zwolnienie chorobowe";
                      sickLeave.ShortName = "";
                      sickLeave.Color = 70;
                      sickLeave.PeriodType = TaAttendancePeriodType.Day;
                      sickLeave.BeginEventId = -1;
                      sickLeave.PredefinedCode = "CH";
                      sickLeave.ToWorkTime = true;
                      sickLeave.Holiday = false;
                      sickLeave.ToLeaveAllowance = false;
                                 _attendancetypes.Add(sickLeave);
                      TaAttendancePeriod familyCare;
                       familyCare = new TaAttendancePeriod();
                      familyCare.AttendanceTypeId = 21;
                      familyCare.Code = "ONC";
                      familyCare.Name = "Opieka nad członkiem rodziny";
                      familyCare.ShortName = "";
                      familyCare.Color = 136;
                      familyCare.PeriodType = TaAttendancePeriodType.Day;
                      familyCare.BeginEventId = -1;
                      familyCare.PredefinedCode = "ONC";
                      familyCare.ToWorkTime = true;
                      familyCare.Holiday = false;
                      familyCare.ToLeaveAllowance = false;
                                 _attendancetypes.Add(familyCare);
                      TaAttendancePeriod leaveOnDemand;
                       leaveOnDemand = new TaAttendancePeriod();
                      leaveOnDemand.AttendanceTypeId = 22;
                      leaveOnDemand.Code = "UWZ";
                      leaveOnDemand.Name = "Urlop na żądanie";
                      leaveOnDemand.ShortName = "";
                      leaveOnDemand.Color = 119;
                      leaveOnDemand.PeriodType = TaAttendancePeriodType.Day;
                      leaveOnDemand.BeginEventId = -1;
                      leaveOnDemand.PredefinedCode = "UWZ";
                      leaveOnDemand.ToWorkTime = true;
                      leaveOnDemand.Holiday = false;
                      leaveOnDemand.ToLeaveAllowance = false;
                                 _attendancetypes.Add(leaveOnDemand);
                      // Duty returns to PeriodType Period, with BeginEventId 12, the first value
                      // not equal to its AttendanceTypeId.
                      TaAttendancePeriod duty;
                       duty = new TaAttendancePeriod();
                      duty.AttendanceTypeId = 23;
                      duty.Code = "DYZ";
                      duty.Name = "Dyżur";
                      duty.ShortName = "";
                      duty.Color = 121;
                      duty.PeriodType = TaAttendancePeriodType.Period;
                      duty.BeginEventId = 12;
                      duty.PredefinedCode = "DUT";
                      duty.ToWorkTime = true;
                      duty.Holiday = false;
                      duty.ToLeaveAllowance = false;
                                 _attendancetypes.Add(duty);
                      // Auto-closed business exit: AttendanceTypeId 24 but BeginEventId 18, the
                      // highest BeginEventId in the catalogue.
                      TaAttendancePeriod autoClosedBusinessExit;
                       autoClosedBusinessExit = new TaAttendancePeriod();
                      autoClosedBusinessExit.AttendanceTypeId = 24;
                      autoClosedBusinessExit.Code = "WSZ";
                      autoClosedBusinessExit.Name = "Wyjście służbowe z automatycznym zamknięciem";
                      autoClosedBusinessExit.ShortName = "";
                      autoClosedBusinessExit.Color = 134;
                      autoClosedBusinessExit.PeriodType = TaAttendancePeriodType.Period;
                      autoClosedBusinessExit.BeginEventId = 18;
                      autoClosedBusinessExit.PredefinedCode = "WSZ";
                      autoClosedBusinessExit.ToWorkTime = true;
                      autoClosedBusinessExit.Holiday = false;
                      autoClosedBusinessExit.ToLeaveAllowance = false;
                                 _attendancetypes.Add(autoClosedBusinessExit);
                      // User types take AttendanceTypeId 32 to 36 and BeginEventId 13 to 17, so
                      // for each of them the two ids differ by 19.
                      TaAttendancePeriod userType1;
                       userType1 = new TaAttendancePeriod();
                      userType1.AttendanceTypeId = 32;
                      userType1.Code = "US1";
                      userType1.Name = "Użytkownika1";
                      userType1.ShortName = "";
                      userType1.Color = 84;
                      userType1.PeriodType = TaAttendancePeriodType.Period;
                      userType1.BeginEventId = 13;
                      userType1.PredefinedCode = "US1";
                      userType1.ToWorkTime = true;
                      userType1.Holiday = false;
                      userType1.ToLeaveAllowance = false;
                                 _attendancetypes.Add(userType1);
                      TaAttendancePeriod userType2;
                       userType2 = new TaAttendancePeriod();
                      userType2.AttendanceTypeId = 33;
                      userType2.Code = "US2";
                      userType2.Name = "Użytkownika2";
                      userType2.ShortName = "";
                      userType2.Color = 86;
                      userType2.PeriodType = TaAttendancePeriodType.Period;
                      userType2.BeginEventId = 14;
                      userType2.PredefinedCode = "US2";
                      userType2.ToWorkTime = true;
                      userType2.Holiday = false;
                      userType2.ToLeaveAllowance = false;
                                 _attendancetypes.Add(userType2);
                      TaAttendancePeriod userType3;
                       userType3 = new TaAttendancePeriod();
                      userType3.AttendanceTypeId = 34;
                      userType3.Code = "US3";
                      userType3.Name = "Użytkownika3";
                      userType3.ShortName = "";
                      userType3.Color = 88;
                      userType3.PeriodType = TaAttendancePeriodType.Period;
                      userType3.BeginEventId = 15;
                      userType3.PredefinedCode = "US3";
                      userType3.ToWorkTime = true;
                      userType3.Holiday = false;
                      userType3.ToLeaveAllowance = false;
                                 _attendancetypes.Add(userType3);
                      TaAttendancePeriod userType4;
                       userType4 = new TaAttendancePeriod();
                      userType4.AttendanceTypeId = 35;
                      userType4.Code = "US4";
                      userType4.Name = "Użytkownika4";
                      userType4.ShortName = "";
                      userType4.Color = 92;
                      userType4.PeriodType = TaAttendancePeriodType.Period;
                      userType4.BeginEventId = 16;
                      userType4.PredefinedCode = "US4";
                      userType4.ToWorkTime = true;
                      userType4.Holiday = false;
                      userType4.ToLeaveAllowance = false;
                                 _attendancetypes.Add(userType4);
                      TaAttendancePeriod userType5;
                       userType5 = new TaAttendancePeriod();
                      userType5.AttendanceTypeId = 36;
                      userType5.Code = "US5";
                      userType5.Name = "Użytkownika5";
                      userType5.ShortName = "";
                      userType5.Color = 94;
                      userType5.PeriodType = TaAttendancePeriodType.Period;
                      userType5.BeginEventId = 17;
                      userType5.PredefinedCode = "US5";
                      userType5.ToWorkTime = true;
                      userType5.Holiday = false;
                      userType5.ToLeaveAllowance = false;
                                 // Last of the 29 entries; SetupEmployee calls this method before
                                 // it builds the events.
                                 _attendancetypes.Add(userType5);
              }

        /// <summary>
        /// Sets the scenario range and builds the employee, the calendar, the attendance types and
        /// the punches. Every list field is given a new list, so running it again starts from a
        /// clean state. The calendar holds only one day definition, for the 20th, so the 19th and
        /// the 21st have none of their own.
        /// </summary>
        private void SetupEmployee()
        {
            // Scenario range from 00:00 on the 19th to 23:59:59 on the 21st; it holds all five
            // punches.
            _fromDateTime = new DateTime(2015, 1, 19, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 21, 23, 59, 59);
            // EmploymentDate and DismissDate are DateTime.MinValue. CalendarDays starts empty and
            // receives the single day definition built below.
            _employee = new TaEmployee
               {
                         EmployeeId = 1,
                         EmployeeTaid = "1234567891011",
                         LastName = "Kowalczyk",
                         FirstName = "Anna",
                         Calendar = new TaCalendar
                                {
                                        CalendarId = 1,
                                        CalendarName = "test godziny nocne",
                                        CalendarYear = 2015,
                                        CalendarDays = new List<TaCalendarWorkDayDef>(),
                                },
                                    
                           Groupid = 1,
                           EmploymentDate = DateTime.MinValue,
                           DismissDate = DateTime.MinValue,
               };
      // Day definition for the 20th with flexible working time and an 8-hour norm. Its window runs
      // from DayDefBegin at 06:00 on the 20th to DayDefEnd at 07:00 on the 21st, which is 25
      // hours. That window holds the whole second entry-exit pair (21:15 to 06:40), but not the
      // first pair on the 19th or the last entry at 16:30 on the 21st.
      TaCalendarWorkDayDef workDay;
      workDay = new TaCalendarWorkDayDef();
      workDay.WorkDayDate = new DateTime(2015, 1, 20, 0, 0, 0);
      workDay.DayDefinitionId = 7;
      workDay.Code = "DN";
      workDay.Name = "nienormowany bez nadg";
      workDay.ColorCode = 39;
      workDay.WorkDayType = TaWorkDayType.WorkDay;
      workDay.WorkingTimeType = TaWorkingTimeType.Flexible;
      workDay.DayDefBegin = new DateTime(2015, 1, 20, 6, 0, 0);
      workDay.DayDefEnd = new DateTime(2015, 1, 21, 7, 0, 0);
      // StartWork to EndWork spans exactly 24 hours, from midnight to the following midnight.
      workDay.StartWork = new DateTime(2001, 1, 1, 0, 0, 0);
      workDay.EndWork = new DateTime(2001, 1, 2, 0, 0, 0);
      workDay.TimeForExit = 90;
      workDay.LaterExitTime = DateTime.MinValue;
      workDay.EarlierEntryTime = DateTime.MinValue;
      // OvertimeCalcType 0 and an empty Overtimes list sit alongside the overtime test's expected
      // zero. The 9 hours asserted as work time still exceed the 8-hour WorkHoursNorm by one hour.
      workDay.OvertimeCalcType = 0;
      workDay.WorkHoursNorm = new TimeSpan(8, 0, 0);
      // NightTimeEnd at 06:00 is earlier than NightTimeBegin at 22:00 on the same date. Read
      // across midnight, the window is 8 hours long and lies wholly inside the second pair (21:15
      // to 06:40), which equals the 8 hours the night-time test asserts.
      workDay.NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0);
      workDay.NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0);
      workDay.NumberOfShifts = 0;
      workDay.BegFirstShiftDate = DateTime.MinValue;
      workDay.BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0);
      // Precision is switched on at both ends with 30, and both margins are 5. The asserted 9
      // hours of work equals 21:30 to 06:30, the half-hour marks just inside the raw 21:15 and
      // 06:40, while the raw span of that pair is 9h25m.
      workDay.BeginWorkPrecisionEnabled = true;
      workDay.EndWorkPrecisionEnabled = true;
      workDay.BeginWorkPresision = 30;
      workDay.EndWorkPrecision = 30;
      workDay.BeginWorkMargin = 5;
      workDay.EndWorkMargin = 5;
      // DelayAfterTime and EarlierExitBeforeTime are DateTime.MinValue; the delay and earlier-exit
      // tests both expect zero.
      workDay.DelayAfterTime = DateTime.MinValue;
      workDay.EarlierExitBeforeTime = DateTime.MinValue;
      // The scenario days run Monday to Wednesday and the holiday list is empty, and the
      // Sunday-and-holiday test expects zero.
      workDay.SunAndHolidayCountBegin = new DateTime(2014, 9, 8, 6, 0, 0);
      // Breaks, overtimes, shifts and both constraint lists are set to empty lists rather than
      // left null.
      workDay.Breaks = new List<TaAttendanceInterval>();
      workDay.Overtimes = new List<TaAttendanceInterval>();
      workDay.Shifts = new List<TaAttendanceInterval>();
      workDay.ListNormativeMinConstraints = new List<TaConstraint>();
      workDay.ListNormativeMaxConstraints = new List<TaConstraint>();
                     // Adds the only entry of CalendarDays.
                     _employee.Calendar.CalendarDays.Add(workDay);
              // Rebuilds the attendance-type catalogue on every run; the events below do not refer
              // to it directly, and the engine receives both through the work period.
              setupAttendanceTypes();
                       // Five punches with EventID 21 to 25 in time order. Entries use EventTypeId
                       // 1, EventCode 0, PredefinedCode "WE" and control point "1". Exits use
                       // EventTypeId 2, EventCode 16, PredefinedCode "WY" and control point "2".
                       _events = new List<TaEvent>();
                      // First pair: entry at 15:15 and exit at 23:59 on the 19th, a raw 8h44m, on
                      // a day with no calendar definition. Together with the second pair's raw
                      // 9h25m, this comes to far more than the 9 hours the work-time test expects.
                      TaEvent firstEntry;
                       firstEntry = new TaEvent();
                      firstEntry.EventID = 21;
                      firstEntry.AnEmployee = _employee;
                                     firstEntry.EventController = new TaControlPoint
                                            {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "1",
                                                      Address = 0,
                                                      Name = "Wejście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0,
                                            };
                                 firstEntry.EventDate = new DateTime(2015, 1, 19, 15, 15, 0);
                      firstEntry.IsDeleted = false;
                                     firstEntry.TaType = new TaEventType
                                            {
                                                      EventTypeId = 1,
                                                      EventCode = 0,
                                                      EventName = "Wejście",
                                                      Predefined = true,
                                                      PredefinedCode = "WE",
                                            };
                                 _events.Add(firstEntry);
                      TaEvent firstExit;
                       firstExit = new TaEvent();
                      firstExit.EventID = 22;
                      firstExit.AnEmployee = _employee;
                                     firstExit.EventController = new TaControlPoint
                                            {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "2",
                                                      Address = 0,
                                                      Name = "Wyjście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0,
                                            };
                                 firstExit.EventDate = new DateTime(2015, 1, 19, 23, 59, 0);
                      firstExit.IsDeleted = false;
                                     firstExit.TaType = new TaEventType
                                            {
                                                      EventTypeId = 2,
                                                      EventCode = 16,
                                                      EventName = "Wyjście",
                                                      Predefined = true,
                                                      PredefinedCode = "WY",
                                            };
                                 _events.Add(firstExit);
                      // Second pair: entry at 21:15 on the 20th and exit at 06:40 on the 21st,
                      // inside the day window of the 20th. The asserted 9 hours of work and 8
                      // hours of night time are both consistent with this pair alone.
                      TaEvent secondEntry;
                       secondEntry = new TaEvent();
                      secondEntry.EventID = 23;
                      secondEntry.AnEmployee = _employee;
                                     secondEntry.EventController = new TaControlPoint
                                            {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "1",
                                                      Address = 0,
                                                      Name = "Wejście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0,
                                            };
                                 secondEntry.EventDate = new DateTime(2015, 1, 20, 21, 15, 0);
                      secondEntry.IsDeleted = false;
                                     secondEntry.TaType = new TaEventType
                                            {
                                                      EventTypeId = 1,
                                                      EventCode = 0,
                                                      EventName = "Wejście",
                                                      Predefined = true,
                                                      PredefinedCode = "WE",
                                            };
                                 _events.Add(secondEntry);
                      TaEvent secondExit;
                       secondExit = new TaEvent();
                      secondExit.EventID = 24;
                      secondExit.AnEmployee = _employee;
                                     secondExit.EventController = new TaControlPoint
                                            {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "2",
                                                      Address = 0,
                                                      Name = "Wyjście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0,
                                            };
                                 secondExit.EventDate = new DateTime(2015, 1, 21, 6, 40, 0);
                      secondExit.IsDeleted = false;
                                     secondExit.TaType = new TaEventType
                                            {
                                                      EventTypeId = 2,
                                                      EventCode = 16,
                                                      EventName = "Wyjście",
                                                      Predefined = true,
                                                      PredefinedCode = "WY",
                                            };
                                 _events.Add(secondExit);
                      // Third entry at 16:30 on the 21st has no exit after it, so the list ends
                      // with an open presence. It lies after DayDefEnd, 07:00 on the 21st, of the
                      // only defined day.
                      TaEvent thirdEntry;
                       thirdEntry = new TaEvent();
                      thirdEntry.EventID = 25;
                      thirdEntry.AnEmployee = _employee;
                                     thirdEntry.EventController = new TaControlPoint
                                            {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "1",
                                                      Address = 0,
                                                      Name = "Wejście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0,
                                            };
                                 thirdEntry.EventDate = new DateTime(2015, 1, 21, 16, 30, 0);
                      thirdEntry.IsDeleted = false;
                                     thirdEntry.TaType = new TaEventType
                                            {
                                                      EventTypeId = 1,
                                                      EventCode = 0,
                                                      EventName = "Wejście",
                                                      Predefined = true,
                                                      PredefinedCode = "WE",
                                            };
                                 _events.Add(thirdEntry);
                // The remaining inputs are new empty lists rather than null, and SetupTest passes
                // them into the work period unchanged.
                _absences = new List<TAAbsence>();
                _holidays = new List<TaHoliday>();
                _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks total calculated time for the period, expected to be 9 hours.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsWorkTimeOK()
        {
            // Builds fresh inputs for this test; the two calls must stay in this order.
            SetupEmployee();
            SetupTest();

            // WorkHistory is read only after the calculation. Earlier tests have already run
            // calculations on this same engine instance.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetCalcTimePeriod();
            var result = workTime;
            Assert.AreEqual(new System.TimeSpan(09,00,00), result);

        }
        /// <summary>
        /// Checks the time summed under the attendance type with Code "PR". It expects the same 9
        /// hours as the total work time, so all calculated time is expected under the work type.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan attendanceTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            var result = attendanceTime;
            Assert.AreEqual(new System.TimeSpan(09,00,00), result);

        }
        /// <summary>
        /// Checks night time: 8 hours, the full 22:00–06:00 window covered by the second pair.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan nightTime = workHistory.GetNightTime();
            var result = nightTime;
            Assert.AreEqual(new System.TimeSpan(08,00,00), result);

        }
        /// <summary>
        /// Checks the overtime sum: zero, even though the expected work time is one hour above the
        /// 8-hour norm.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimes = workHistory.GetOvertimesSum();
            var result = overtimes;
            Assert.AreEqual(new System.TimeSpan(00,00,00), result);

        }
        /// <summary>
        /// Checks time on Sundays and holidays: zero, for the weekdays covered with no holidays
        /// supplied.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan sunAndHolidays = workHistory.GetSunAndHolidays();
            var result = sunAndHolidays;
            Assert.AreEqual(new System.TimeSpan(00,00,00), result);

        }
        /// <summary>
        /// Checks delays: zero for this flexible day.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan delays = workHistory.GetDelays();
            var result = delays;
            Assert.AreEqual(new System.TimeSpan(00,00,00), result);

        }
        /// <summary>
        /// Checks earlier exits: zero, although the exit at 06:40 on the 21st comes before
        /// DayDefEnd at 07:00.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_19_2015_01_21IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan earlierExits = workHistory.GetEarlierExits();
            var result = earlierExits;
            Assert.AreEqual(new System.TimeSpan(00,00,00), result);

        }
  }
}
