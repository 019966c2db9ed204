/*
 * Declares shared types for attendance calculation: bit flags describing the state of a calculated
 * attendance row, day types, rounding directions, log item types and calculation view kinds. It
 * also declares delegates for concurrency-violation and progress-reporting callbacks.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// With [Flags], members combine by bitwise OR and are tested by masking. For example,
    /// EnterNaError | DelayEntry is 0x0005, and 0x0005 &amp; DelayEntry is non-zero.
    /// </summary>
    [Flags]
    public enum AttendanceRowFlags
    {
        EnterNaError = 0x0001,
        ExitNaError = 0x0002,
        DelayEntry = 0x0004,
        EarlierExit = 0x0008,
        DayDefNaError = 0x0010,
        // intervals:
        IsBreakTime = 0x0020,
        IsOverTime = 0x0040,
        EventInBreakTime = 0x0080,
        EventInOverTime = 0x0100,
        DaySumRow = 0x0200,
        /// <summary>
        /// Day is an alias of DaySumRow with the same bit, so testing either one matches the same
        /// rows.
        /// </summary>
        Day = DaySumRow,
        PeriodSumRow = 0x0400,
        EmployeeAbsence = 0x0800,
        ConstraintMin = 0x1000,
        ConstraintMax = 0x2000,
        DayDefNaRow = 0x4000,
        RoundedTime = 0x8000,
        /// <summary>
        /// This and the later members lie above 16 bits, so the enum needs its int underlying type.
        /// Narrowing it to 16 bits would drop them.
        /// </summary>
        ConstraintMaxTimeTrim = 0x10000,
        RoundedTimePrev = 0x20000,
        ExitWithClose = 0x40000,
        NoEntryToArea = 0x80000,
        NoExitFromArea = 0x100000,
        RegistrationOnDayOff = 0x200000
    }

    /// <summary>
    /// ConcurrencyViolationEventArgs
    /// </summary>
    public delegate void ConcurrencyViolationEventHandler(object sender, ConcurrencyViolationEventArgs e);

    /// <summary>The various day types.</summary>
    public enum DayType
    {
        /// <summary>
        /// Values follow declaration order, Work 0 through Free 3, so inserting or reordering
        /// members changes their numbers.
        /// </summary>
        Work,
        AdditionalWork,
        Holiday,
        Free
    }

    /// <summary>
    /// RoundType
    /// </summary>
    public enum RoundType { BeginUp, BeginDown, BeginDownExcl, EndUp, EndDown, EndDownExcl };

    /// <summary>
    /// Information is the same value as Info, 0.
    /// </summary>
    public enum LogItemType { Info, Warning, Error, Information = Info, Application };

    /// <summary>
    /// ReportProgressEvent
    /// </summary>
    /// <param name="current"></param>
    /// <param name="count"></param>
    /// <param name="newStatusText"></param>
    /// <param name="addToListBox"></param>
    public delegate void ReportProgressEvent(int current, int count, string newStatusText, 
                                            bool addToListBox, ref bool breakProgress);


    /// <summary>
    /// Values run from DaysDetails 0 to GlobalViewWithAllDays 10 in declaration order.
    /// </summary>
    public enum CalcViewType
    {
        DaysDetails,
        DaysDetailsWithoutUndefReg,
        DaysSimple,
        DaysAttendanceSum,
        Disagreements,
        BreakingRules,
        PeriodTotal,
        PeriodDisagree,
        PeriodAgreeOfFact,
        CommonWithoutUnreg,
        GlobalViewWithAllDays
    }
}
