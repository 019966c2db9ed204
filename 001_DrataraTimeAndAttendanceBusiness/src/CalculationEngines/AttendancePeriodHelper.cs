/*
 * Classifies attendance periods and time-and-attendance events by comparing their PredefinedCode
 * strings against fixed code sets, and totals the durations of a group of attendance period items.
 * Many predicates return false for a null period, but IsEntry, IsPayable,
 * IsOutsideWorkAttendanceType, IsWorkOrOvertime and IsOutsideWork dereference their argument
 * directly. The parameterless-list event-id overloads search the static AllWorkPeriodEventsList,
 * so that list must be assigned before they are called, and it is shared by every caller of the
 * class. SumAttendancePeriodForWorkDay passes a grouping's key and items to
 * SumAttendancePeriodItems, which builds one TaSumResultRecord of totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public class AttendancePeriodHelper
    {
        /// <summary>
        /// Has no null check of its own; a null period reaches IsOutsideWorkAttendanceType and
        /// throws when PredefinedCode is read.
        /// </summary>
        public static bool IsOutsideWork(TaAttendancePeriod tAAttendancePeriod)
        {
            return IsOutsideWorkAttendanceType(tAAttendancePeriod);
        }

        /// <summary>
        /// Static, so one list serves all callers and stays null until the setter runs; the LINQ
        /// lookups in IsFinalExit(int) and both IsDutyExitWithClose overloads throw while it is
        /// null.
        /// </summary>
        private static List<TaEvent> _allWorkPeriodEventsList;
        public static List<TaEvent> AllWorkPeriodEventsList
        {
            get { return _allWorkPeriodEventsList; }
            set { _allWorkPeriodEventsList = value; }
        }

        /// <summary>
        /// Every code accepted by IsFinalExit is also accepted here; PP and WY count as exits but
        /// not as final exits.
        /// </summary>
        public static bool IsExit(TaAttendancePeriod attype)
        {
            if (attype != null)
                return attype.PredefinedCode == "OWR" ||
                    attype.PredefinedCode == "PP" ||
                    attype.PredefinedCode == "WY" ||
                    attype.PredefinedCode == "CEX" ||
                    attype.PredefinedCode == "WSZ";
            return false;
        }


        /// <summary>
        /// Returns true only for OWR, WSZ and CEX; a null period gives false instead of throwing.
        /// </summary>
        public static bool IsFinalExit(TaAttendancePeriod attype)
        {
            if (attype != null)
                return attype.PredefinedCode == "OWR" ||
                    attype.PredefinedCode == "WSZ" ||
                    attype.PredefinedCode == "CEX";
            return false;
        }



        /// <summary>
        /// No null check, so a null period throws. The nested parentheses do not group anything
        /// differently, because every term is joined by OR: the result is true for WRK, CEN, CE0 to
        /// CE3, PR and OT1 to OT5.
        /// </summary>
        public static bool IsEntry(TaAttendancePeriod attype)
        {
            return attype.PredefinedCode == "WRK" ||
                attype.PredefinedCode == "CEN" ||
                attype.PredefinedCode == "CE0" ||
                attype.PredefinedCode == "CE1" ||
                attype.PredefinedCode == "CE2" ||
                attype.PredefinedCode == "CE3" ||
                (((attype.PredefinedCode == "PR" || attype.PredefinedCode == "OT1" ||
                attype.PredefinedCode == "OT2" || attype.PredefinedCode == "OT3"
                || attype.PredefinedCode == "OT4")
                || attype.PredefinedCode == "OT5"));
        }

        /// <summary>
        /// WSZ is also accepted by IsExit and IsFinalExit, so a period matching here matches both
        /// of those too.
        /// </summary>
        public static bool IsDutyExitWithClose(TaAttendancePeriod attype)
        {
            return attype != null &&
                attype.PredefinedCode == "WSZ"; 
        }


        /// <summary>
        /// Reads the period's ToWorkTime flag rather than any code, and throws on a null period.
        /// </summary>
        public static bool IsPayable(TaAttendancePeriod attype)
        {
            return attype.ToWorkTime;
        }

        #region 

        /// <summary>
        /// Both codes are among those IsExit accepts; OWR is also a final exit, while PP is not.
        /// </summary>
        public static bool IsOutsideWorkAttendanceType(TaAttendancePeriod attype)
        {
            return attype.PredefinedCode == "OWR" ||
                   attype.PredefinedCode == "PP";
        }

        /// <summary>
        /// Uses ordinary string equality, so the match is exact and case-sensitive.
        /// </summary>
        public static bool IsPredefined(string code, TaAttendancePeriod att)
        {
            return att != null && att.PredefinedCode == code;
        }

        /// <summary>
        /// The same five overtime codes also make IsEntry return true.
        /// </summary>
        public static bool IsOvertime(TaAttendancePeriod att)
        {
            return att != null &&
                   (att.PredefinedCode == "OT1" ||
                    att.PredefinedCode == "OT2" ||
                    att.PredefinedCode == "OT3" ||
                    att.PredefinedCode == "OT4" ||
                    att.PredefinedCode == "OT5"
                   );

        }

        /// <summary>
        /// Matches WRK and N1 to N5, not the OT1 to OT5 codes that IsOvertime checks; a null
        /// argument throws.
        /// </summary>
        public static bool IsWorkOrOvertime(TaAttendancePeriod tAAttendancePeriod)
        {
            return ((tAAttendancePeriod.PredefinedCode == "WRK" ||
                    tAAttendancePeriod.PredefinedCode == "N1" ||
                    tAAttendancePeriod.PredefinedCode == "N2" ||
                    tAAttendancePeriod.PredefinedCode == "N3" ||
                    tAAttendancePeriod.PredefinedCode == "N4") ||
                    tAAttendancePeriod.PredefinedCode == "N5");
        }

        public static bool IsWork(TaAttendancePeriod tAAttendancePeriod)
        {
            return tAAttendancePeriod != null && tAAttendancePeriod.PredefinedCode == "WRK";
        }

        /// <summary>
        /// Accepts UW and UWZ, so every period accepted by IsLeaveOnDemand is also accepted here.
        /// </summary>
        public static bool IsVacationLeave(TaAttendancePeriod period)
        {
            return period != null && (period.PredefinedCode == "UW" ||
                                      period.PredefinedCode == "UWZ");
        }

        public static bool IsLeaveOnDemand(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "UWZ";
        }

        public static bool IsSickLeave(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "CH";
        }

        /// <summary>
        /// Decided by the Holiday flag plus an exclusion: a period with Holiday set and code CH
        /// counts, while one with code UW or UWZ never does, whatever its flag.
        /// </summary>
        public static bool IsOtherLeave(TaAttendancePeriod period)
        {
            // period is leave and not VacationLeave
            return period != null && (period.Holiday && !IsVacationLeave(period));

        }

        /// <summary>
        /// Depends only on the period's ToLeaveAllowance flag, not on its code.
        /// </summary>
        public static bool IsIncludedToLeaveAllowance(TaAttendancePeriod period)
        {
            return period != null && period.ToLeaveAllowance;
        }

        public static bool IsBreakfastTime(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "SN";
        }

        public static bool IsAbsenceWithoutExcuse(TaAttendancePeriod period)
        {
            return period != null && period.PredefinedCode == "NN";
        }

        /// <summary>
        /// Searches the list passed in, not the static property of the same name, and uses the
        /// first event whose EventID equals p. An unknown id gives false. Unlike the period
        /// overload, only WY and WSZ count here.
        /// </summary>
        internal static bool IsExit(List<TaEvent> AllWorkPeriodEventsList, int p)
        {
            TaEvent tae = AllWorkPeriodEventsList.FirstOrDefault(item => item.EventID == p);

            if (tae == null)
                return false;

            return tae.TaType.PredefinedCode == "WY" || tae.TaType.PredefinedCode == "WSZ";
        }

        /// <summary>
        /// Reads the static list. An unknown id gives false. A code containing CEX anywhere
        /// matches, not only CEX itself. This set adds WY and ZW and lacks OWR, compared with the
        /// period overload of IsFinalExit.
        /// </summary>
        internal static bool IsFinalExit(int evtid)
        {
            TaEvent tae = AllWorkPeriodEventsList.FirstOrDefault(item => item.EventID == evtid);

            if (tae == null)
                return false;

            return (tae.TaType.PredefinedCode == "WY") ||
                   (tae.TaType.PredefinedCode == "WSZ") ||
                   (tae.TaType.PredefinedCode == "ZW") ||
                   (tae.TaType.PredefinedCode.Contains("CEX"));
        }

        /// <summary>
        /// Matches only ODL, a code that none of the exit predicates above include.
        /// </summary>
        internal static bool IsOnDemandExit(TaAttendancePeriod attype)
        {
            if (attype != null)
                return attype.PredefinedCode == "ODL";
            return false;
        }

        /// <summary>
        /// An EventId of 0 returns false before the static list is searched, so an item with no
        /// linked event never needs the list assigned; a null item throws.
        /// </summary>
        internal static bool IsDutyExitWithClose(TaAttendancePeriodItem lastExitItem)
        {

            if (lastExitItem.EventId == 0)
                return false;

            TaEvent tae = AllWorkPeriodEventsList.FirstOrDefault(item => item.EventID == lastExitItem.EventId);
            return tae != null && tae.TaType.PredefinedCode == "WSZ";
        }

        /// <summary>
        /// Same rule as the item overload: id 0 returns false without a lookup, an unknown id
        /// returns false, and only WSZ counts.
        /// </summary>
        internal static bool IsDutyExitWithClose(int evtid)
        {

            if (evtid == 0)
                return false;

            TaEvent tae = AllWorkPeriodEventsList.FirstOrDefault(item => item.EventID == evtid);
            return tae != null && tae.TaType.PredefinedCode == "WSZ";
        }


        #endregion

        /// <summary>
        /// Sums the items of one attendance type of a work day
        /// </summary>
        public static TaSumResultRecord SumAttendancePeriodItems(TaAttendancePeriod attendanceType, TimeSpan calendarTimePeriod,
            IEnumerable<TaAttendancePeriodItem> attGroup)
        {
            // Sums each field in its own pass over attGroup, so the sequence is enumerated twelve
            // times and a lazy query is re-run each time. Null durations count as zero, and an
            // empty group yields TimeSpan.Zero for every total. Delays come from LateComings and
            // NightHours from NightPeriods. For example, items with TimePeriod 1h, null and 30min
            // give a TimePeriod total of 5,400,000 ms, which is 1.5h. Overtime adds the five
            // overtime fields: Overtime1 of 1h on one item plus Overtime3 of 30min on another
            // gives 1.5h. CalendarTimePeriod is copied through unchanged.
            return new TaSumResultRecord
                {
                    AttendanceType = attendanceType,
                    CalendarTimePeriod = calendarTimePeriod,
                    TimePeriod =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.TimePeriod.HasValue
                                                     ? attP.TimePeriod.Value.TotalMilliseconds
                                                     : 0)),

                    CalcTimePeriod =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.CalcTimePeriod.HasValue
                                                     ? attP.CalcTimePeriod.Value.TotalMilliseconds
                                                     : 0)),
                    Delays =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.LateComings.HasValue
                                                     ? attP.LateComings.Value.TotalMilliseconds
                                                     : 0)),
                    EarlierExits =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.EarlierExits.HasValue
                                                     ? attP.EarlierExits.Value.TotalMilliseconds
                                                     : 0)),
                    NightHours =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.NightPeriods.HasValue
                                                     ? attP.NightPeriods.Value.TotalMilliseconds
                                                     : 0)),


                    Overtime =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.Overtime1.HasValue
                                                     ? attP.Overtime1.Value.TotalMilliseconds
                                                     : 0))
                        +
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.Overtime2.HasValue
                                                     ? attP.Overtime2.Value.TotalMilliseconds
                                                     : 0))
                        +
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.Overtime3.HasValue
                                                     ? attP.Overtime3.Value.TotalMilliseconds
                                                     : 0))
                        +
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.Overtime4.HasValue
                                                     ? attP.Overtime4.Value.TotalMilliseconds
                                                     : 0))
                        +
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.Overtime5.HasValue
                                                     ? attP.Overtime5.Value.TotalMilliseconds
                                                     : 0)),
                    SunAndHolidaysToWorkTime =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.SunAndHolidaysPeriods.HasValue
                                                     ? attP.SunAndHolidaysPeriods.Value.TotalMilliseconds
                                                     : 0)),
                    SunAndHolidaysTotal =
                        TimeSpan.FromMilliseconds(
                            attGroup.Sum(attP => attP.SunAndHolidaysPeriodsTotal.HasValue
                                                     ? attP.SunAndHolidaysPeriodsTotal.Value.TotalMilliseconds
                                                     : 0))
                };
        }

        /// <summary>
        /// Sums the items of one attendance type of a work day, grouped by the type
        /// </summary>
        public static TaSumResultRecord SumAttendancePeriodForWorkDay(IGrouping<TaAttendancePeriod, TaAttendancePeriodItem> attGroup)
        {
            // The grouping key becomes the record's AttendanceType, and CalendarTimePeriod is
            // always zero for a work day sum.
            return SumAttendancePeriodItems(attGroup.Key, TimeSpan.Zero, attGroup);
        }
    }
}
