/*
 * Carries one attendance period as a flat record: its attendance type, the entry event and control
 * point, measured and calculated durations, lateness and early exit, paired total and to-work-time
 * durations per time category, leave counters and edit state. Instances sort by entry time through
 * CompareTo, with the entry event id breaking ties.
 */
using System;

namespace Dratara.TimeAndAttendance.DTO {

  public class AttendancePeriodsWrapper:IComparable<AttendancePeriodsWrapper> {
    public int AttendanceTypeID { get; set; }
    public string AttendanceName { get; set; }
    public int AttendanceColor { get; set; }
    public DateTime? InDateTime { get; set; }
    public string InEventTypeName { get; set; }

    public string InControlPointName { get; set; }
    public int InControlPointId { get; set; }

    public int Flags { get; set; }
    public TimeSpan CalcTimePeriod { get; set; }
    public TimeSpan TimePeriod { get; set; }

    public TimeSpan LateComing { get; set; }
    public TimeSpan EarlierExit { get; set; }

    public TimeSpan SunAndHolidayPeriod_Total { get; set; }
    public TimeSpan SunAndHolidayPeriod_ToWorkTime { get; set; }

    public TimeSpan NightPeriod_Total { get; set; }
    public TimeSpan NightTimePeriod_ToWorkTime { get; set; }

    public TimeSpan N1_Total { get; set; }
    public TimeSpan N1_ToWorkTime { get; set; }

    public TimeSpan N2_Total { get; set; }
    public TimeSpan N2_ToWorkTime { get; set; }

    public TimeSpan N3_Total { get; set; }
    public TimeSpan N3_ToWorkTime { get; set; }

    public TimeSpan N4_Total { get; set; }
    public TimeSpan N4_ToWorkTime { get; set; }

    public TimeSpan N5_Total { get; set; }
    public TimeSpan N5_ToWorkTime { get; set; }

    public TimeSpan BreakfastPeriod_Total { get; set; }
    public TimeSpan BreakfastPeriod_ToWorkTime { get; set; }

    public TimeSpan User1_Total { get; set; }
    public TimeSpan User1_ToWorkTime { get; set; }

    public TimeSpan User2_Total { get; set; }
    public TimeSpan User2_ToWorkTime { get; set; }

    public TimeSpan User3_Total { get; set; }
    public TimeSpan User3_ToWorkTime { get; set; }

    public TimeSpan User4_Total { get; set; }
    public TimeSpan User4_ToWorkTime { get; set; }

    public TimeSpan User5_Total { get; set; }
    public TimeSpan User5_ToWorkTime { get; set; }

    public int LeaveAllowance { get; set; }
    public int LeaveOnDemand { get; set; }
    public int AbsenceWithoutExcuse { get; set; }
    public int VacationLeave { get; set; }
    public int SickLeave { get; set; }
    public int OtherLeave { get; set; }
    public bool InEdited { get; set; }
    public int InEventID { get; set; }
    public string Comment { get; set; }
    public bool IsOvt { get; set; }
    public object Tag { get; set; }

    /// <summary>
    /// Orders ascending by InDateTime, so sorting a list of these puts periods in time order. Both
    /// items need InDateTime set, since reading Value of an empty nullable throws
    /// InvalidOperationException.
    /// </summary>
    public int CompareTo(AttendancePeriodsWrapper other) {
      if (this == null && other == null) return 0;
      if ((this == null) && (other != null)) return 1;
      if ((this != null) && (other == null)) return -1;
      // Equal entry times fall back to InEventID. For example, two periods at the same instant
      // with event ids 7 and 5 sort as 5 then 7, which gives simultaneous events a fixed order.
      if (this.InDateTime.Value == other.InDateTime.Value) {
        return this.InEventID.CompareTo(other.InEventID);
      }
      return this.InDateTime.Value.CompareTo(other.InDateTime.Value);

    }

  }
}
