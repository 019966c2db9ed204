namespace Dratara.TimeAndAttendance.DataSets.WorkHistoryResultsTableAdapters {
    using System;
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class WorkHistory_ResultsTableAdapter : global::System.ComponentModel.Component {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(global::System.Nullable<int> OperatorID, global::System.Nullable<int> EmployeeID, global::System.Nullable<global::System.DateTime> EventDateTime, global::System.Nullable<double> TimePeriod, global::System.Nullable<global::System.DateTime> BeginHour, global::System.Nullable<global::System.DateTime> EndHour, global::System.Nullable<global::System.DateTime> ProposedBeginHour, global::System.Nullable<global::System.DateTime> ProposedEndHour, global::System.Nullable<double> CalcTimePeriod, global::System.Nullable<int> AttendanceTypeID, global::System.Nullable<int> IntervalTypeId, global::System.Nullable<double> ControlPointID, bool Edited, global::System.Nullable<double> OT1_Total, global::System.Nullable<double> OT1_ToWorkTime, global::System.Nullable<double> OT2_Total, global::System.Nullable<double> OT2_ToWorkTime, global::System.Nullable<double> OT3_Total, global::System.Nullable<double> OT3_ToWorkTime, global::System.Nullable<double> OT4_Total, global::System.Nullable<double> OT4_ToWorkTime, global::System.Nullable<double> OT5_Total, global::System.Nullable<int> OT5_ToWorkTime, global::System.Nullable<double> LateComing, global::System.Nullable<double> EarlyExit, global::System.Nullable<double> NightPeriod_Total, global::System.Nullable<float> NightPeriod_ToWorkTime, global::System.Nullable<double> SunAndHolidayPeriod_Total, global::System.Nullable<double> SunAndHolidayPeriod_ToWorkTime, global::System.Nullable<double> BreakfastPeriod_Total, global::System.Nullable<double> BreakfastPeriod_ToWorkTime, global::System.Nullable<int> LeaveAllowance, global::System.Nullable<int> AbsenceWithoutExcuse, global::System.Nullable<int> LeaveOnDemand, global::System.Nullable<double> SumCalendarWorkTime, global::System.Nullable<double> SumCalcWorkTime, global::System.Nullable<int> VacationLeave, global::System.Nullable<int> OtherLeave, global::System.Nullable<float> Duty_Total, global::System.Nullable<double> Duty_ToWorkTime, global::System.Nullable<double> WorkOnDayOff_Total, global::System.Nullable<double> WorkOnDayOff_ToWorkTime, global::System.Nullable<int> SickLeave, global::System.Nullable<double> User1_Total, global::System.Nullable<double> User1_ToWorkTime, global::System.Nullable<double> User2_Total, global::System.Nullable<float> User2_ToWorkTime, global::System.Nullable<double> User3_Total, global::System.Nullable<double> User3_ToWorkTime, global::System.Nullable<double> User4_Total, global::System.Nullable<double> User4_ToWorkTime, global::System.Nullable<double> User5_Total, global::System.Nullable<double> User5_ToWorkTime) {
            if ((OperatorID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[0].Value = ((int)(OperatorID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            if ((EmployeeID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((int)(EmployeeID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            if ((EventDateTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[2].Value = ((System.DateTime)(EventDateTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            if ((TimePeriod.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[3].Value = ((double)(TimePeriod.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((BeginHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[4].Value = ((System.DateTime)(BeginHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            if ((EndHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[5].Value = ((System.DateTime)(EndHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((ProposedBeginHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[6].Value = ((System.DateTime)(ProposedBeginHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            if ((ProposedEndHour.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[7].Value = ((System.DateTime)(ProposedEndHour.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            if ((CalcTimePeriod.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[8].Value = ((double)(CalcTimePeriod.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((AttendanceTypeID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((int)(AttendanceTypeID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((IntervalTypeId.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((int)(IntervalTypeId.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((ControlPointID.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((double)(ControlPointID.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[12].Value = ((bool)(Edited));
            if ((OT1_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((double)(OT1_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((OT1_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((double)(OT1_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OT2_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((double)(OT2_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OT2_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[16].Value = ((double)(OT2_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((OT3_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((double)(OT3_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((OT3_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((double)(OT3_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((OT4_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((double)(OT4_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((OT4_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((double)(OT4_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((OT5_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((double)(OT5_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((OT5_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((int)(OT5_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((LateComing.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((double)(LateComing.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((EarlyExit.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((double)(EarlyExit.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((NightPeriod_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((double)(NightPeriod_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((NightPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((float)(NightPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((SunAndHolidayPeriod_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((double)(SunAndHolidayPeriod_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((SunAndHolidayPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((double)(SunAndHolidayPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((BreakfastPeriod_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((double)(BreakfastPeriod_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((BreakfastPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((double)(BreakfastPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((LeaveAllowance.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((int)(LeaveAllowance.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((AbsenceWithoutExcuse.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((int)(AbsenceWithoutExcuse.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((LeaveOnDemand.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((int)(LeaveOnDemand.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((SumCalendarWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((double)(SumCalendarWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((SumCalcWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((double)(SumCalcWorkTime.Value));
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
            if ((OtherLeave.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((int)(OtherLeave.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((Duty_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((float)(Duty_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((Duty_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((double)(Duty_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((WorkOnDayOff_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((double)(WorkOnDayOff_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((WorkOnDayOff_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((double)(WorkOnDayOff_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((SickLeave.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((int)(SickLeave.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((User1_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((double)(User1_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((User1_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((double)(User1_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((User2_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((double)(User2_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((User2_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((float)(User2_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((User3_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((double)(User3_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((User3_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((double)(User3_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((User4_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((double)(User4_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((User4_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((double)(User4_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((User5_Total.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((double)(User5_Total.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((User5_ToWorkTime.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((double)(User5_ToWorkTime.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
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
