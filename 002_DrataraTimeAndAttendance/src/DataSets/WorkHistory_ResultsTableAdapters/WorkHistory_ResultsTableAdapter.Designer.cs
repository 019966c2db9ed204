namespace Dratara.TimeAndAttendance.DataSets.WorkHistory_ResultsTableAdapters {
    public partial class WorkHistory_ResultsTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        ///Insert a new row in the database.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(System.Nullable<int> EmployeeID, System.Nullable<System.DateTime> EventDateTime, System.Nullable<double> TimePeriod, System.Nullable<System.DateTime> BeginHour, System.Nullable<System.DateTime> EndHour, System.Nullable<System.DateTime> ProposedBeginHour, System.Nullable<System.DateTime> ProposedEndHour, System.Nullable<double> CalcTimePeriod, System.Nullable<int> AttendanceTypeID, System.Nullable<int> IntervalTypeId, System.Nullable<double> ControlPointID, bool Edited, System.Nullable<double> OT1_Total, System.Nullable<double> OT1_ToWorkTime, System.Nullable<double> OT2_Total, System.Nullable<double> OT2_ToWorkTime, System.Nullable<double> OT3_Total, System.Nullable<double> OT3_ToWorkTime, System.Nullable<double> OT4_Total, System.Nullable<double> OT4_ToWorkTime, System.Nullable<double> OT5_Total, System.Nullable<int> OT5_ToWorkTime, System.Nullable<double> LateComing, System.Nullable<double> EarlyExit, System.Nullable<double> NightPeriod_Total, System.Nullable<float> NightPeriod_ToWorkTime, System.Nullable<double> SunAndHolidayPeriod_Total, System.Nullable<double> SunAndHolidayPeriod_ToWorkTime, System.Nullable<double> BreakfastPeriod_Total, System.Nullable<double> BreakfastPeriod_ToWorkTime, System.Nullable<int> LeaveAllowance, System.Nullable<int> AbsenceWithoutExcuse, System.Nullable<int> LeaveOnDemand, System.Nullable<double> SumCalendarWorkTime, System.Nullable<double> SumCalcWorkTime, System.Nullable<int> OtherLeave, System.Nullable<int> VacationLeave, System.Nullable<float> Duty_Total, System.Nullable<double> Duty_ToWorkTime, System.Nullable<double> WorkOnDayOff_Total, System.Nullable<double> WorkOnDayOff_ToWorkTime, System.Nullable<int> SickLeave, System.Nullable<double> User1_Total, System.Nullable<double> User1_ToWorkTime, System.Nullable<double> User2_Total, System.Nullable<float> User2_ToWorkTime, System.Nullable<double> User3_Total, System.Nullable<double> User3_ToWorkTime, System.Nullable<double> User4_Total, System.Nullable<double> User4_ToWorkTime, System.Nullable<double> User5_Total, System.Nullable<double> User5_ToWorkTime) {
            if ((EmployeeID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(EmployeeID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((EventDateTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((System.DateTime)(EventDateTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((TimePeriod.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((double)(TimePeriod.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((BeginHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((System.DateTime)(BeginHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((EndHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(EndHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((ProposedBeginHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((System.DateTime)(ProposedBeginHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((ProposedEndHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((System.DateTime)(ProposedEndHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((CalcTimePeriod.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((double)(CalcTimePeriod.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((AttendanceTypeID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((int)(AttendanceTypeID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IntervalTypeId.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((int)(IntervalTypeId.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((ControlPointID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((double)(ControlPointID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[11].Value = ((bool)(Edited));
            if ((OT1_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((double)(OT1_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((OT1_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((double)(OT1_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((OT2_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((double)(OT2_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OT2_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((double)(OT2_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OT3_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((double)(OT3_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((OT3_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((double)(OT3_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((OT4_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((double)(OT4_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((OT4_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((double)(OT4_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((OT5_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((double)(OT5_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((OT5_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((int)(OT5_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((LateComing.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((double)(LateComing.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((EarlyExit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((double)(EarlyExit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((NightPeriod_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((double)(NightPeriod_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((NightPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((float)(NightPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((SunAndHolidayPeriod_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((double)(SunAndHolidayPeriod_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((SunAndHolidayPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((double)(SunAndHolidayPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((BreakfastPeriod_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((double)(BreakfastPeriod_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((BreakfastPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(BreakfastPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((LeaveAllowance.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((int)(LeaveAllowance.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((AbsenceWithoutExcuse.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((int)(AbsenceWithoutExcuse.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((LeaveOnDemand.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((int)(LeaveOnDemand.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((SumCalendarWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((double)(SumCalendarWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((SumCalcWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((double)(SumCalcWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((OtherLeave.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((int)(OtherLeave.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((VacationLeave.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((int)(VacationLeave.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((Duty_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((float)(Duty_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((Duty_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((double)(Duty_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((WorkOnDayOff_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((double)(WorkOnDayOff_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((WorkOnDayOff_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((double)(WorkOnDayOff_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((SickLeave.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((int)(SickLeave.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((User1_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((double)(User1_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((User1_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((double)(User1_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((User2_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((double)(User2_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((User2_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((float)(User2_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((User3_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((double)(User3_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((User3_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(User3_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((User4_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((double)(User4_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((User4_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((double)(User4_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((User5_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((double)(User5_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((User5_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((double)(User5_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
