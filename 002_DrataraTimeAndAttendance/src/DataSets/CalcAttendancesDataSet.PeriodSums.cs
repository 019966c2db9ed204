using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.DataSets {
    public partial class CalcAttendancesDataSet : global::System.Data.DataSet {

        /// <summary>
        /// Sums attendance periods after beginAttendancePeriodIdx up to and including
        /// endAttendancePeriodIdx. The first pass collects the distinct attendance types in that
        /// range. The second pass walks the range once per type, each time with a fresh
        /// accumulator. With fillAllSumResult, results go to SumResult and _sums. Without it, each
        /// type appends one computed row to AttendancePeriods instead.
        /// </summary>
        private void FillPeriodSums(ref bool flagSum, bool fillAllSumResult, int beginAttendancePeriodIdx, int endAttendancePeriodIdx, DayDef currentDayDef, int employeeID, int calendarID, ref System.TimeSpan delays, System.Data.OleDb.OleDbConnection dbcon) {
            // We start with 1, because row with ZERO index contains 
            // AttendancePeriodID = -1 and used only for rounding purpose
            List<Int32> _attendanceTypes = new List<Int32>();
            CalcAttendancesDataSet.AttendanceTypesDataTable attDataTable = new CalcAttendancesDataSet.AttendanceTypesDataTable();

            if(_ovtimesList == null) {
                _ovtimesList = new Dratara.TimeAndAttendance.OvertimesManager(dbcon);
            }

            // Fill our work DataSet attendanceTypes
            GetAttendanceTypesTableAdapter(dbcon).Fill(attDataTable);

            for(int i = (beginAttendancePeriodIdx + 1); i <= endAttendancePeriodIdx; i++) {
                if(this.AttendancePeriods[i].IsAttendanceTypeIDNull()) {
                    continue;
                }

                // Rows flagged 512, 1024 or 8192 are markers. Their attendance type is never
                // collected, and the summing pass skips them too.
                if(( (this.AttendancePeriods[i].Flags & 512) == 512 )
                     || ( (this.AttendancePeriods[i].Flags & 1024) == 1024 )
                     || ( (this.AttendancePeriods[i].Flags & 8192) == 8192 )) {
                    if((this.AttendancePeriods[i].Flags & 512) == 512) {
                        // In calendar calculation we have to sum all attendance types while we
                        // find marker that has flag 32768
                        if(flagSum == false) {
                            // sum and not start
                            if(this.AttendancePeriods[i].CalcTimePeriod
                                 > this.AttendancePeriods[i].TimePeriod) {
                                // round next time to work time like in marker end
                                if(GlobalSums.SumCalcWorkTime > TimeSpan.Zero)
                                    this.AttendancePeriods[i].CalcTimePeriod = GlobalSums.SumCalcWorkTime;
                                else
                                    this.AttendancePeriods[i].CalcTimePeriod = this.AttendancePeriods[i].TimePeriod;
                                // flagSum is passed by ref, so only the first 512 marker whose
                                // CalcTimePeriod exceeds TimePeriod is reset. This holds across
                                // calls that share the flag.
                                flagSum = true;
                            }
                        }
                    }
                }
                else {
                    Int32 _tmp = this.AttendancePeriods[i].AttendanceTypeID;

                    // Keeps the list distinct. Order of first appearance decides the order of
                    // SumResult rows and of the _sums accumulation.
                    if(_attendanceTypes.Contains(_tmp) == false) _attendanceTypes.Add(_tmp);
                }
            }

            if(fillAllSumResult) this.SumResult.Clear();

            // Read before ZeroAllSums below, so the caller gets the delay total from the previous
            // accumulation. Marker rows reached with fillAllSumResult set it back to zero.
            delays = this._sums.SumDelay;
            TimeSpan earlierExits = this._sums.SumEarlierExits;

            this._sums.ZeroAllSums(ViewType);
            AttendanceParametersAccumulator r;
            bool forceOneDayWorkOnSunday;

            foreach(Int32 val in _attendanceTypes) {
                // A new accumulator per type keeps every type's sums separate.
                r = new AttendanceParametersAccumulator();
                forceOneDayWorkOnSunday = false;

                CalcAttendancesDataSet.AttendanceTypesRow attTypeInfo = this.AttendanceTypes.FindByAttendanceTypeID(val);

                for(int i = (beginAttendancePeriodIdx + 1); i <= endAttendancePeriodIdx; i++) {
                    var apr = this.AttendancePeriods[i];
                    DateTime dtime = DateTime.MinValue;
                    // Reading a null InDateTime throws. The row then takes the accumulator's
                    // current day.
                    try {
                        dtime = apr.InDateTime;
                    } catch {
                        apr.InDateTime = r.SumDate;
                    }

                    var idt = apr.InDateTime;

                    bool b1 = false;
                    // On a day change the sums gathered so far are saved to GlobalSums before
                    // SumDate moves on. The accumulator itself is not reset here.
                    if(apr.InDateTime.Date != r.SumDate.Date) {
                        // save calculating results! (may be negative to recalculate it later)
                        Int32 rowIndex = this.GlobalSums.GetPrevSumRowIdx(_employeeID, i, r.SumDate);
                        this.GlobalSums.SaveSumsForDay(_employeeID, rowIndex, r);

                        // changing our day to next!
                        r.SumDate = apr.InDateTime.Date;
                    }

                    // Rows without a type are late comings (flag 4, type -5) or earlier exits
                    // (flag 8, type -6). When both flags are set, the type ends up -6. Assigning
                    // the type means later passes of the outer loop skip this branch. So delays
                    // and earlier exits are added only to the first type's accumulator.
                    if(apr.IsAttendanceTypeIDNull()) {
                        if(( (apr.Flags & 4) == 4 )) {
                            apr.AttendanceTypeID = -5;
                            try {
                                // A null TimePeriod throws, and the stored value is zeroed
                                // instead. Negative periods are not accumulated.
                                if(apr.TimePeriod >= TimeSpan.Zero) {
                                    this.AttendancePeriods[i].LateComing = apr.TimePeriod;
                                    r.AddToDelay(apr.TimePeriod);
                                }
                            } catch {
                                this.AttendancePeriods[i].LateComing = TimeSpan.Zero;
                            }
                        }
                        if(( (apr.Flags & 8) == 8 )) {
                            apr.AttendanceTypeID = -6;
                            try {
                                if(apr.TimePeriod >= TimeSpan.Zero) {
                                    this.AttendancePeriods[i].EarlierExit = apr.TimePeriod;
                                    r.AddToEarlierExits(apr.TimePeriod);
                                }
                            } catch {
                                this.AttendancePeriods[i].EarlierExit = TimeSpan.Zero;
                            }
                        }
                        continue;
                    }

                    // Outside-work types get a zero-length calc span at InDateTime.
                    if(IsOutsideWork(this.AttendanceTypes, apr.AttendanceTypeID)) {
                        apr.CalcTimeBegin = apr.InDateTime;
                        apr.CalcTimeEnd = apr.InDateTime;
                    }

                    DateTime timeBegin = DateTime.MinValue;
                    try {
                        timeBegin = this.AttendancePeriods[i].BeginHour;
                    } catch {
                        ;
                    }

                    // BeginHour stays MinValue when its getter throws on null. It then defaults to
                    // InDateTime.
                    if(timeBegin == DateTime.MinValue) {
                        this.AttendancePeriods[i].BeginHour = apr.InDateTime;
                    }
                    else {
                        this.AttendancePeriods[i].BeginHour = timeBegin;
                    }

                    try {
                        // EndHour falls back to BeginHour when TimePeriod is null.
                        apr.EndHour = apr.InDateTime + apr.TimePeriod;
                    } catch {
                        apr.EndHour = apr.BeginHour;
                    }

                    if(( (apr.Flags & 512) == 512 ) || ( (apr.Flags & 1024) == 1024 ) || ( (apr.Flags & 8192) == 8192 )) {
                        if(fillAllSumResult) {
                            delays = TimeSpan.Zero;
                        }
                        continue;
                    }

                    // Only rows of the type being summed in this pass contribute below.
                    if(apr.AttendanceTypeID == val) {

                        try {
                            // Counts toward work time only when both the row and its type say so.
                            // A positive CalcTimePeriod is rebuilt from CalcTimeEnd -
                            // CalcTimeBegin and rounded up to 5 seconds. This replaces any value
                            // set by the marker step above.
                            if((apr.AttendanceToWorkTime == true) && (attTypeInfo.ToWorkTime == true)) {
                                if(apr.CalcTimePeriod <= TimeSpan.Zero) {
                                    ;
                                }
                                else {
                                    if(apr.TimePeriod > TimeSpan.Zero) {
                                        apr.TimePeriod = RoundTimeSpan(apr.TimePeriod);
                                        apr.CalcTimePeriod = apr.CalcTimeEnd - apr.CalcTimeBegin;
                                        apr.CalcTimePeriod = RoundTimeSpan(apr.CalcTimePeriod);
                                    }
                                    else {
                                        apr.CalcTimePeriod = TimeSpan.Zero; // emergency behaviour!
                                        apr.TimePeriod = TimeSpan.Zero;
                                    }
                                }
                            }
                            else {
                                apr.CalcTimePeriod = TimeSpan.Zero;
                                if(apr.IsTimePeriodNull())
                                    apr.TimePeriod = TimeSpan.Zero;
                            }

                            // Flag 131072 removes the row from work time no matter what was
                            // computed above.
                            if( (apr.Flags & 131072) == 131072) {                              
                                apr.CalcTimePeriod = TimeSpan.Zero;
                            }
                        } catch(Exception e) {
                            // Any failure above is swallowed. The remaining steps use whatever
                            // values were already written.
                            Exception dd = e;
                        }
                        // Calendar time always uses the raw TimePeriod, not the rounded work time.
                        if(apr.IsTimePeriodNull() == false && apr.TimePeriod >= TimeSpan.Zero)
                            r.AddToCalendarWorkTime(apr.TimePeriod);
                        try {
                            // When a max-work entry (key 1) exists, its max is passed as the limit
                            // and stored in MaxWork. Otherwise the limit is the running sum plus
                            // this period.
                            CalcMaxStruct cms = FindCalcMaxStruct(_calcMaxStructList, 1 /*max work time*/);
                            TimeSpan sumCome = r.SumCalcWorkTime + apr.CalcTimePeriod;
                            if(cms != null) {
                                sumCome = cms.max;
                                r.MaxWork = sumCome;
                            }
                            if(apr.IsCalcTimePeriodNull() == false && apr.TimePeriod >= TimeSpan.Zero) {
                                r.AddToWorkTime(apr.CalcTimePeriod, sumCome);
                            }
                        } catch {
                        }
                        if(apr.IsNightTimePeriod_ToWorkTimeNull() == false)
                            r.AddToNightTime(apr.NightTimePeriod_ToWorkTime);
                        if(apr.IsNightPeriod_TotalNull() == false)
                            r.AddToNightTime_Total(apr.NightPeriod_Total);
                        // Flags 64 or 256 mark overtime. The overtime type (1..5) picks which N
                        // column pair receives the period. The other four pairs are zeroed.
                        if((apr.Flags & 64) == 64 || (apr.Flags & 256) == 256) {
                            if(apr.IsCalcTimePeriodNull() == false && apr.CalcTimePeriod >= TimeSpan.Zero) {
                                try {
                                    if(apr.CalcTimePeriod < TimeSpan.Zero)
                                        apr.CalcTimePeriod = TimeSpan.Zero;
                                    if(apr.TimePeriod < TimeSpan.Zero)
                                        apr.TimePeriod = TimeSpan.Zero;
                                } catch {
                                    apr.CalcTimePeriod = TimeSpan.Zero;
                                    apr.TimePeriod = TimeSpan.Zero;
                                }
                                // ВНИМАНИЕ! В случае добавления новых типов переработок нужно изменить этот алгоритм!
                                Boolean isOT1 = _ovtimesList.WhatOvtimeType(val) == 1;
                                // A type outside 1..5 zeroes all five N pairs, but the period
                                // still reaches AddToOvertimes below.
                                Boolean isOT2 = _ovtimesList.WhatOvtimeType(val) == 2;
                                Boolean isOT3 = _ovtimesList.WhatOvtimeType(val) == 3;
                                Boolean isOT4 = _ovtimesList.WhatOvtimeType(val) == 4;
                                Boolean isOT5 = _ovtimesList.WhatOvtimeType(val) == 5;

                                if (isOT1) {
                                    this.AttendancePeriods[i].N1_ToWorkTime = apr.CalcTimePeriod;
                                    this.AttendancePeriods[i].N1_Total = apr.TimePeriod;
                                    r.AddToOT1_ToWorkTime(apr.CalcTimePeriod);
                                    r.AddToOT1_Total(apr.TimePeriod);
                                }
                                else {
                                    this.AttendancePeriods[i].N1_ToWorkTime = new TimeSpan(0);
                                    this.AttendancePeriods[i].N1_Total = new TimeSpan(0);
                                }
                                
                                if (isOT2) {
                                    this.AttendancePeriods[i].N2_ToWorkTime = apr.CalcTimePeriod;
                                    this.AttendancePeriods[i].N2_Total = apr.TimePeriod;
                                    try {
                                        r.AddToOT2_ToWorkTime(apr.CalcTimePeriod);
                                        r.AddToOT2_Total(apr.TimePeriod);
                                    } catch(Exception e) {
                                        Exception dd = e;
                                        // Zeroing here also removes the period from every later
                                        // step for this row. AddToOvertimes then adds zero.
                                        apr.TimePeriod = TimeSpan.Zero;
                                        apr.CalcTimePeriod = TimeSpan.Zero;
                                    }
                                }
                                else {
                                    this.AttendancePeriods[i].N2_ToWorkTime = new TimeSpan(0);
                                    this.AttendancePeriods[i].N2_Total = new TimeSpan(0);
                                }

                                if (isOT3) {
                                    this.AttendancePeriods[i].N3_ToWorkTime = apr.CalcTimePeriod;
                                    this.AttendancePeriods[i].N3_Total = apr.TimePeriod;
                                    r.AddToOT3_ToWorkTime(apr.CalcTimePeriod);
                                    r.AddToOT3_Total(apr.TimePeriod);
                                }
                                else {
                                    this.AttendancePeriods[i].N3_ToWorkTime = new TimeSpan(0);
                                    this.AttendancePeriods[i].N3_Total = new TimeSpan(0);
                                }

                                if (isOT4) {
                                    this.AttendancePeriods[i].N4_ToWorkTime = apr.CalcTimePeriod;
                                    this.AttendancePeriods[i].N4_Total = apr.TimePeriod;
                                    r.AddToOT4_ToWorkTime(apr.CalcTimePeriod);
                                    r.AddToOT4_Total(apr.TimePeriod);
                                }
                                else {
                                    this.AttendancePeriods[i].N4_ToWorkTime = new TimeSpan(0);
                                    this.AttendancePeriods[i].N4_Total = new TimeSpan(0);
                                }

                                if (isOT5) {
                                    this.AttendancePeriods[i].N5_ToWorkTime = apr.CalcTimePeriod;
                                    this.AttendancePeriods[i].N5_Total = apr.TimePeriod;
                                    r.AddToOT5_ToWorkTime(apr.CalcTimePeriod);
                                    r.AddToOT5_Total(apr.TimePeriod);
                                }
                                else {
                                    this.AttendancePeriods[i].N5_ToWorkTime = new TimeSpan(0);
                                    this.AttendancePeriods[i].N5_Total = new TimeSpan(0);
                                }
                                r.AddToOvertimes(apr.CalcTimePeriod);
                            }
                        }
                        // IsHolidayOrSunday fills sting by ref with the part of the span that
                        // falls on a holiday or Sunday.
                        TimeSpan sting = TimeSpan.Zero;
                        try {
                            try {
                                currentDayDef = new DayDef(apr.CalcTimeBegin.Year
                                    , apr.CalcTimeBegin.Month
                                    , apr.CalcTimeBegin.Day
                                    , apr.DayDefinitionsRow);

                            } catch  {
                                // A null DayDef is still passed to IsHolidayOrSunday.
                                currentDayDef = null;
                            }

                            if (IsHolidayOrSunday(apr.CalcTimeBegin, apr.CalcTimeEnd, attTypeInfo.ToWorkTime, ref sting, currentDayDef, employeeID, calendarID)) {
                                // The holiday share never exceeds the work time counted for the
                                // row.
                                if (sting > apr.CalcTimePeriod) {
                                    sting = apr.CalcTimePeriod;
                                }

                                Int32 pRT = -1;
                                TimeSpan t = TimeSpan.Zero;
                                // A null RoundType reads as -1. The cast below then stores 255,
                                // since -1 wraps in an unchecked cast.
                                try { pRT = apr.RoundType; } catch { pRT = -1; }
                                try { t = apr.CalcTimePeriod;  } catch { ; }

                                apr.RoundType = (Byte)pRT;
                                if (pRT != -1) {
                                    // Round type 2, or no work time, keeps the row out of the
                                    // holiday sums.
                                    if (apr.RoundType != 2 && t > TimeSpan.Zero) {
                                        AttendanceParametersAccumulator.EmployeeDayErrors ede = GlobalSums.FindEmployeeErrors(_employeeID, apr.InDateTime.Date);
                                        r.AddToSunAndHolidaysToWorktime(sting);
                                        r.AddToSunAndHolidaysTotal(apr.TimePeriod);
                                        this.AttendancePeriods[i].SunAndHolidayPeriod_ToWorkTime = sting;
                                        this.AttendancePeriods[i].SunAndHolidayPeriod_Total = apr.TimePeriod;

                                    }
                                }
                                else {

                                    r.AddToSunAndHolidaysToWorktime(sting);
                                    r.AddToSunAndHolidaysTotal(apr.TimePeriod);
                                    this.AttendancePeriods[i].SunAndHolidayPeriod_ToWorkTime = sting;
                                    this.AttendancePeriods[i].SunAndHolidayPeriod_Total = apr.TimePeriod;
                                }
                            }
                        } catch {
                            // Fallback path: the calc span is rebuilt from InDateTime, and the
                            // DayDef is looked up when the row has none. Here sting is not clamped
                            // and RoundType is not consulted. Vacation and leave-on-demand types
                            // are excluded instead.
                            apr.CalcTimeBegin = apr.InDateTime;
                            try {
                                apr.CalcTimeEnd = apr.CalcTimeBegin + apr.TimePeriod;
                            } catch {
                                apr.CalcTimeEnd = apr.CalcTimeBegin;
                            }
                            try {
                                currentDayDef = new DayDef(apr.CalcTimeBegin.Year
                                    , apr.CalcTimeBegin.Month
                                    , apr.CalcTimeBegin.Day
                                    , apr.DayDefinitionsRow);
                            } catch {
                                currentDayDef = FindDayDef(apr.CalcTimeBegin, -1, _employeeID, false, dbcon);
                            }
                            try {
                                if (IsHolidayOrSunday(apr.CalcTimeBegin, apr.CalcTimeEnd, attTypeInfo.ToWorkTime, ref sting, currentDayDef, employeeID, calendarID)) {
                                    // Only the first _vacation entry is checked. An empty
                                    // _vacation throws, and the catch below absorbs it.
                                    if (!IsVacationLeaveOrOnDemand(attDataTable, val)) {
                                        r.AddToSunAndHolidaysToWorktime(sting);
                                        r.AddToSunAndHolidaysTotal(apr.TimePeriod);
                                        this.AttendancePeriods[i].SunAndHolidayPeriod_ToWorkTime = sting;
                                        this.AttendancePeriods[i].SunAndHolidayPeriod_Total = apr.TimePeriod;
                                    }
                                }
                                else {
                                    ;
                                }
                            } catch {
                                ;
                            }
                        }
                        if(IsBreakfastTime(attDataTable, val)) {
                            try {
                                r.AddToBreakfastWorkTime(apr.CalcTimePeriod);
                                r.AddToBreakfastTotalTime(apr.TimePeriod);
                                this.AttendancePeriods[i].BreakfastPeriod_ToWorkTime = apr.CalcTimePeriod;
                                this.AttendancePeriods[i].BreakfastPeriod_Total = apr.TimePeriod;
                            } catch {
                                this.AttendancePeriods[i].BreakfastPeriod_ToWorkTime = TimeSpan.Zero;
                                this.AttendancePeriods[i].BreakfastPeriod_Total = TimeSpan.Zero;
                            }
                        }
                        // Consumed only when fillAllSumResult is false and the type counts to work
                        // time.
                        if(( (apr.Flags & 65536) == 65536 )) forceOneDayWorkOnSunday = true;
                        
                        if(IsIncludedInLeaveAllowance(attDataTable, val)) {
                            // values 0 or 1
                            if(apr.AttendancePeriodType == (byte)Dratara.TimeAndAttendance.AttendanceType.AttendanceTypeEnum.AttendancePeriod) {
                                // Counted in days: one per attendance-period row, regardless of
                                // duration.
                                r.AddToLeaveAllowance(1);
                                this.AttendancePeriods[i].LeaveAllowance = 1;
                            }
                        }
                        else {
                            this.AttendancePeriods[i].LeaveAllowance = 0;
                        }
                        if(IsAbsenceWithoutExcuse(attDataTable, val)) {
                            if(apr.AttendancePeriodType == (byte)Dratara.TimeAndAttendance.AttendanceType.AttendanceTypeEnum.AttendancePeriod) {
                                r.AddToAbsencesWithoutExcuse(1);
                                this.AttendancePeriods[i].AbsenceWithoutExcuse = 1;
                            }
                        }
                        else {
                            this.AttendancePeriods[i].AbsenceWithoutExcuse = 0;
                        }

                        if(IsLeaveOnDemand(attDataTable, val)) {
                            // Must stay after the holiday step. It takes back what that step added
                            // for this row, so leave on demand never counts as holiday time.
                            if(apr.AttendancePeriodType == 1/*attendance*/) {
                                r.AddToLeaveOnDemand(1);
                                this.AttendancePeriods[i].LeaveOnDemand = 1;

                                TimeSpan ts = TimeSpan.Zero;
                                // The getter throws on null. The column is then set to zero before
                                // the comparison.
                                try{ts = apr.SunAndHolidayPeriod_Total;}catch{apr.SunAndHolidayPeriod_Total = TimeSpan.Zero;}
                                if(apr.SunAndHolidayPeriod_Total > TimeSpan.Zero) {
                                    r.SubtractFromSunAndHolidaysTotal(apr.SunAndHolidayPeriod_Total);
                                    apr.SunAndHolidayPeriod_Total = TimeSpan.Zero;
                                }
                                try{ts=apr.SunAndHolidayPeriod_ToWorkTime;}catch{apr.SunAndHolidayPeriod_ToWorkTime = TimeSpan.Zero;}
                                if(apr.SunAndHolidayPeriod_ToWorkTime > TimeSpan.Zero) {
                                    r.SubtractFromSunAndHolidaysToWorkTime(apr.SunAndHolidayPeriod_ToWorkTime);
                                    apr.SunAndHolidayPeriod_ToWorkTime = TimeSpan.Zero;
                                }
                            }
                        }
                        else {
                            this.AttendancePeriods[i].LeaveOnDemand = 0;
                        }

                        // Absences with no known DayDef get one inferred. This also rewrites the
                        // row's CalcTimeBegin/CalcTimeEnd.
                        if(IsAbsence(this.AttendancePeriods[i])) {
                            if(currentDayDef == null) {

                                currentDayDef = TryToInferCurrentDayDef(apr, this.AttendancePeriods[i], IsAbsence(this.AttendancePeriods[i]), dbcon);

                            }
                        }
                        if(IsVacationLeave(attDataTable, val)) {
                            if(apr.AttendancePeriodType == (byte)Dratara.TimeAndAttendance.AttendanceType.AttendanceTypeEnum.AttendancePeriod) {

                                r.AddToVacationLeave(1);
                                this.AttendancePeriods[i].VacationLeave = 1;
                            }
                        }
                        else {
                            this.AttendancePeriods[i].VacationLeave = 0;
                        }
                        if(IsSickLeave(attDataTable, val)) {
                            if(apr.AttendancePeriodType == (byte)Dratara.TimeAndAttendance.AttendanceType.AttendanceTypeEnum.AttendancePeriod) {
                                r.AddToSickLeave(1);
                                this.AttendancePeriods[i].SickLeave = 1;
                            }
                        }
                        else {
                            this.AttendancePeriods[i].SickLeave = 0;
                        }
                        if(IsOtherLeave(attDataTable, val)) {
                            if(apr.AttendancePeriodType == (byte)Dratara.TimeAndAttendance.AttendanceType.AttendanceTypeEnum.AttendancePeriod) {
                                r.AddToOtherLeave(1);
                                this.AttendancePeriods[i].OtherLeave = 1;
                            }
                        }
                        else {
                            this.AttendancePeriods[i].OtherLeave = 0;
                        }
                        if(IsOnDuty(attDataTable, val)) {
                            r.AddToDutyToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToDutyTotal(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].OnDuty_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].OnDuty_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].OnDuty_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].OnDuty_Total = TimeSpan.Zero;
                        }
                        // A DayDefinitionID that cannot be read or resolved is set to -1. The row
                        // then counts as not a day off.
                        DayDef _defday = null;
                            try {
                                _defday = this.GetDayDefFromID( this.AttendancePeriods[ i ].DayDefinitionID );
                            } catch {
                                this.AttendancePeriods[ i ].DayDefinitionID = -1;
                            }
                        if(_defday != null && IsDayOff( _defday )) {
                            r.AddToWorkOnDayOffToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToWorkOnDayOffTotal(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].WorkOnDayOff_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].WorkOnDayOff_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].WorkOnDayOff_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].WorkOnDayOff_Total = TimeSpan.Zero;
                        }
                        if(IsUserDefined1(attDataTable, val)) {
                            r.AddToUser1_ToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToUser1_Total(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].User1_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].User1_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].User1_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].User1_Total = TimeSpan.Zero;
                        }
                        if(IsUserDefined2(attDataTable, val)) {
                            r.AddToUser2_ToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToUser2_Total(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].User2_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].User2_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].User2_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].User2_Total = TimeSpan.Zero;
                        }
                        if(IsUserDefined3(attDataTable, val)) {
                            r.AddToUser3_ToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToUser3_Total(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].User3_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].User3_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].User3_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].User3_Total = TimeSpan.Zero;
                        }
                        if(IsUserDefined4(attDataTable, val)) {
                            r.AddToUser4_ToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToUser4_Total(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].User4_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].User4_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].User4_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].User4_Total = TimeSpan.Zero;
                        }
                        if(IsUserDefined5(attDataTable, val)) {
                            r.AddToUser5_ToWorkTime(this.AttendancePeriods[i].CalcTimePeriod);
                            r.AddToUser5_Total(this.AttendancePeriods[i].TimePeriod);
                            this.AttendancePeriods[i].User5_ToWorkTime = this.AttendancePeriods[i].CalcTimePeriod;
                            this.AttendancePeriods[i].User5_Total = this.AttendancePeriods[i].TimePeriod;
                        }
                        else {
                            this.AttendancePeriods[i].User5_ToWorkTime = TimeSpan.Zero;
                            this.AttendancePeriods[i].User5_Total = TimeSpan.Zero;
                        }
                    }
                }
                // In fillAllSumResult mode, currentDayDef is the one left by the last matching row
                // of this type.
                if(fillAllSumResult) {
                    // Types with no calendar time add nothing, not even to _sums.
                    if(r.SumCalendarWorkTime == TimeSpan.Zero) continue;
                    // Non-positive IDs are kept out of SumResult but still reach _sums below.
                    if(val > 0) {
                        // only when attendance typeID != -1
                        this.SumResult.AddSumResultRow(val, attTypeInfo.Code, attTypeInfo.Name
                            , r.SumCalendarWorkTime, r.SumCalcWorkTime
                            , attTypeInfo.Color, attTypeInfo.ToWorkTime
                            , r.SumNightTime_ToWorkTime, r.SumSunAndHolidays_ToWorkTime
                            , r.SumOfDaysToLeaveAllowance);
                    }
                    string pc;
                    try {
                        // The getter throws on null. The code is then set to "" so later reads
                        // succeed.
                        pc = attTypeInfo.PredefinedCode;
                    } catch {
                        if(attTypeInfo != null) {
                            attTypeInfo.PredefinedCode = "";
                        }
                    }
                    try {
                        // With no DayDef, the throw is swallowed and MaxWork keeps its earlier
                        // value.
                        r.MaxWork = currentDayDef.GetMaxWorkTime();
                    } catch {
                    }
                    _sums.AddAttendanceSums(r);
                }
                else {
                    CalcAttendancesDataSet.AttendancePeriodsRow _row = this.AttendancePeriods.NewAttendancePeriodsRow();
                    DateTime aa_rowInDateTime;

                    bool bb = false;

                    // Without a DayDef no summary row is built, and no constraint check or warning
                    // follows.
                    if(currentDayDef != null) {
                        TACalculator.CalculateSingleDayRow(currentDayDef.BeginWorkDateTime, attTypeInfo, r
                            , ref _row);
                        bb = true;
                    }

                    if(bb == true) {
                        this.AttendancePeriods.AddAttendancePeriodsRow(_row);

                        TimeSpan minTime = TimeSpan.Zero;
                        TimeSpan maxTime = TimeSpan.Zero;

                        bool getOut = false;
                        // Types that count to work time are checked against the rounded work sum,
                        // others against calendar time. A zero sum skips the check.
                        if(attTypeInfo.ToWorkTime) {
                            if(r.SumCalcWorkTime != TimeSpan.Zero)
                                if(CheckMinMaxConstraints(currentDayDef, attTypeInfo.AttendanceTypeID
                                      , r.SumCalcWorkTime, out minTime, out maxTime, dbcon) == false)
                                    getOut = true;
                            // Flag 65536 cancels the constraint warning. It appends a row with
                            // flag 8192 instead, which both passes above treat as a marker.
                            if(forceOneDayWorkOnSunday == true) {
                                getOut = false;
                                Int32 ignoreSundayInSummary = 8192;
                                AddIn((DayDef)null, _row.InDateTime, ignoreSundayInSummary, -1);
                                // Relies on AddIn appending its row at the end of the table.
                                CalcAttendancesDataSet.AttendancePeriodsRow tmpRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                                tmpRow.AttendanceName = attTypeInfo.Name;
                            }
                        }
                        else {
                            if(r.SumCalendarWorkTime != TimeSpan.Zero)
                                if(CheckMinMaxConstraints(currentDayDef, attTypeInfo.AttendanceTypeID
                                     , r.SumCalendarWorkTime, out minTime, out maxTime, dbcon) == false)
                                    getOut = true;
                        }
						// set warning
						if(getOut) {

							// The warning row becomes the table's last row. Its TimePeriod shows
							// the violated limit; when both limits are set, max wins.
							AddConstraintWarning(_row.InDateTime, minTime != TimeSpan.Zero, maxTime != TimeSpan.Zero);
							CalcAttendancesDataSet.AttendancePeriodsRow tmpRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
							tmpRow.AttendanceName = attTypeInfo.Name;
							if(minTime != TimeSpan.Zero)
								tmpRow.TimePeriod = minTime;
							if(maxTime != TimeSpan.Zero)
								tmpRow.TimePeriod = maxTime;
						}
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes CalcTimePeriod for rows between a row with Flags exactly 32768 and the next row
        /// with Flags exactly 512. The bounding rows keep theirs. Flags are compared for equality,
        /// not as bits. Table order decides the ranges.
        /// </summary>
        private void ZeroAllAttendancePeriodsAfterRounding(AttendancePeriodsDataTable attDataTable) {
            DateTime dt = System.DateTime.Now;
            bool holidayFlag = false;

            foreach(CalcAttendancesDataSet.AttendancePeriodsRow ra in attDataTable) {
                if(ra.Flags == 32768) {
                    holidayFlag = true;
                }

                if(ra.Flags == 512) {
                    holidayFlag = false;
                }

                if(holidayFlag) {
                    // zero work time in all rows after day off start!
                    if(( ra.Flags != 32768 ) && ( ra.Flags != 512 )) ra.CalcTimePeriod = TimeSpan.Zero;
                }

            }

        }

        /// <summary>
        /// является ли attendanceType оплачиваемым
        /// </summary>
        private bool IsPayable(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            // An ID missing from the table gives a null row here, so reading ToWorkTime throws.
            CalcAttendancesDataSet.AttendanceTypesRow current = dta.FindByAttendanceTypeID(val);
            return current.ToWorkTime;
        }

        private bool IsAbsence(DataSets.CalcAttendancesDataSet.AttendancePeriodsRow apr) {
            // Flag 2048 marks an absence.
            return (apr.Flags & 2048) == 2048;
        }

        /// <summary>
        /// Also rewrites row.CalcTimeBegin and row.CalcTimeEnd, which stay changed after the call.
        /// A null TimePeriod gives an empty span. abs reaches FindDayDef only when the row's own
        /// DayDefinitionsRow cannot be used.
        /// </summary>
        private DayDef TryToInferCurrentDayDef(DataSets.CalcAttendancesDataSet.AttendancePeriodsRow row, DataSets.CalcAttendancesDataSet.AttendancePeriodsRow attendancePeriodsRow, Boolean abs, System.Data.OleDb.OleDbConnection dbcon) {
            DayDef currentDayDef = null;
            row.CalcTimeBegin = row.InDateTime;
            try {
                row.CalcTimeEnd = row.CalcTimeBegin + row.TimePeriod;
            } catch {
                row.CalcTimeEnd = row.CalcTimeBegin;
            }
            try {
                currentDayDef = new DayDef(row.CalcTimeBegin.Year
                    , row.CalcTimeBegin.Month
                    , row.CalcTimeBegin.Day
                    , row.DayDefinitionsRow);
            } catch {
                currentDayDef = FindDayDef(row.CalcTimeBegin, -1, _employeeID, abs, dbcon);
            }
            return currentDayDef;
        }

        /// <summary>
        /// округляет вверх до кратного 5 секундам
        /// </summary>
        private TimeSpan RoundTimeSpan(TimeSpan timeSpan) {
            // Rounds up, e.g. 62.1 s becomes 65 s, while 60 s stays 60 s. For negatives, Ceiling
            // moves toward zero: -7 s becomes -5 s.
            TimeSpan tnew = TimeSpan.FromSeconds(5 * Math.Ceiling((double)timeSpan.TotalSeconds / 5));
            return tnew;
        }

        private bool IsVacationLeaveOrOnDemand(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            return _vacation[0].AttendanceTypeId == val || _vacation[0].LeaveOnRequestAttTypeID == val;
        }

        /// <summary>
        /// An unknown ID or a null PredefinedCode throws inside the try, and the result is false.
        /// US2..US5 below follow the same rule.
        /// </summary>
        private bool IsUserDefined1(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            try {
                CalcAttendancesDataSet.AttendanceTypesRow current = dta.FindByAttendanceTypeID(val);
                return current.PredefinedCode == "US1";
            } catch {
                return false;
            }
        }

        private bool IsUserDefined2(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            try {
                CalcAttendancesDataSet.AttendanceTypesRow current = dta.FindByAttendanceTypeID(val);
                return current.PredefinedCode == "US2";
            } catch {
                return false;
            }
        }

        private bool IsUserDefined3(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            try {
                CalcAttendancesDataSet.AttendanceTypesRow current = dta.FindByAttendanceTypeID(val);
                return current.PredefinedCode == "US3";
            } catch {
                return false;
            }
        }

        private bool IsUserDefined4(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            try {
                CalcAttendancesDataSet.AttendanceTypesRow current = dta.FindByAttendanceTypeID(val);
                return current.PredefinedCode == "US4";
            } catch {
                return false;
            }
        }
        
        private bool IsUserDefined5(CalcAttendancesDataSet.AttendanceTypesDataTable dta, int val) {
            try {
                CalcAttendancesDataSet.AttendanceTypesRow current = dta.FindByAttendanceTypeID(val);
                return current.PredefinedCode == "US5";
            } catch {
                return false;
            }
        }
    }
}
