namespace Dratara.TimeAndAttendance.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
public partial class IndividualEmployeeWorkHistoryDataSet : global::System.Data.DataSet {

	/// <summary>
	///Represents the strongly named DataTable class.
	///</summary>
        public partial class IndividualDailyWorkRecordDataTable : global::System.Data.TypedTableBase<IndividualDailyWorkRecordRow> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddIndividualDailyWorkRecordRow(IndividualDailyWorkRecordRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public IndividualDailyWorkRecordRow AddIndividualDailyWorkRecordRow(double SumaOfTimePeriod, double SumaOfLateComing, double SumaOfEarlyExit, double SumaOfNightPeriod_Total, double SumaOfNightPeriod_ToWorkTime, double SumaOfDuty_Total, double SumaOfDuty_ToWorkTime, double SumaOfWorkOnDayOff_ToWorkTime, double SumaOfSunAndHolidayPeriod_Total, double SumaOfSunAndHolidayPeriod_ToWorkTime, double SumaOfBreakfastPeriod_Total, double SumaOfBreakfastPeriod_ToWorkTime, double SumaOfUser1_Total, double SumaOfUser1_ToWorkTime, double SumaOfUser2_Total, double SumaOfUser2_ToWorkTime, double SumaOfUser3_Total, double SumaOfUser3_ToWorkTime, double SumaOfUser4_Total, double SumaOfUser4_ToWorkTime, double SumaOfUser5_Total, double SumaOfUser5_ToWorkTime, double SumaOfSickLeave, double SumaOfAbsenceWithoutExcuse, double SumaOfVacationLeave, double SumaOfLeaveOnDemand, System.DateTime EvDate, System.DateTime Entry, System.DateTime Exit, double SumaOfCalcTimePeriod, double SumaOfOT1_Total, double SumaOfOT1_ToWorkTime, double SumaOfOT2_Total, double SumaOfOT2_ToWorkTime, double SumaOfOT3_Total, double SumaOfOT3_ToWorkTime, double SumaOfOT4_Total, double SumaOfOT4_ToWorkTime, double SumaOfOT5_Total, double SumaOfOT5_ToWorkTime, double SumaOfLeaveAllowance, double SumaOfOtherLeave, double SumaOfWorkOnDayOff_Total, int CommentCode, double OvertimesTotal, double OvertimesToWorkTime, string FirstName, string LastName, string TAID, string GroupName, int GroupID, string AbsenceName, int AbsenceAttendanceTypeID, int AbsenceColor) {
                IndividualDailyWorkRecordRow rowIndividualDailyWorkRecordRow = ((IndividualDailyWorkRecordRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        SumaOfTimePeriod,
                        SumaOfLateComing,
                        SumaOfEarlyExit,
                        SumaOfNightPeriod_Total,
                        SumaOfNightPeriod_ToWorkTime,
                        SumaOfDuty_Total,
                        SumaOfDuty_ToWorkTime,
                        SumaOfWorkOnDayOff_ToWorkTime,
                        SumaOfSunAndHolidayPeriod_Total,
                        SumaOfSunAndHolidayPeriod_ToWorkTime,
                        SumaOfBreakfastPeriod_Total,
                        SumaOfBreakfastPeriod_ToWorkTime,
                        SumaOfUser1_Total,
                        SumaOfUser1_ToWorkTime,
                        SumaOfUser2_Total,
                        SumaOfUser2_ToWorkTime,
                        SumaOfUser3_Total,
                        SumaOfUser3_ToWorkTime,
                        SumaOfUser4_Total,
                        SumaOfUser4_ToWorkTime,
                        SumaOfUser5_Total,
                        SumaOfUser5_ToWorkTime,
                        SumaOfSickLeave,
                        SumaOfAbsenceWithoutExcuse,
                        SumaOfVacationLeave,
                        SumaOfLeaveOnDemand,
                        EvDate,
                        Entry,
                        Exit,
                        SumaOfCalcTimePeriod,
                        SumaOfOT1_Total,
                        SumaOfOT1_ToWorkTime,
                        SumaOfOT2_Total,
                        SumaOfOT2_ToWorkTime,
                        SumaOfOT3_Total,
                        SumaOfOT3_ToWorkTime,
                        SumaOfOT4_Total,
                        SumaOfOT4_ToWorkTime,
                        SumaOfOT5_Total,
                        SumaOfOT5_ToWorkTime,
                        SumaOfLeaveAllowance,
                        SumaOfOtherLeave,
                        SumaOfWorkOnDayOff_Total,
                        CommentCode,
                        OvertimesTotal,
                        OvertimesToWorkTime,
                        FirstName,
                        LastName,
                        TAID,
                        GroupName,
                        GroupID,
                        AbsenceName,
                        AbsenceAttendanceTypeID,
                        AbsenceColor,
                        null};
                rowIndividualDailyWorkRecordRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIndividualDailyWorkRecordRow);
                return rowIndividualDailyWorkRecordRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                IndividualDailyWorkRecordDataTable cln = ((IndividualDailyWorkRecordDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IndividualDailyWorkRecordDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnSumaOfTimePeriod = base.Columns["SumaOfTimePeriod"];
                this.columnSumaOfLateComing = base.Columns["SumaOfLateComing"];
                this.columnSumaOfEarlyExit = base.Columns["SumaOfEarlyExit"];
                this.columnSumaOfNightPeriod_Total = base.Columns["SumaOfNightPeriod_Total"];
                this.columnSumaOfNightPeriod_ToWorkTime = base.Columns["SumaOfNightPeriod_ToWorkTime"];
                this.columnSumaOfDuty_Total = base.Columns["SumaOfDuty_Total"];
                this.columnSumaOfDuty_ToWorkTime = base.Columns["SumaOfDuty_ToWorkTime"];
                this.columnSumaOfWorkOnDayOff_ToWorkTime = base.Columns["SumaOfWorkOnDayOff_ToWorkTime"];
                this.columnSumaOfSunAndHolidayPeriod_Total = base.Columns["SumaOfSunAndHolidayPeriod_Total"];
                this.columnSumaOfSunAndHolidayPeriod_ToWorkTime = base.Columns["SumaOfSunAndHolidayPeriod_ToWorkTime"];
                this.columnSumaOfBreakfastPeriod_Total = base.Columns["SumaOfBreakfastPeriod_Total"];
                this.columnSumaOfBreakfastPeriod_ToWorkTime = base.Columns["SumaOfBreakfastPeriod_ToWorkTime"];
                this.columnSumaOfUser1_Total = base.Columns["SumaOfUser1_Total"];
                this.columnSumaOfUser1_ToWorkTime = base.Columns["SumaOfUser1_ToWorkTime"];
                this.columnSumaOfUser2_Total = base.Columns["SumaOfUser2_Total"];
                this.columnSumaOfUser2_ToWorkTime = base.Columns["SumaOfUser2_ToWorkTime"];
                this.columnSumaOfUser3_Total = base.Columns["SumaOfUser3_Total"];
                this.columnSumaOfUser3_ToWorkTime = base.Columns["SumaOfUser3_ToWorkTime"];
                this.columnSumaOfUser4_Total = base.Columns["SumaOfUser4_Total"];
                this.columnSumaOfUser4_ToWorkTime = base.Columns["SumaOfUser4_ToWorkTime"];
                this.columnSumaOfUser5_Total = base.Columns["SumaOfUser5_Total"];
                this.columnSumaOfUser5_ToWorkTime = base.Columns["SumaOfUser5_ToWorkTime"];
                this.columnSumaOfSickLeave = base.Columns["SumaOfSickLeave"];
                this.columnSumaOfAbsenceWithoutExcuse = base.Columns["SumaOfAbsenceWithoutExcuse"];
                this.columnSumaOfVacationLeave = base.Columns["SumaOfVacationLeave"];
                this.columnSumaOfLeaveOnDemand = base.Columns["SumaOfLeaveOnDemand"];
                this.columnEvDate = base.Columns["EvDate"];
                this.columnEntry = base.Columns["Entry"];
                this.columnExit = base.Columns["Exit"];
                this.columnSumaOfCalcTimePeriod = base.Columns["SumaOfCalcTimePeriod"];
                this.columnSumaOfOT1_Total = base.Columns["SumaOfOT1_Total"];
                this.columnSumaOfOT1_ToWorkTime = base.Columns["SumaOfOT1_ToWorkTime"];
                this.columnSumaOfOT2_Total = base.Columns["SumaOfOT2_Total"];
                this.columnSumaOfOT2_ToWorkTime = base.Columns["SumaOfOT2_ToWorkTime"];
                this.columnSumaOfOT3_Total = base.Columns["SumaOfOT3_Total"];
                this.columnSumaOfOT3_ToWorkTime = base.Columns["SumaOfOT3_ToWorkTime"];
                this.columnSumaOfOT4_Total = base.Columns["SumaOfOT4_Total"];
                this.columnSumaOfOT4_ToWorkTime = base.Columns["SumaOfOT4_ToWorkTime"];
                this.columnSumaOfOT5_Total = base.Columns["SumaOfOT5_Total"];
                this.columnSumaOfOT5_ToWorkTime = base.Columns["SumaOfOT5_ToWorkTime"];
                this.columnSumaOfLeaveAllowance = base.Columns["SumaOfLeaveAllowance"];
                this.columnSumaOfOtherLeave = base.Columns["SumaOfOtherLeave"];
                this.columnSumaOfWorkOnDayOff_Total = base.Columns["SumaOfWorkOnDayOff_Total"];
                this.columnCommentCode = base.Columns["CommentCode"];
                this.columnOvertimesTotal = base.Columns["OvertimesTotal"];
                this.columnOvertimesToWorkTime = base.Columns["OvertimesToWorkTime"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnTAID = base.Columns["TAID"];
                this.columnGroupName = base.Columns["GroupName"];
                this.columnGroupID = base.Columns["GroupID"];
                this.columnAbsenceName = base.Columns["AbsenceName"];
                this.columnAbsenceAttendanceTypeID = base.Columns["AbsenceAttendanceTypeID"];
                this.columnAbsenceColor = base.Columns["AbsenceColor"];
                this.columnWHEmployeeID = base.Columns["WHEmployeeID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnSumaOfTimePeriod = new global::System.Data.DataColumn("SumaOfTimePeriod", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfTimePeriod);
                this.columnSumaOfLateComing = new global::System.Data.DataColumn("SumaOfLateComing", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfLateComing);
                this.columnSumaOfEarlyExit = new global::System.Data.DataColumn("SumaOfEarlyExit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfEarlyExit);
                this.columnSumaOfNightPeriod_Total = new global::System.Data.DataColumn("SumaOfNightPeriod_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfNightPeriod_Total);
                this.columnSumaOfNightPeriod_ToWorkTime = new global::System.Data.DataColumn("SumaOfNightPeriod_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfNightPeriod_ToWorkTime);
                this.columnSumaOfDuty_Total = new global::System.Data.DataColumn("SumaOfDuty_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfDuty_Total);
                this.columnSumaOfDuty_ToWorkTime = new global::System.Data.DataColumn("SumaOfDuty_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfDuty_ToWorkTime);
                this.columnSumaOfWorkOnDayOff_ToWorkTime = new global::System.Data.DataColumn("SumaOfWorkOnDayOff_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfWorkOnDayOff_ToWorkTime);
                this.columnSumaOfSunAndHolidayPeriod_Total = new global::System.Data.DataColumn("SumaOfSunAndHolidayPeriod_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfSunAndHolidayPeriod_Total);
                this.columnSumaOfSunAndHolidayPeriod_ToWorkTime = new global::System.Data.DataColumn("SumaOfSunAndHolidayPeriod_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfSunAndHolidayPeriod_ToWorkTime);
                this.columnSumaOfBreakfastPeriod_Total = new global::System.Data.DataColumn("SumaOfBreakfastPeriod_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfBreakfastPeriod_Total);
                this.columnSumaOfBreakfastPeriod_ToWorkTime = new global::System.Data.DataColumn("SumaOfBreakfastPeriod_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfBreakfastPeriod_ToWorkTime);
                this.columnSumaOfUser1_Total = new global::System.Data.DataColumn("SumaOfUser1_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser1_Total);
                this.columnSumaOfUser1_ToWorkTime = new global::System.Data.DataColumn("SumaOfUser1_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser1_ToWorkTime);
                this.columnSumaOfUser2_Total = new global::System.Data.DataColumn("SumaOfUser2_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser2_Total);
                this.columnSumaOfUser2_ToWorkTime = new global::System.Data.DataColumn("SumaOfUser2_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser2_ToWorkTime);
                this.columnSumaOfUser3_Total = new global::System.Data.DataColumn("SumaOfUser3_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser3_Total);
                this.columnSumaOfUser3_ToWorkTime = new global::System.Data.DataColumn("SumaOfUser3_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser3_ToWorkTime);
                this.columnSumaOfUser4_Total = new global::System.Data.DataColumn("SumaOfUser4_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser4_Total);
                this.columnSumaOfUser4_ToWorkTime = new global::System.Data.DataColumn("SumaOfUser4_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser4_ToWorkTime);
                this.columnSumaOfUser5_Total = new global::System.Data.DataColumn("SumaOfUser5_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser5_Total);
                this.columnSumaOfUser5_ToWorkTime = new global::System.Data.DataColumn("SumaOfUser5_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfUser5_ToWorkTime);
                this.columnSumaOfSickLeave = new global::System.Data.DataColumn("SumaOfSickLeave", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfSickLeave);
                this.columnSumaOfAbsenceWithoutExcuse = new global::System.Data.DataColumn("SumaOfAbsenceWithoutExcuse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfAbsenceWithoutExcuse);
                this.columnSumaOfVacationLeave = new global::System.Data.DataColumn("SumaOfVacationLeave", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfVacationLeave);
                this.columnSumaOfLeaveOnDemand = new global::System.Data.DataColumn("SumaOfLeaveOnDemand", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfLeaveOnDemand);
                this.columnEvDate = new global::System.Data.DataColumn("EvDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEvDate);
                this.columnEntry = new global::System.Data.DataColumn("Entry", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEntry);
                this.columnExit = new global::System.Data.DataColumn("Exit", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExit);
                this.columnSumaOfCalcTimePeriod = new global::System.Data.DataColumn("SumaOfCalcTimePeriod", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfCalcTimePeriod);
                this.columnSumaOfOT1_Total = new global::System.Data.DataColumn("SumaOfOT1_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT1_Total);
                this.columnSumaOfOT1_ToWorkTime = new global::System.Data.DataColumn("SumaOfOT1_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT1_ToWorkTime);
                this.columnSumaOfOT2_Total = new global::System.Data.DataColumn("SumaOfOT2_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT2_Total);
                this.columnSumaOfOT2_ToWorkTime = new global::System.Data.DataColumn("SumaOfOT2_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT2_ToWorkTime);
                this.columnSumaOfOT3_Total = new global::System.Data.DataColumn("SumaOfOT3_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT3_Total);
                this.columnSumaOfOT3_ToWorkTime = new global::System.Data.DataColumn("SumaOfOT3_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT3_ToWorkTime);
                this.columnSumaOfOT4_Total = new global::System.Data.DataColumn("SumaOfOT4_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT4_Total);
                this.columnSumaOfOT4_ToWorkTime = new global::System.Data.DataColumn("SumaOfOT4_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT4_ToWorkTime);
                this.columnSumaOfOT5_Total = new global::System.Data.DataColumn("SumaOfOT5_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT5_Total);
                this.columnSumaOfOT5_ToWorkTime = new global::System.Data.DataColumn("SumaOfOT5_ToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOT5_ToWorkTime);
                this.columnSumaOfLeaveAllowance = new global::System.Data.DataColumn("SumaOfLeaveAllowance", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfLeaveAllowance);
                this.columnSumaOfOtherLeave = new global::System.Data.DataColumn("SumaOfOtherLeave", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfOtherLeave);
                this.columnSumaOfWorkOnDayOff_Total = new global::System.Data.DataColumn("SumaOfWorkOnDayOff_Total", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumaOfWorkOnDayOff_Total);
                this.columnCommentCode = new global::System.Data.DataColumn("CommentCode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommentCode);
                this.columnOvertimesTotal = new global::System.Data.DataColumn("OvertimesTotal", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOvertimesTotal);
                this.columnOvertimesToWorkTime = new global::System.Data.DataColumn("OvertimesToWorkTime", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOvertimesToWorkTime);
                this.columnFirstName = new global::System.Data.DataColumn("FirstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new global::System.Data.DataColumn("LastName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnTAID = new global::System.Data.DataColumn("TAID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTAID);
                this.columnGroupName = new global::System.Data.DataColumn("GroupName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupName);
                this.columnGroupID = new global::System.Data.DataColumn("GroupID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupID);
                this.columnAbsenceName = new global::System.Data.DataColumn("AbsenceName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbsenceName);
                this.columnAbsenceAttendanceTypeID = new global::System.Data.DataColumn("AbsenceAttendanceTypeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbsenceAttendanceTypeID);
                this.columnAbsenceColor = new global::System.Data.DataColumn("AbsenceColor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAbsenceColor);
                this.columnWHEmployeeID = new global::System.Data.DataColumn("WHEmployeeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWHEmployeeID);
                this.columnFirstName.MaxLength = 50;
                this.columnLastName.MaxLength = 50;
                this.columnTAID.MaxLength = 50;
                this.columnGroupName.MaxLength = 50;
                this.columnAbsenceName.MaxLength = 255;
                this.columnWHEmployeeID.AutoIncrement = true;
                this.columnWHEmployeeID.AutoIncrementSeed = -1;
                this.columnWHEmployeeID.AutoIncrementStep = -1;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public IndividualDailyWorkRecordRow NewIndividualDailyWorkRecordRow() {
                return ((IndividualDailyWorkRecordRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IndividualDailyWorkRecordRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(IndividualDailyWorkRecordRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.IndividualDailyWorkRecordRowChanged != null)) {
                    this.IndividualDailyWorkRecordRowChanged(this, new IndividualDailyWorkRecordRowChangeEvent(((IndividualDailyWorkRecordRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.IndividualDailyWorkRecordRowChanging != null)) {
                    this.IndividualDailyWorkRecordRowChanging(this, new IndividualDailyWorkRecordRowChangeEvent(((IndividualDailyWorkRecordRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event IndividualDailyWorkRecordRowChangeEventHandler IndividualDailyWorkRecordRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event IndividualDailyWorkRecordRowChangeEventHandler IndividualDailyWorkRecordRowDeleted;
        }
    }
}

#pragma warning restore 1591
