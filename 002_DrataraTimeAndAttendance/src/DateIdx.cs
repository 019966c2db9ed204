/*
 * Pairs a date with a row index and holds an accumulator whose sum date must fall on that same
 * calendar day.
 */
using System;
using Dratara.TimeAndAttendance;

public class DateIdx
{
    private DateTime _rowSumDate;
    private int _rowSumIdx;
    private AttendanceParametersAccumulator _sumsAccumObject;

    public DateIdx(DateTime dt, int idx)
    {
        this._rowSumDate = dt;
        this._rowSumIdx = idx;
    }
    public DateTime RowDate { get { return _rowSumDate;} }
    public int RowIdx { get { return _rowSumIdx;} }
    public AttendanceParametersAccumulator RowSums
    {
        get { return _sumsAccumObject;} 
        set 
        {
            AttendanceParametersAccumulator apa = value;
            // Only the calendar day is compared, so times are ignored; an accumulator for another
            // day is dropped silently and the previous one is kept.
            if (apa.SumDate.Date == this.RowDate.Date)
                _sumsAccumObject = value;
        }
    }
}
