/*
 * Accumulates an employee's attendance figures as running TimeSpan sums per category plus integer
 * leave counts, merges one accumulator into another, and records entry and exit errors per
 * employee and per date. Callers feed values through the AddTo methods or merge a whole
 * accumulator with AddAttendanceSums or AddAttendanceSumsPeriods; in both merges only the
 * calculated work time is capped by MaxWork. AddEmplDataToSumsDayStructure first builds a
 * directory that maps each employee's day rows to their positions in an attendance periods table.
 * SaveSumsForDay then stores or merges a copy of an accumulator under one of those days,
 * GetSumsForDay returns it, and WriteSumsToAttPeriodRow copies an accumulator's category sums and
 * leave counts onto a data row.
 */
using Dratara.TimeAndAttendance.DataSets;
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance
{
    public class AttendanceParametersAccumulator
    {
        /// <summary>
        /// Error flags for one calendar day. The stored date may carry a time of day, but every
        /// lookup in EmployeeDayErrors compares only its Date part.
        /// </summary>
        public class DayErrors
        {
            private DateTime _dt;
            private bool _NoExit;
            private bool _NoEntry;
            private bool _ExitWithClose;
            /// <summary>
            /// Sets all three flags at once; the parameters come as entry, then exit, then
            /// exit-with-close.
            /// </summary>
            public DayErrors(DateTime dt, bool noEntry, bool noExit, bool exWthClose)
            {
                _dt = dt;
                _NoExit = noExit;
                _NoEntry = noEntry;
                _ExitWithClose = exWthClose;
            }
            /// <summary>
            /// Leaves all three flags false; the AddOrUpdate methods use this form and then set one
            /// flag.
            /// </summary>
            public DayErrors(DateTime dt)
            {
                _dt = dt;
            }
            public DateTime ErrDate
            {
                get
                {
                    return _dt;
                }
                set
                {
                    _dt = value;
                }
            }
            public bool NoEntry
            {
                get
                {
                    return _NoEntry;
                }
                set
                {
                    _NoEntry = value;
                }
            }
            public bool NoExit
            {
                get
                {
                    return _NoExit;
                }
                set
                {
                    _NoExit = value;
                }
            }
            public bool ExitWithClose
            {
                get
                {
                    return _ExitWithClose;
                }
                set
                {
                    _ExitWithClose = value;
                }
            }
        }

        /// <summary>
        /// Holds the error days of one employee. Entries added through the AddOrUpdate methods stay
        /// unique per calendar date, because each method searches by date first and appends only
        /// when nothing matches; assigning ErrorList bypasses that rule.
        /// </summary>
        public class EmployeeDayErrors
        {
            private int _employeeID;
            private List<DayErrors> _empDayErrors;

            public EmployeeDayErrors(int empId)
            {
                _employeeID = empId;
                _empDayErrors = new List<DayErrors>();
            }

            public int EmployeeID
            {
                get
                {
                    return _employeeID;
                }
                set
                {
                    _employeeID = value;
                }
            }

            /// <summary>
            /// Exposes the live list, so a caller that adds to it directly can create two entries
            /// for one date, and the Find calls here then act only on the first of them.
            /// </summary>
            public List<DayErrors> ErrorList 
            {
                get 
                {
                    return _empDayErrors;
                }
                set
                {
                    _empDayErrors = value;
                }
            }

            /// <summary>
            /// Example: a call with 08:00 and then one with 17:30 on the same day finds the first
            /// entry through the date-only comparison and just sets NoExit again, so the list keeps
            /// one entry, which carries the first call's time.
            /// </summary>
            public void AddOrUpdateNoExitError(DateTime dt)
            {
                DayErrors derrors = _empDayErrors.Find(delegate(DayErrors de) { return (de.ErrDate.Date == dt.Date); });
                if (derrors == null)
                {
                    derrors = new DayErrors(dt);
                    derrors.NoExit = true;
                    _empDayErrors.Add(derrors);
                }
                else
                    derrors.NoExit = true;
            }

            /// <summary>
            /// Uses the same date-matching rule as AddOrUpdateNoExitError and sets NoEntry; an
            /// existing NoExit or ExitWithClose flag on that day is kept.
            /// </summary>
            public void AddOrUpdateNoEntryError(DateTime dt)
            {
                DayErrors derrors = _empDayErrors.Find(delegate(DayErrors de) { return (de.ErrDate.Date == dt.Date); });
                if (derrors == null)
                {
                    derrors = new DayErrors(dt);
                    derrors.NoEntry = true;
                    _empDayErrors.Add(derrors);
                }
                else
                    derrors.NoEntry = true;
            }

            /// <summary>
            /// Resets only NoEntry and NoExit. ExitWithClose stays as it was and the entry stays in
            /// the list, so FindEmployeeErrors still reports the employee for that day. A date with
            /// no entry is ignored.
            /// </summary>
            public void ClearErrorFlags(DateTime dt)
            {
                DayErrors derrors = _empDayErrors.Find(delegate(DayErrors de) { return (de.ErrDate.Date == dt.Date); });
                if (derrors != null)
                {
                    derrors.NoExit = false;
                    derrors.NoEntry = false; ;
                }
            }

            /// <summary>
            /// Same find-or-append as the other AddOrUpdate methods, setting ExitWithClose.
            /// </summary>
            public void AddOrUpdateExitWithClose(DateTime dt)
            {
                DayErrors derrors = _empDayErrors.Find(delegate(DayErrors de) { return (de.ErrDate.Date == dt.Date); });
                if (derrors == null)
                {
                    derrors = new DayErrors(dt);
                    derrors.ExitWithClose = true;
                    _empDayErrors.Add(derrors);
                }
                else
                    derrors.ExitWithClose = true;
            }

        }

        /// <summary>
        /// Gains one UserDateIdx per call to AddEmplDataToSumsDayStructure. GetSumsForEmployee
        /// searches it in insertion order and takes the first entry for an employee ID.
        /// </summary>
        private List<UserDateIdx> _sumsRowsDirectory = new List<UserDateIdx>();

        /// <summary>
        /// Each category is kept in two independent accumulators, a _ToWorkTime and a _Total. The
        /// code adds, merges, copies and writes them separately, and nothing derives one from the
        /// other.
        /// </summary>
        private TimeSpan _sumCalendarWorkTime,
                     _sumCalcWorkTime,
                     _sumDelay,
                     _sumEarlierExits,
                     _sumNightTime_ToWorkTime,
                     _sumNightTime_Total,
                     _sumSunAndHolidays_ToWorkTime, _sumSunAndHolidays_Total,
                     _sumOvertime,
                     _sumOT1_ToWorkTime,
                     _sumOT1_Total,
                     _sumOT2_ToWorkTime,
                     _sumOT2_Total,
                     _sumOT3_ToWorkTime,
                     _sumOT3_Total,
                     _sumOT4_ToWorkTime,
                     _sumOT4_Total,
                     _sumOT5_ToWorkTime,
                     _sumOT5_Total,
                     _sumBreakfastPeriod_ToWorkTime,
                     _sumBreakfastPeriod_Total,
                     _sumDuty_ToWorkTime,
                     _sumDuty_Total,
                     _sumWorkOnDayOff_ToWorkTime,
                     _sumWorkOnDayOff_Total,
                     _sumUser1_ToWorkTime,
                     _sumUser1_Total,
                     _sumUser2_ToWorkTime,
                     _sumUser2_Total,
                     _sumUser3_ToWorkTime,
                     _sumUser3_Total,
                     _sumUser4_ToWorkTime,
                     _sumUser4_Total,
                     _sumUser5_ToWorkTime,
                     _sumUser5_Total;
        /// <summary>
        /// Leave and absence day counts, summed as plain integers.
        /// </summary>
        private int _sumOfDaysToLeaveAllowance,
                    _sumofAbsencesWithoutExcuse,
                    _sumOfLeaveOnDemand,
                    _sumVacationLeave,
                    _sumOtherLeave,
                    _sumSickleave;

        /// <summary>
        /// Per-employee error records. Filling it through the Insert methods keeps at most one
        /// EmployeeDayErrors per employee ID.
        /// </summary>
        private List<EmployeeDayErrors> _employeeDayErrors = new List<EmployeeDayErrors>();

        /// <summary>
        /// These three error flags are plain settable properties; nothing in this class sets them
        /// from the per-employee error list or checks them against it.
        /// </summary>
        private bool _isGlobal = false, //indicator that the instance is used as a global sum accumulator
                     _NoEntryAndNoExitError= false,
                     _NoEntryError = false,
                        _NoExitError = false;

        /// <summary>
        /// Cap on the calculated work time, applied when whole accumulators are merged. Only the
        /// bool constructor raises it, to TimeSpan.MaxValue, for a global instance.
        /// </summary>
        private TimeSpan _maxWork = new TimeSpan(23, 59, 59);

        /// <summary>
        /// Defaults to the moment of construction. SaveSumsForDay stores a copy only when this date
        /// matches the target day's row date, so callers set SumDate before saving.
        /// </summary>
        private DateTime _attDate = DateTime.Now;
        /// <summary>
        /// Resets the sums, then removes the cap for a global instance. ZeroAllSums does not touch
        /// calendar work time, so it is zeroed separately here. Setting IsSumGlobal later flips
        /// only the flag and leaves MaxWork as it was.
        /// </summary>
        public AttendanceParametersAccumulator(bool global)
        {
            ZeroAllSums(CalcViewType.DaysDetails);
            _isGlobal = global;
            if (_isGlobal)
                _maxWork = TimeSpan.MaxValue;
            _sumCalendarWorkTime = TimeSpan.Zero;
        }

        public bool NoEntryError
        {
            get { return _NoEntryError; }
            set {_NoEntryError = value; }
        }

        public bool NoExitError
        {
            get { return _NoExitError; }
            set { _NoExitError = value; }
        }

        public TimeSpan MaxWork
        {
            get { return _maxWork; }
            set { _maxWork = value; }
        }

        public bool NoEntryAndExitError
        {
            get { return _NoEntryAndNoExitError; }
            set { _NoEntryAndNoExitError = value; }
        }

        public bool IsSumGlobal
        {
            get { return _isGlobal; }
            set { _isGlobal = value; }
        }

        public DateTime SumDate
        {
            get { return _attDate; }
            set { _attDate = value; }
        }

        /// <summary>
        /// Returns the employee's record only when it holds an entry for dt's calendar date. An
        /// unknown employee and a known employee without that day both give null. The record
        /// returned still contains all its other days.
        /// </summary>
        public EmployeeDayErrors FindEmployeeErrors(int emplid, DateTime dt)
        {
            EmployeeDayErrors ede = _employeeDayErrors.Find(delegate(EmployeeDayErrors edes) {return edes.EmployeeID == emplid;});
            if (ede != null)
                if (ede.ErrorList.Find(delegate(DayErrors derr) { return (derr.ErrDate.Date == dt.Date); }) != null)
                    return ede;
            else return null;
            return null;
        }


        /// <summary>
        /// Finds the employee's record or creates and appends one, then flags the day.
        /// InsertExitWithClose and InsertNoEntryError follow the same pattern.
        /// </summary>
        public void InsertNoExitError(DateTime dt, int emplid)
        {
            EmployeeDayErrors ede = _employeeDayErrors.Find(delegate(EmployeeDayErrors edes) { return edes.EmployeeID == emplid; });
            if (ede is EmployeeDayErrors)
            {
                ede.AddOrUpdateNoExitError(dt);
            }
            else
            {
                ede = new EmployeeDayErrors(emplid);
                ede.AddOrUpdateNoExitError(dt);
                _employeeDayErrors.Add(ede);
            }
        }

        public void InsertExitWithClose(DateTime dt, int emplid)
        {
            EmployeeDayErrors ede = _employeeDayErrors.Find(delegate(EmployeeDayErrors edes) { return edes.EmployeeID == emplid; });
            if (ede is EmployeeDayErrors)
            {
                ede.AddOrUpdateExitWithClose(dt);
            }
            else
            {
                ede = new EmployeeDayErrors(emplid);
                ede.AddOrUpdateExitWithClose(dt);
                _employeeDayErrors.Add(ede);
            }
        }

        public void InsertNoEntryError(DateTime dt, int emplid)
        {
            EmployeeDayErrors ede = _employeeDayErrors.Find(delegate(EmployeeDayErrors edes) { return edes.EmployeeID == emplid; });
            if (ede is EmployeeDayErrors)
            {
                ede.AddOrUpdateNoEntryError(dt);
            }
            else
            {
                ede = new EmployeeDayErrors(emplid);
                ede.AddOrUpdateNoEntryError(dt);
                _employeeDayErrors.Add(ede);
            }
        }

        /// <summary>
        /// Does nothing when the employee has no record; otherwise ClearErrorFlags decides what is
        /// reset.
        /// </summary>
        public void ClearDayErrors(DateTime dt, int emplid)
        {
            EmployeeDayErrors ede = _employeeDayErrors.Find(delegate(EmployeeDayErrors edes) { return edes.EmployeeID == emplid; });
            if (ede is EmployeeDayErrors)
            {
                ede.ClearErrorFlags(dt);
            }
        }

        /// <summary>
        /// Replaces the list rather than clearing it. Records returned earlier by
        /// FindEmployeeErrors stay intact in the caller's hands but can no longer be reached from
        /// here.
        /// </summary>
        public void ClearAllDayErrors()
        {
            _employeeDayErrors = new List<EmployeeDayErrors>();
        }

        /// <summary>
        /// MaxWork keeps its 23:59:59 default here, and SaveSumsForDay creates its stored copies
        /// with this constructor.
        /// </summary>
        public AttendanceParametersAccumulator()
        {
            ZeroAllSums(CalcViewType.DaysDetails);
            _sumCalendarWorkTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Resets every sum except calendar work time, which only the constructors, the setter and
        /// AddToCalendarWorkTime change. Delay and earlier exits are reset only for DaysSimple and
        /// DaysDetails, so under any other view type they keep accumulating across calls.
        /// </summary>
        public void ZeroAllSums(CalcViewType vt)
        {
            _sumCalcWorkTime = TimeSpan.Zero;
            _sumNightTime_ToWorkTime = TimeSpan.Zero;
            _sumNightTime_Total = TimeSpan.Zero;
            _sumSunAndHolidays_ToWorkTime = TimeSpan.Zero;
            _sumSunAndHolidays_Total = TimeSpan.Zero;
            _sumOfDaysToLeaveAllowance = 0;
            _sumofAbsencesWithoutExcuse = 0;
            _sumOfLeaveOnDemand = 0;
            if (vt == CalcViewType.DaysSimple || vt == CalcViewType.DaysDetails)
            {
                _sumDelay = TimeSpan.Zero;
                _sumEarlierExits = TimeSpan.Zero;
            }
            _sumNightTime_ToWorkTime = TimeSpan.Zero;
            _sumOvertime = TimeSpan.Zero;
            _sumOT1_ToWorkTime = TimeSpan.Zero;
            _sumOT1_Total = TimeSpan.Zero;
            _sumOT2_ToWorkTime = TimeSpan.Zero;
            _sumOT2_Total = TimeSpan.Zero;
            _sumOT3_ToWorkTime = TimeSpan.Zero;
            _sumOT3_Total = TimeSpan.Zero;
            _sumOT4_ToWorkTime = TimeSpan.Zero;
            _sumOT4_Total = TimeSpan.Zero;
            _sumOT5_ToWorkTime = TimeSpan.Zero;
            _sumOT5_Total = TimeSpan.Zero;
            _sumBreakfastPeriod_ToWorkTime = TimeSpan.Zero;
            _sumBreakfastPeriod_Total = TimeSpan.Zero;
            _sumDuty_ToWorkTime = TimeSpan.Zero;
            _sumDuty_Total = TimeSpan.Zero;
            _sumWorkOnDayOff_ToWorkTime = TimeSpan.Zero;
            _sumWorkOnDayOff_Total = TimeSpan.Zero;
            _sumUser1_ToWorkTime = TimeSpan.Zero;
            _sumUser1_Total = TimeSpan.Zero;
            _sumUser2_ToWorkTime = TimeSpan.Zero;
            _sumUser2_Total = TimeSpan.Zero;
            _sumUser3_ToWorkTime = TimeSpan.Zero;
            _sumUser3_Total = TimeSpan.Zero;
            _sumUser4_ToWorkTime = TimeSpan.Zero;
            _sumUser4_Total = TimeSpan.Zero;
            _sumUser5_ToWorkTime = TimeSpan.Zero;
            _sumUser5_Total = TimeSpan.Zero;

            _sumVacationLeave = 0;
            _sumOtherLeave = 0;
            _sumSickleave = 0;
            _sumOfDaysToLeaveAllowance = 0;
            _sumofAbsencesWithoutExcuse = 0;
            _sumOfLeaveOnDemand = 0;
        }

        /// <summary>
        /// The merge methods leave this sum alone; CopySums is the only other place it is carried
        /// across.
        /// </summary>
        public TimeSpan SumCalendarWorkTime
        {
            get
            {
                return _sumCalendarWorkTime;
            }
            set
            {
                _sumCalendarWorkTime = value;
            }
        }

        public TimeSpan SumCalcWorkTime
        {
            get
            {
                return _sumCalcWorkTime;
            }
            set
            {
                _sumCalcWorkTime = value;
            }
        }
        public TimeSpan SumDelay
        {
            get
            {
                return _sumDelay;
            }
            set
            {
                _sumDelay = value;
            }
        }
        public TimeSpan SumEarlierExits
        {
            get
            {
                return _sumEarlierExits;
            }
            set
            {
                _sumEarlierExits = value;
            }
        }
        public TimeSpan SumNightTime_ToWorkTime
        {
            get
            {
                return _sumNightTime_ToWorkTime;
            }
            set
            {
                _sumNightTime_ToWorkTime = value;
            }
        }

        public TimeSpan SumNightTime_Total
        {
            get
            {
                return _sumNightTime_Total;
            }
            set
            {
                _sumNightTime_Total = value;
            }
        }
        public TimeSpan SumSunAndHolidays_Total
        {
            get
            {
                return _sumSunAndHolidays_Total;
            }
            set
            {
                _sumSunAndHolidays_Total = value;
            }
        }
        public TimeSpan SumSunAndHolidays_ToWorkTime
        {
            get
            {
                return _sumSunAndHolidays_ToWorkTime;
            }
            set
            {
                _sumSunAndHolidays_ToWorkTime = value;
            }
        }
        public TimeSpan SumOvertime
        {
            get
            {
                return _sumOvertime;
            }
            set
            {
                _sumOvertime = value;
            }
        }
        public int SumOfDaysToLeaveAllowance
        {
            get
            {
                return _sumOfDaysToLeaveAllowance;
            }
            set
            {
                _sumOfDaysToLeaveAllowance = value;
            }
        }
        public int SumOfAbsencesWthoutExcuse
        {
            get
            {
                return _sumofAbsencesWithoutExcuse;
            }
            set
            {
                _sumofAbsencesWithoutExcuse = value;
            }
        }
        /// <summary>
        /// Reads and writes the _ToWorkTime half of the breakfast pair. The total half is reachable
        /// only through AddToBreakfastTotalTime and the merge, copy and write methods.
        /// </summary>
        public TimeSpan SumOfBreakfastTime
        {
            get
            {
                return _sumBreakfastPeriod_ToWorkTime;
            }
            set
            {
                _sumBreakfastPeriod_ToWorkTime = value;
            }
        }

        public void AddToBreakfastTotalTime(TimeSpan period)
        {
            _sumBreakfastPeriod_Total += period;
        }

        public int SumOfLeaveOnDemandDays
        {
            get
            {
                return _sumOfLeaveOnDemand;
            }
            set
            {
                _sumOfLeaveOnDemand = value;
            }
        }
        /// <summary>
        /// Adds calcSum as it is; max is not consulted. The MaxWork cap applies only when whole
        /// accumulators are merged.
        /// </summary>
        public void AddToWorkTime(TimeSpan calcSum, TimeSpan max)
        {
            _sumCalcWorkTime += calcSum;
        }

        public void AddToNightTime(TimeSpan sumNightTime)
        {
            _sumNightTime_ToWorkTime += sumNightTime;
        }
        public void AddToNightTime_Total(TimeSpan period)
        {
            _sumNightTime_Total += period;
        }

        public void AddToSunAndHolidaysToWorktime(TimeSpan sumSunAndHolidays)
        {
            _sumSunAndHolidays_ToWorkTime += sumSunAndHolidays;
        }

        /// <summary>
        /// Clamps at zero instead of going negative: 2h minus 3h leaves zero, and so does 2h minus
        /// exactly 2h.
        /// </summary>
        public void SubtractFromSunAndHolidaysToWorkTime(TimeSpan period)
        {
            _sumSunAndHolidays_ToWorkTime -= period;
            if (_sumSunAndHolidays_ToWorkTime <= TimeSpan.Zero) _sumSunAndHolidays_ToWorkTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Same clamping as SubtractFromSunAndHolidaysToWorkTime, applied to the total.
        /// </summary>
        public void SubtractFromSunAndHolidaysTotal(TimeSpan period)
        {
            _sumSunAndHolidays_Total -= period;
            if (_sumSunAndHolidays_Total <= TimeSpan.Zero) _sumSunAndHolidays_Total = TimeSpan.Zero;
        }

        public void AddToSunAndHolidaysTotal(TimeSpan period)
        {
            _sumSunAndHolidays_Total += period;
        }

        public void AddToLeaveAllowance(int sumDaysToLeaveAllowance)
        {
            _sumOfDaysToLeaveAllowance += sumDaysToLeaveAllowance;
        }
        public void AddToAbsencesWithoutExcuse(int sumOfAbsencesWthoutExcuse)
        {
            _sumofAbsencesWithoutExcuse += sumOfAbsencesWthoutExcuse;
        }

        public void AddToLeaveOnDemand(int sumOfLeaveOnDemandDays)
        {
            _sumOfLeaveOnDemand += sumOfLeaveOnDemandDays;
        }

        /// <summary>
        /// Vacation, other and sick leave have no public getters. They leave the class only through
        /// AddAttendanceSums, CopySums and WriteSumsToAttPeriodRow.
        /// </summary>
        public void AddToVacationLeave(int vl)
        {
            _sumVacationLeave += vl;
        }

        public void AddToOtherLeave(int hmany)
        {
            _sumOtherLeave += hmany;
        }

        public void AddToSickLeave(int hmany)
        {
            _sumSickleave += hmany;
        }

        public void AddToBreakfastWorkTime(TimeSpan sumOfBreakfastTime)
        {
            _sumBreakfastPeriod_ToWorkTime += sumOfBreakfastTime;
        }

        public void AddToCalendarWorkTime(TimeSpan dwt)
        {
            _sumCalendarWorkTime += dwt;
        }

        public void AddToDelay(TimeSpan period)
        {
            _sumDelay += period;
        }

        public void AddToEarlierExits(TimeSpan period)
        {
            _sumEarlierExits += period;
        }

        public void AddToDutyToWorkTime(TimeSpan period)
        {
            _sumDuty_ToWorkTime += period;
        }

        public void AddToDutyTotal(TimeSpan period)
        {
            _sumDuty_Total += period;
        }

        public void AddToWorkOnDayOffToWorkTime(TimeSpan period)
        {
            _sumWorkOnDayOff_ToWorkTime += period;
        }

        public void AddToWorkOnDayOffTotal(TimeSpan period)
        {
            _sumWorkOnDayOff_Total += period;
        }

        public void AddToOvertimes(TimeSpan sumOvertime)
        {
            _sumOvertime += sumOvertime;
        }

        public void AddToOT1_ToWorkTime(TimeSpan period)
        {
            _sumOT1_ToWorkTime += period;
        }
        /// <summary>
        /// TimeSpan addition throws OverflowException when the result leaves its range; the catch
        /// leaves the total unchanged in that case. The other OT and user adders have no such
        /// guard, so an overflow there reaches the caller.
        /// </summary>
        public void AddToOT1_Total(TimeSpan period)
        {
            try
            {
                _sumOT1_Total += period;
            }
            catch (Exception)
            {
            }
        }

        public void AddToOT2_ToWorkTime(TimeSpan period)
        {
            _sumOT2_ToWorkTime += period;
        }
        public void AddToOT2_Total(TimeSpan period)
        {
            _sumOT2_Total += period;
        }

        public void AddToOT3_ToWorkTime(TimeSpan period)
        {
            _sumOT3_ToWorkTime += period;
        }
        public void AddToOT3_Total(TimeSpan period)
        {
            _sumOT3_Total += period;
        }

        public void AddToOT4_ToWorkTime(TimeSpan period)
        {
            _sumOT4_ToWorkTime += period;
        }
        public void AddToOT4_Total(TimeSpan period)
        {
            _sumOT4_Total += period;
        }

        public void AddToOT5_ToWorkTime(TimeSpan period)
        {
            _sumOT5_ToWorkTime += period;
        }
        public void AddToOT5_Total(TimeSpan period)
        {
            _sumOT5_Total += period;
        }

        public void AddToUser1_ToWorkTime(TimeSpan period)
        {
            _sumUser1_ToWorkTime += period;
        }
        public void AddToUser1_Total(TimeSpan period)
        {
            _sumUser1_Total += period;
        }

        public void AddToUser2_ToWorkTime(TimeSpan period)
        {
            _sumUser2_ToWorkTime += period;
        }
        public void AddToUser2_Total(TimeSpan period)
        {
            _sumUser2_Total += period;
        }

        public void AddToUser3_ToWorkTime(TimeSpan period)
        {
            _sumUser3_ToWorkTime += period;
        }
        public void AddToUser3_Total(TimeSpan period)
        {
            _sumUser3_Total += period;
        }

        public void AddToUser4_ToWorkTime(TimeSpan period)
        {
            _sumUser4_ToWorkTime += period;
        }
        public void AddToUser4_Total(TimeSpan period)
        {
            _sumUser4_Total += period;
        }

        public void AddToUser5_ToWorkTime(TimeSpan period)
        {
            _sumUser5_ToWorkTime += period;
        }
        public void AddToUser5_Total(TimeSpan period)
        {
            _sumUser5_Total += period;
        }

        /// <summary>
        /// Walks the table in row order. Index counts every row, so each DateIdx records a day
        /// row's position in the whole table, not its position among day rows. Example: rows day,
        /// period, period, day give entries at positions 0 and 3. A second call for the same
        /// employee appends a second directory entry, which lookups never reach.
        /// </summary>
        public void AddEmplDataToSumsDayStructure(int emplId, CalcAttendancesDataSet.AttendancePeriodsDataTable aperiods)
        {
            List<DateIdx> emplSums = new List<DateIdx>();
            int index = 0;
            
            foreach (CalcAttendancesDataSet.AttendancePeriodsRow attPer in aperiods)
            {
                // A row counts as a day row when every bit of AttDataFlags.DAY is set in its
                // Flags.
                bool dayRow = ((attPer.Flags & (int)AttDataFlags.DAY) == (int)AttDataFlags.DAY);
                if (dayRow)
                {
                    // Stored by date only, without a time of day. GetPrevSumRowIdx's exact
                    // comparison can therefore match only a dt at midnight.
                    DateIdx dse = new DateIdx(attPer.InDateTime.Date,index);
                    emplSums.Add(dse);
                }
                index++;
            }
            UserDateIdx ude = new UserDateIdx(emplId, emplSums);
            _sumsRowsDirectory.Add(ude);

        }

        /// <summary>
        /// Returns the live directory, not a copy, so changes a caller makes affect SaveSumsForDay
        /// and GetSumsForDay.
        /// </summary>
        public List<UserDateIdx> SumRowsDir{
            get{
                return _sumsRowsDirectory;
            }
        }

        /// <summary>
        /// The cap is checked against the incoming value alone. For example, with MaxWork 23:59:59:
        /// 10h plus an incoming 5h gives 15h, but any incoming value above 23:59:59 adds only
        /// 23:59:59 to the total. All other categories and leave counts are added without a cap.
        /// </summary>
        public void AddAttendanceSums(AttendanceParametersAccumulator attSum)
        {
            // For a global instance the cap is TimeSpan.MaxValue, so every incoming value is added
            // in full.
            TimeSpan oldTS = _sumCalcWorkTime;
            if (attSum._sumCalcWorkTime <= _maxWork)
            {
                _sumCalcWorkTime += attSum._sumCalcWorkTime;
            }
            else 
            {
                _sumCalcWorkTime = oldTS + _maxWork;
            }
            _sumDelay += attSum._sumDelay;
            _sumEarlierExits += attSum._sumEarlierExits;
            _sumNightTime_ToWorkTime += attSum._sumNightTime_ToWorkTime;
            _sumNightTime_Total += attSum._sumNightTime_Total;
            _sumSunAndHolidays_ToWorkTime += attSum._sumSunAndHolidays_ToWorkTime;
            // On overflow, the caught exception leaves the holiday total as it was and the merge
            // carries on. Every other addition here can still throw to the caller.
            try
            {
                _sumSunAndHolidays_Total += attSum._sumSunAndHolidays_Total;
            }
            catch
            {
                _sumSunAndHolidays_Total += TimeSpan.Zero;
            }
            _sumOvertime += attSum._sumOvertime;
            _sumOT1_ToWorkTime += attSum._sumOT1_ToWorkTime;
            _sumOT1_Total += attSum._sumOT1_Total;
            _sumOT2_ToWorkTime += attSum._sumOT2_ToWorkTime;
            _sumOT2_Total += attSum._sumOT2_Total;
            _sumOT3_ToWorkTime += attSum._sumOT3_ToWorkTime;
            _sumOT3_Total += attSum._sumOT3_Total;
            _sumOT4_ToWorkTime += attSum._sumOT4_ToWorkTime;
            _sumOT4_Total += attSum._sumOT4_Total;
            _sumOT5_ToWorkTime += attSum._sumOT5_ToWorkTime;
            _sumOT5_Total += attSum._sumOT5_Total;
            _sumBreakfastPeriod_ToWorkTime += attSum._sumBreakfastPeriod_ToWorkTime;
            _sumBreakfastPeriod_Total += attSum._sumBreakfastPeriod_Total;
            _sumDuty_ToWorkTime += attSum._sumDuty_ToWorkTime;
            _sumDuty_Total += attSum._sumDuty_Total;
            _sumWorkOnDayOff_ToWorkTime += attSum._sumWorkOnDayOff_ToWorkTime;
            _sumWorkOnDayOff_Total += attSum._sumWorkOnDayOff_Total;
            _sumUser1_ToWorkTime += attSum._sumUser1_ToWorkTime;
            _sumUser1_Total += attSum._sumUser1_Total;
            _sumUser2_ToWorkTime += attSum._sumUser2_ToWorkTime;
            _sumUser2_Total += attSum._sumUser2_Total;
            _sumUser3_ToWorkTime += attSum._sumUser3_ToWorkTime;
            _sumUser3_Total += attSum._sumUser3_Total;
            _sumUser4_ToWorkTime += attSum._sumUser4_ToWorkTime;
            _sumUser4_Total += attSum._sumUser4_Total;
            _sumUser5_ToWorkTime += attSum._sumUser5_ToWorkTime;
            _sumUser5_Total += attSum._sumUser5_Total;
            _sumOfDaysToLeaveAllowance += attSum._sumOfDaysToLeaveAllowance;
            _sumofAbsencesWithoutExcuse += attSum._sumofAbsencesWithoutExcuse;
            _sumOfLeaveOnDemand += attSum._sumOfLeaveOnDemand;
            _sumVacationLeave += attSum._sumVacationLeave;
            _sumOtherLeave += attSum._sumOtherLeave;
            _sumSickleave += attSum._sumSickleave;
        }

        /// <summary>
        /// Unlike AddAttendanceSums, the cap here applies to the running total. With MaxWork
        /// 23:59:59, 20h plus 5h gives 23:59:59, while 10h plus 5h gives 15h. Leave counts are not
        /// merged here, and neither merge method merges calendar work time.
        /// </summary>
        public void AddAttendanceSumsPeriods(AttendanceParametersAccumulator attSum)
        {
            // Everything sits in one try block. An overflow in any addition, including oldTS plus
            // the incoming value when MaxWork is TimeSpan.MaxValue, silently skips the additions
            // after it and keeps those before it.
            try
            {
                TimeSpan oldTS = _sumCalcWorkTime;
                if (oldTS + attSum._sumCalcWorkTime <= _maxWork)
                {
                    _sumCalcWorkTime += attSum._sumCalcWorkTime;
                }
                else
                {
                    _sumCalcWorkTime = _maxWork;
                }
                _sumDelay += attSum._sumDelay;
                _sumEarlierExits += attSum._sumEarlierExits;
                _sumNightTime_ToWorkTime += attSum._sumNightTime_ToWorkTime;
                _sumNightTime_Total += attSum._sumNightTime_Total;
                _sumSunAndHolidays_ToWorkTime += attSum._sumSunAndHolidays_ToWorkTime;
                _sumSunAndHolidays_Total += attSum._sumSunAndHolidays_Total;
                _sumOvertime += attSum._sumOvertime;
                _sumOT1_ToWorkTime += attSum._sumOT1_ToWorkTime;
                _sumOT1_Total += attSum._sumOT1_Total;
                _sumOT2_ToWorkTime += attSum._sumOT2_ToWorkTime;
                _sumOT2_Total += attSum._sumOT2_Total;
                _sumOT3_ToWorkTime += attSum._sumOT3_ToWorkTime;
                _sumOT3_Total += attSum._sumOT3_Total;
                _sumOT4_ToWorkTime += attSum._sumOT4_ToWorkTime;
                _sumOT4_Total += attSum._sumOT4_Total;
                _sumOT5_ToWorkTime += attSum._sumOT5_ToWorkTime;
                _sumOT5_Total += attSum._sumOT5_Total;
                _sumBreakfastPeriod_ToWorkTime += attSum._sumBreakfastPeriod_ToWorkTime;
                _sumBreakfastPeriod_Total += attSum._sumBreakfastPeriod_Total;
                _sumDuty_ToWorkTime += attSum._sumDuty_ToWorkTime;
                _sumDuty_Total += attSum._sumDuty_Total;
                _sumWorkOnDayOff_ToWorkTime += attSum._sumWorkOnDayOff_ToWorkTime;
                _sumWorkOnDayOff_Total += attSum._sumWorkOnDayOff_Total;
                _sumUser1_ToWorkTime += attSum._sumUser1_ToWorkTime;
                _sumUser1_Total += attSum._sumUser1_Total;
                _sumUser2_ToWorkTime += attSum._sumUser2_ToWorkTime;
                _sumUser2_Total += attSum._sumUser2_Total;
                _sumUser3_ToWorkTime += attSum._sumUser3_ToWorkTime;
                _sumUser3_Total += attSum._sumUser3_Total;
                _sumUser4_ToWorkTime += attSum._sumUser4_ToWorkTime;
                _sumUser4_Total += attSum._sumUser4_Total;
                _sumUser5_ToWorkTime += attSum._sumUser5_ToWorkTime;
                _sumUser5_Total += attSum._sumUser5_Total;
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Returns the position, within the employee's day list, of the entry whose date equals dt;
        /// the search runs only up to the first entry whose table row lies past curidx. It returns
        /// 0 for curidx 0 or an unknown employee, and -1 when no match is found in range. Example
        /// with entries at rows 0, 3 and 7: curidx 5 and dt on the second entry's date gives 1, and
        /// a dt not in the list stops at row 7 and gives -1.
        /// </summary>
        public int GetPrevSumRowIdx(int emplid, int curidx, DateTime dt)
        {
            if (curidx == 0) return 0;
            int acnt = 0;
            List<DateIdx> emplSums = GetSumsForEmployee(emplid);
            if (emplSums == null) return 0;
            foreach(DateIdx di in emplSums)
            {
                // The date test comes before the row bound check, so the first entry past curidx
                // is still returned when its date matches. The comparison is exact, so dt needs a
                // zero time of day.
                if(di.RowDate == dt)
                    return acnt;
                if (di.RowIdx > curidx)
                    break;
                acnt++;
            }
            return -1;
        }

        /// <summary>
        /// Stores a copy, so later changes to attSum do not reach the directory. idx is a position
        /// in the employee's day list, as GetPrevSumRowIdx returns it, not a table row.
        /// Out-of-range values, including -1, and unknown employees are ignored, and nothing is
        /// stored when attSum's SumDate falls on a different day than that entry.
        /// </summary>
        public void SaveSumsForDay(int employeeId, int idx, AttendanceParametersAccumulator attSum)
        {
            List<DateIdx> emplSums = GetSumsForEmployee(employeeId);

            if (emplSums == null) return;

            if (idx < 0 || idx > (emplSums.Count - 1)) return;

            AttendanceParametersAccumulator attParSum = new AttendanceParametersAccumulator();
            CopySums(attSum, ref attParSum);
            // Sets only the flag. The copy keeps the 23:59:59 MaxWork from the parameterless
            // constructor, and that cap governs later merges into it.
            attParSum.IsSumGlobal = true;
            if (emplSums[idx].RowDate.Date == attParSum._attDate.Date)
            {
                // The first save for a day stores the copy. Each later save merges into it through
                // AddAttendanceSumsPeriods, which caps work time on the running total and does not
                // add leave counts.
                if (emplSums[idx].RowSums == null)
                {
                    emplSums[idx].RowSums = attParSum;
                }
                else
                {
                    emplSums[idx].RowSums.AddAttendanceSumsPeriods(attParSum);
                }
            }

        }

        /// <summary>
        /// Copies attSum's date, calendar work time and category sums into apa, field by field.
        /// MaxWork and the global flag are not copied; SaveSumsForDay sets the flag itself
        /// afterwards.
        /// </summary>
        private void CopySums(AttendanceParametersAccumulator attSum,ref AttendanceParametersAccumulator apa)
        {
            apa._attDate = attSum._attDate;
            apa._sumCalcWorkTime = attSum._sumCalcWorkTime;
            apa._sumCalendarWorkTime = attSum._sumCalendarWorkTime;
            apa._sumSunAndHolidays_Total = attSum._sumSunAndHolidays_Total;
            apa._sumSunAndHolidays_ToWorkTime = attSum._sumSunAndHolidays_ToWorkTime;
            apa._sumNightTime_Total = attSum._sumNightTime_Total;
            apa._sumNightTime_ToWorkTime = attSum._sumNightTime_ToWorkTime;
            apa._sumWorkOnDayOff_Total = attSum._sumWorkOnDayOff_Total;
            apa._sumWorkOnDayOff_ToWorkTime = attSum._sumWorkOnDayOff_ToWorkTime;
            apa._sumDelay = attSum._sumDelay;
            apa._sumEarlierExits = attSum._sumEarlierExits;
            apa._sumDuty_Total = attSum._sumDuty_Total;
            apa._sumDuty_ToWorkTime = attSum._sumDuty_ToWorkTime;
            apa._sumBreakfastPeriod_Total = attSum._sumBreakfastPeriod_Total;
            apa._sumBreakfastPeriod_ToWorkTime = attSum._sumBreakfastPeriod_ToWorkTime;
            apa._sumOT1_Total = attSum._sumOT1_Total;
            apa._sumOT1_ToWorkTime = attSum._sumOT1_ToWorkTime;
            apa._sumOT2_Total = attSum._sumOT2_Total;
            apa._sumOT2_ToWorkTime = attSum._sumOT2_ToWorkTime;
            apa._sumOT3_Total = attSum._sumOT3_Total;
            apa._sumOT3_ToWorkTime = attSum._sumOT3_ToWorkTime;
            apa._sumOT4_Total = attSum._sumOT4_Total;
            apa._sumOT4_ToWorkTime = attSum._sumOT4_ToWorkTime; 
            apa._sumOT5_Total = attSum._sumOT5_Total;
            apa._sumOT5_ToWorkTime = attSum._sumOT5_ToWorkTime;
            apa._sumUser1_Total = attSum._sumUser1_Total;
            apa._sumUser1_ToWorkTime = attSum._sumUser1_ToWorkTime;
            apa._sumUser2_Total = attSum._sumUser2_Total ;
            apa._sumUser2_ToWorkTime = attSum._sumUser2_ToWorkTime;
            apa._sumUser3_Total = attSum._sumUser3_Total;
            apa._sumUser3_ToWorkTime = attSum._sumUser3_ToWorkTime;
            apa._sumUser4_Total = attSum._sumUser4_Total;
            apa._sumUser4_ToWorkTime = attSum._sumUser4_ToWorkTime;
            apa._sumUser5_Total = attSum._sumUser5_Total;
            apa._sumUser5_ToWorkTime = attSum._sumUser5_ToWorkTime;

            apa._sumOfDaysToLeaveAllowance = attSum._sumOfDaysToLeaveAllowance;
            apa._sumVacationLeave = attSum._sumVacationLeave;
            apa._sumOfLeaveOnDemand = attSum._sumOfLeaveOnDemand;
            apa._sumOtherLeave = attSum._sumOtherLeave;
            apa._sumSickleave = attSum._sumSickleave;
        }

        /// <summary>
        /// Linear search that returns the first directory entry for the employee, or null. The list
        /// returned is the stored one, so SaveSumsForDay's assignments to RowSums land in the
        /// directory.
        /// </summary>
        private List<DateIdx> GetSumsForEmployee(int emplId)
        {
            foreach (UserDateIdx ude in _sumsRowsDirectory)
                if (ude.EmployeeID == emplId) return ude.DateSums;
            return null;
        }

        /// <summary>
        /// Writes attSum's category sums and leave counts onto apr: OT1 to OT5 go to N1 to N5,
        /// delay to LateComing and earlier exits to EarlierExit. The int leave counts are narrowed
        /// to short on the way.
        /// </summary>
        public void WriteSumsToAttPeriodRow(ref CalcAttendancesDataSet.AttendancePeriodsRow apr, AttendanceParametersAccumulator attSum)
        {
                apr.SunAndHolidayPeriod_Total = attSum._sumSunAndHolidays_Total;
                apr.SunAndHolidayPeriod_ToWorkTime = attSum._sumSunAndHolidays_ToWorkTime;
                apr.NightPeriod_Total = attSum._sumNightTime_Total;
                apr.NightTimePeriod_ToWorkTime = attSum._sumNightTime_ToWorkTime;
                apr.WorkOnDayOff_Total = attSum._sumWorkOnDayOff_Total;
                apr.WorkOnDayOff_ToWorkTime = attSum._sumWorkOnDayOff_ToWorkTime;
                apr.LateComing = attSum._sumDelay;
                apr.EarlierExit = attSum._sumEarlierExits;
                apr.OnDuty_Total = attSum._sumDuty_Total;
                apr.OnDuty_ToWorkTime = attSum._sumDuty_ToWorkTime;
                apr.BreakfastPeriod_Total = attSum._sumBreakfastPeriod_Total;
                apr.BreakfastPeriod_ToWorkTime = attSum._sumBreakfastPeriod_ToWorkTime;
                apr.N1_Total = attSum._sumOT1_Total;
                apr.N1_ToWorkTime = attSum._sumOT1_ToWorkTime;
                apr.N2_Total = attSum._sumOT2_Total;
                apr.N2_ToWorkTime = attSum._sumOT2_ToWorkTime;
                apr.N3_Total = attSum._sumOT3_Total;
                apr.N3_ToWorkTime = attSum._sumOT3_ToWorkTime;
                apr.N4_Total = attSum._sumOT4_Total;
                apr.N4_ToWorkTime = attSum._sumOT4_ToWorkTime;
                apr.N5_Total = attSum._sumOT5_Total;
                apr.N5_ToWorkTime = attSum._sumOT5_ToWorkTime;
                apr.User1_Total = attSum._sumUser1_Total;
                apr.User1_ToWorkTime = attSum._sumUser1_ToWorkTime;
                apr.User2_Total = attSum._sumUser2_Total;
                apr.User2_ToWorkTime = attSum._sumUser2_ToWorkTime;
                apr.User3_Total = attSum._sumUser3_Total;
                apr.User3_ToWorkTime = attSum._sumUser3_ToWorkTime;
                apr.User4_Total = attSum._sumUser4_Total;
                apr.User4_ToWorkTime = attSum._sumUser4_ToWorkTime;
                apr.User5_Total = attSum._sumUser5_Total;
                apr.User5_ToWorkTime = attSum._sumUser5_ToWorkTime;

                apr.LeaveAllowance = (short)attSum._sumOfDaysToLeaveAllowance;
                apr.VacationLeave = (short)attSum._sumVacationLeave;
                apr.LeaveOnDemand = (short)attSum._sumOfLeaveOnDemand;
                apr.OtherLeave = (short)attSum._sumOtherLeave;
                apr.SickLeave = (short)attSum._sumSickleave;
        }

        /// <summary>
        /// Matches by calendar date, unlike GetPrevSumRowIdx's exact comparison. Returns null for
        /// an unknown employee, a date that is not a day row, or a day for which SaveSumsForDay has
        /// stored nothing yet. Otherwise it returns the stored instance itself, so changes to it
        /// alter the saved sums.
        /// </summary>
        public AttendanceParametersAccumulator GetSumsForDay(int employeeID, DateTime dt)
        {
            List<DateIdx> emplSums = GetSumsForEmployee(employeeID);
            if (emplSums == null) return null;
            foreach (DateIdx emplDay in emplSums)
                if (emplDay.RowDate.Date == dt.Date)
                    return emplDay.RowSums;
            return null;
        }
    }

}
