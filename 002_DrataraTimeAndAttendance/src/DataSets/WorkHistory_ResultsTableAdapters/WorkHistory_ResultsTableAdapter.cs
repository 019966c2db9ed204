/*
 * Writes one changed work-history result row to the database through the single update command
 * held by the Adapter property. Update copies 52 new column values into command parameters 0 to 51
 * and an id into parameter 52. It writes 52 prior column values as flag-and-value pairs at 53 to
 * 156, and every absent nullable becomes DBNull. It then makes sure the command's connection is
 * open, runs the command once, and closes the connection again only when it was closed before the
 * call. The parameter collection on UpdateCommand is shared state between calls: its order and
 * count must match the fixed indices written here.
 */
namespace Dratara.TimeAndAttendance.DataSets.WorkHistory_ResultsTableAdapters {
    
    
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
        
        
        /// <summary>
        /// Writes the new values and the prior (Original_) values of one row into UpdateCommand by
        /// position, then executes it and returns ExecuteNonQuery's result, which for an update is
        /// the count of affected rows. Parameters are addressed by index, not by name, so
        /// UpdateCommand must already hold at least 157 parameters in exactly this order. A shorter
        /// collection throws on the first out-of-range index, before anything is executed, and
        /// leaves the values written so far on the command.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(global::System.Nullable<int> EmployeeID, global::System.Nullable<global::System.DateTime> EventDateTime, global::System.Nullable<double> TimePeriod, global::System.Nullable<global::System.DateTime> BeginHour, global::System.Nullable<global::System.DateTime> EndHour, global::System.Nullable<global::System.DateTime> ProposedBeginHour, global::System.Nullable<global::System.DateTime> ProposedEndHour, global::System.Nullable<double> CalcTimePeriod, global::System.Nullable<int> AttendanceTypeID, global::System.Nullable<int> IntervalTypeId, global::System.Nullable<double> ControlPointID, bool Edited, global::System.Nullable<double> OT1_Total, global::System.Nullable<double> OT1_ToWorkTime, global::System.Nullable<double> OT2_Total, global::System.Nullable<double> OT2_ToWorkTime, global::System.Nullable<double> OT3_Total, global::System.Nullable<double> OT3_ToWorkTime, global::System.Nullable<double> OT4_Total, global::System.Nullable<double> OT4_ToWorkTime, global::System.Nullable<double> OT5_Total, global::System.Nullable<int> OT5_ToWorkTime, global::System.Nullable<double> LateComing, global::System.Nullable<double> EarlyExit, global::System.Nullable<double> NightPeriod_Total, global::System.Nullable<float> NightPeriod_ToWorkTime, global::System.Nullable<double> SunAndHolidayPeriod_Total, global::System.Nullable<double> SunAndHolidayPeriod_ToWorkTime, global::System.Nullable<double> BreakfastPeriod_Total, global::System.Nullable<double> BreakfastPeriod_ToWorkTime, global::System.Nullable<int> LeaveAllowance, global::System.Nullable<int> AbsenceWithoutExcuse, global::System.Nullable<int> LeaveOnDemand, global::System.Nullable<double> SumCalendarWorkTime, global::System.Nullable<double> SumCalcWorkTime, global::System.Nullable<int> OtherLeave, global::System.Nullable<int> VacationLeave, global::System.Nullable<float> Duty_Total, global::System.Nullable<double> Duty_ToWorkTime, global::System.Nullable<double> WorkOnDayOff_Total, global::System.Nullable<double> WorkOnDayOff_ToWorkTime, global::System.Nullable<int> SickLeave, global::System.Nullable<double> User1_Total, global::System.Nullable<double> User1_ToWorkTime, global::System.Nullable<double> User2_Total, global::System.Nullable<float> User2_ToWorkTime, global::System.Nullable<double> User3_Total, global::System.Nullable<double> User3_ToWorkTime, global::System.Nullable<double> User4_Total, global::System.Nullable<double> User4_ToWorkTime, global::System.Nullable<double> User5_Total, global::System.Nullable<double> User5_ToWorkTime, int Original_WorkHistResltIntervalID, global::System.Nullable<int> Original_EmployeeID, global::System.Nullable<global::System.DateTime> Original_EventDateTime, global::System.Nullable<double> Original_TimePeriod, global::System.Nullable<global::System.DateTime> Original_BeginHour, global::System.Nullable<global::System.DateTime> Original_EndHour, global::System.Nullable<global::System.DateTime> Original_ProposedBeginHour, global::System.Nullable<global::System.DateTime> Original_ProposedEndHour, global::System.Nullable<double> Original_CalcTimePeriod, global::System.Nullable<int> Original_AttendanceTypeID, global::System.Nullable<int> Original_IntervalTypeId, global::System.Nullable<double> Original_ControlPointID, bool Original_Edited, global::System.Nullable<double> Original_OT1_Total, global::System.Nullable<double> Original_OT1_ToWorkTime, global::System.Nullable<double> Original_OT2_Total, global::System.Nullable<double> Original_OT2_ToWorkTime, global::System.Nullable<double> Original_OT3_Total, global::System.Nullable<double> Original_OT3_ToWorkTime, global::System.Nullable<double> Original_OT4_Total, global::System.Nullable<double> Original_OT4_ToWorkTime, global::System.Nullable<double> Original_OT5_Total, global::System.Nullable<int> Original_OT5_ToWorkTime, global::System.Nullable<double> Original_LateComing, global::System.Nullable<double> Original_EarlyExit, global::System.Nullable<double> Original_NightPeriod_Total, global::System.Nullable<float> Original_NightPeriod_ToWorkTime, global::System.Nullable<double> Original_SunAndHolidayPeriod_Total, global::System.Nullable<double> Original_SunAndHolidayPeriod_ToWorkTime, global::System.Nullable<double> Original_BreakfastPeriod_Total, global::System.Nullable<double> Original_BreakfastPeriod_ToWorkTime, global::System.Nullable<int> Original_LeaveAllowance, global::System.Nullable<int> Original_AbsenceWithoutExcuse, global::System.Nullable<int> Original_LeaveOnDemand, global::System.Nullable<double> Original_SumCalendarWorkTime, global::System.Nullable<double> Original_SumCalcWorkTime, global::System.Nullable<int> Original_OtherLeave, global::System.Nullable<int> Original_VacationLeave, global::System.Nullable<float> Original_Duty_Total, global::System.Nullable<double> Original_Duty_ToWorkTime, global::System.Nullable<double> Original_WorkOnDayOff_Total, global::System.Nullable<double> Original_WorkOnDayOff_ToWorkTime, global::System.Nullable<int> Original_SickLeave, global::System.Nullable<double> Original_User1_Total, global::System.Nullable<double> Original_User1_ToWorkTime, global::System.Nullable<double> Original_User2_Total, global::System.Nullable<float> Original_User2_ToWorkTime, global::System.Nullable<double> Original_User3_Total, global::System.Nullable<double> Original_User3_ToWorkTime, global::System.Nullable<double> Original_User4_Total, global::System.Nullable<double> Original_User4_ToWorkTime, global::System.Nullable<double> Original_User5_Total, global::System.Nullable<double> Original_User5_ToWorkTime) {
            // The new-value parameters 0 to 51 follow the argument order exactly: EmployeeID is 0,
            // EventDateTime 1, and so on up to User5_ToWorkTime at 51. Inserting a column means
            // shifting every later index here and in the Original_ section below.
            if ((EmployeeID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(EmployeeID.Value));
            }
            else {
                // DBNull.Value is the ADO.NET marker for a database NULL, so an absent EmployeeID
                // is sent as NULL rather than skipped; a plain C# null is never used for that
                // purpose here.
                this.Adapter.UpdateCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            // EventDateTime is boxed as a DateTime with its Kind untouched; no time zone or
            // calendar conversion happens in this method.
            if ((EventDateTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((System.DateTime)(EventDateTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = global::System.DBNull.Value;
            }
            // TimePeriod is sent as a double exactly as given; no rounding or unit conversion
            // happens here, so 7.5 reaches the command as 7.5.
            if ((TimePeriod.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((double)(TimePeriod.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            // BeginHour and EndHour (next block) are set independently: nothing here checks that
            // EndHour is later than BeginHour, so any ordering the caller passes is sent as is.
            if ((BeginHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((System.DateTime)(BeginHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            if ((EndHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((System.DateTime)(EndHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            // ProposedBeginHour and ProposedEndHour at indices 5 and 6 are set separately from
            // BeginHour and EndHour at 3 and 4; a value for one pair does not fill in the other.
            if ((ProposedBeginHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((System.DateTime)(ProposedBeginHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            if ((ProposedEndHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((System.DateTime)(ProposedEndHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            // CalcTimePeriod at index 7 is taken from the caller and not derived from the hour
            // arguments above; BeginHour 08:00 and EndHour 16:00 do not make this 8 unless the
            // caller passes 8.
            if ((CalcTimePeriod.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((double)(CalcTimePeriod.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            // AttendanceTypeID and IntervalTypeId are plain ints passed through; no lookup checks
            // them, so an unknown id reaches the command unchanged.
            if ((AttendanceTypeID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((int)(AttendanceTypeID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            if ((IntervalTypeId.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((int)(IntervalTypeId.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            // ControlPointID is typed as a nullable double, unlike the int ids above, so a caller
            // holding an int converts implicitly (42 becomes 42.0) and a fractional value is sent
            // without rounding.
            if ((ControlPointID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((double)(ControlPointID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            // Edited is a non-nullable bool, so it has no HasValue branch and index 11 can never
            // be DBNull from this method; false is sent as false, not as NULL.
            this.Adapter.UpdateCommand.Parameters[11].Value = ((bool)(Edited));
            // Indices 12 to 21 hold the five overtime groups as Total and ToWorkTime pairs: OT1 at
            // 12 and 13, OT2 at 14 and 15, OT3 at 16 and 17, OT4 at 18 and 19, OT5 at 20 and 21.
            if ((OT1_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[12].Value = ((double)(OT1_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((OT1_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[13].Value = ((double)(OT1_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            // Within the overtime block the Total for group G sits at 10 + 2G and its ToWorkTime
            // at 11 + 2G, so OT2 maps to 14 and 15 and OT5 to 20 and 21.
            if ((OT2_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[14].Value = ((double)(OT2_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((OT2_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((double)(OT2_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((OT3_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((double)(OT3_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            if ((OT3_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((double)(OT3_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            // OT4's pair at 18 and 19 is still typed double? on both halves; only OT5 departs from
            // this with an int ToWorkTime.
            if ((OT4_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[18].Value = ((double)(OT4_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((OT4_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[19].Value = ((double)(OT4_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((OT5_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[20].Value = ((double)(OT5_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            // OT5_ToWorkTime is an int? while the other overtime ToWorkTime values are double?, so
            // a caller holding a double must cast it explicitly, and that cast truncates toward
            // zero: 2.75 becomes 2 before it reaches index 21.
            if ((OT5_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((int)(OT5_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            // LateComing and EarlyExit at 22 and 23 are separate doubles; this method neither adds
            // them together nor checks them against the hour fields.
            if ((LateComing.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((double)(LateComing.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((EarlyExit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((double)(EarlyExit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            // Indices 24 to 29 carry the night, Sunday-and-holiday and breakfast period pairs,
            // each written as Total then ToWorkTime in that order.
            if ((NightPeriod_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[24].Value = ((double)(NightPeriod_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            // NightPeriod_ToWorkTime is a float? rather than double?, so a double must be cast
            // explicitly and keeps only about seven significant digits; 1.23456789 is held as
            // about 1.2345679.
            if ((NightPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((float)(NightPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            // SunAndHolidayPeriod_Total and its ToWorkTime at 26 and 27 are both double?, so
            // unlike the night pair before them they need no narrowing cast.
            if ((SunAndHolidayPeriod_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((double)(SunAndHolidayPeriod_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((SunAndHolidayPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[27].Value = ((double)(SunAndHolidayPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            // The breakfast pair at 28 and 29 closes the period block; LeaveAllowance follows at
            // 30 as the first of the int-typed counts.
            if ((BreakfastPeriod_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[28].Value = ((double)(BreakfastPeriod_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((BreakfastPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[29].Value = ((double)(BreakfastPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            // Indices 30 to 32, 35, 36 and 41 hold the leave and absence counts, all typed int?,
            // so a fractional amount can only be passed through an explicit cast that drops the
            // fraction.
            if ((LeaveAllowance.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((int)(LeaveAllowance.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((AbsenceWithoutExcuse.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[31].Value = ((int)(AbsenceWithoutExcuse.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((LeaveOnDemand.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[32].Value = ((int)(LeaveOnDemand.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            // SumCalendarWorkTime and SumCalcWorkTime at 33 and 34 are taken as given; this method
            // does not total the period fields to produce them, so they can differ from the values
            // sent in the other parameters.
            if ((SumCalendarWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[33].Value = ((double)(SumCalendarWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((SumCalcWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[34].Value = ((double)(SumCalcWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            // OtherLeave and VacationLeave at 35 and 36 sit after the two sums rather than beside
            // the other leave counts at 30 to 32, so index order here does not group columns by
            // type.
            if ((OtherLeave.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[35].Value = ((int)(OtherLeave.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((VacationLeave.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[36].Value = ((int)(VacationLeave.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            // Duty_Total is float? while Duty_ToWorkTime is double?, so the two halves of one pair
            // carry different precision; 0.1 passed as a float is held as about 0.1000000015.
            if ((Duty_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[37].Value = ((float)(Duty_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((Duty_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[38].Value = ((double)(Duty_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            // WorkOnDayOff_Total and WorkOnDayOff_ToWorkTime at 39 and 40 are the last period pair
            // before SickLeave at 41, after which the five user pairs fill 42 to 51.
            if ((WorkOnDayOff_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[39].Value = ((double)(WorkOnDayOff_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((WorkOnDayOff_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[40].Value = ((double)(WorkOnDayOff_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            // SickLeave at 41 is the last int count among the new values; a null sends NULL while
            // 0 sends a real zero, so the two are not treated alike.
            if ((SickLeave.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((int)(SickLeave.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            // User1 to User5 occupy 42 to 51 in Total then ToWorkTime order, so UserN_Total is at
            // 40 + 2N and UserN_ToWorkTime at 41 + 2N; for User3 that gives 46 and 47.
            if ((User1_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((double)(User1_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((User1_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((double)(User1_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((User2_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((double)(User2_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            // User2_ToWorkTime is the third float? argument after NightPeriod_ToWorkTime and
            // Duty_Total, and it keeps the same seven-digit precision when a double is cast into
            // it.
            if ((User2_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[45].Value = ((float)(User2_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((User3_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[46].Value = ((double)(User3_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((User3_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[47].Value = ((double)(User3_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            // The User4 pair at 48 and 49 follows the 40 + 2N rule for N = 4.
            if ((User4_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[48].Value = ((double)(User4_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((User4_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[49].Value = ((double)(User4_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((User5_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[50].Value = ((double)(User5_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            // User5_ToWorkTime at 51 is the last new value; parameter 52 comes next and the
            // Original_ values follow it.
            if ((User5_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[51].Value = ((double)(User5_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            // This original id is a non-nullable int, so it always has a value and, unlike every
            // other Original_ argument, gets no flag parameter; it alone fills a single slot after
            // index 51.
            this.Adapter.UpdateCommand.Parameters[52].Value = ((int)(Original_WorkHistResltIntervalID));
            // From here each original column takes two slots: a flag at 53 + 2k and the value at
            // 54 + 2k, where k is that column's new-value index. For Original_EmployeeID k is 0,
            // giving 53 and 54; for Original_User5_ToWorkTime k is 51, giving 155 and 156.
            if ((Original_EmployeeID.HasValue == true)) {
                // Flags are boxed ints: 0 means the original value is present and is written into
                // the very next slot.
                this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[54].Value = ((int)(Original_EmployeeID.Value));
            }
            else {
                // When the original is null the flag becomes 1 and the value slot DBNull; both
                // slots of a pair are written on either branch, so no slot keeps a value left from
                // an earlier Update call on this adapter.
                this.Adapter.UpdateCommand.Parameters[53].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[54].Value = global::System.DBNull.Value;
            }
            // Original_EventDateTime uses k = 1, giving flag 55 and value 56; an index mismatch
            // anywhere in this section puts a value in the wrong slot without raising any
            // exception.
            if ((Original_EventDateTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[56].Value = ((System.DateTime)(Original_EventDateTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[56].Value = global::System.DBNull.Value;
            }
            if ((Original_TimePeriod.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[58].Value = ((double)(Original_TimePeriod.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[57].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[58].Value = global::System.DBNull.Value;
            }
            // The Original_ arguments are copied without being compared to the new arguments
            // above, so identical new and original values are simply sent twice.
            if ((Original_BeginHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[60].Value = ((System.DateTime)(Original_BeginHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[59].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[60].Value = global::System.DBNull.Value;
            }
            if ((Original_EndHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[62].Value = ((System.DateTime)(Original_EndHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[62].Value = global::System.DBNull.Value;
            }
            // Original_ProposedBeginHour has k = 5, so its flag goes to 63 and its value to 64.
            if ((Original_ProposedBeginHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[64].Value = ((System.DateTime)(Original_ProposedBeginHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[63].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[64].Value = global::System.DBNull.Value;
            }
            if ((Original_ProposedEndHour.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[66].Value = ((System.DateTime)(Original_ProposedEndHour.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[66].Value = global::System.DBNull.Value;
            }
            // For Original_CalcTimePeriod (k = 7), null gives 67 = 1 and 68 = DBNull, while 7.5
            // gives 67 = 0 and 68 = 7.5.
            if ((Original_CalcTimePeriod.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[68].Value = ((double)(Original_CalcTimePeriod.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[67].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[68].Value = global::System.DBNull.Value;
            }
            if ((Original_AttendanceTypeID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[70].Value = ((int)(Original_AttendanceTypeID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[70].Value = global::System.DBNull.Value;
            }
            // Original_IntervalTypeId (k = 9) mirrors IntervalTypeId at index 9, so its pair is 71
            // and 72; keeping the new-value and original sections in the same column order is what
            // makes the 53 + 2k formula hold.
            if ((Original_IntervalTypeId.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[72].Value = ((int)(Original_IntervalTypeId.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            // Original_ControlPointID keeps the double? type of ControlPointID; each Original_
            // argument has the same type as its new-value counterpart, including the int, float
            // and double mix of the overtime, duty, night and user fields.
            if ((Original_ControlPointID.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[74].Value = ((double)(Original_ControlPointID.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            // Original_Edited cannot be null, so its flag at 75 is always 0 and there is no else
            // branch; this is the only pair whose flag is fixed.
            this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(0));
            // A false Original_Edited is sent as false with flag 0, never as DBNull, because a
            // bool argument has no missing state to report.
            this.Adapter.UpdateCommand.Parameters[76].Value = ((bool)(Original_Edited));
            // The original overtime pairs use k = 12 to 21, so their slots span 77 to 96;
            // Original_OT1_Total takes 77 and 78.
            if ((Original_OT1_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[78].Value = ((double)(Original_OT1_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[78].Value = global::System.DBNull.Value;
            }
            if ((Original_OT1_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[80].Value = ((double)(Original_OT1_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            // Original_OT2_Total has k = 14, which puts its flag at 81 and its value at 82.
            if ((Original_OT2_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[82].Value = ((double)(Original_OT2_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            if ((Original_OT2_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[84].Value = ((double)(Original_OT2_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[84].Value = global::System.DBNull.Value;
            }
            if ((Original_OT3_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[86].Value = ((double)(Original_OT3_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[86].Value = global::System.DBNull.Value;
            }
            if ((Original_OT3_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[88].Value = ((double)(Original_OT3_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[87].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[88].Value = global::System.DBNull.Value;
            }
            if ((Original_OT4_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[90].Value = ((double)(Original_OT4_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[90].Value = global::System.DBNull.Value;
            }
            if ((Original_OT4_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[92].Value = ((double)(Original_OT4_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[92].Value = global::System.DBNull.Value;
            }
            if ((Original_OT5_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[94].Value = ((double)(Original_OT5_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[93].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[94].Value = global::System.DBNull.Value;
            }
            // Original_OT5_ToWorkTime at 95 and 96 is boxed as an int, matching the int used for
            // the new value at index 21.
            if ((Original_OT5_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[96].Value = ((int)(Original_OT5_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[96].Value = global::System.DBNull.Value;
            }
            if ((Original_LateComing.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[98].Value = ((double)(Original_LateComing.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[98].Value = global::System.DBNull.Value;
            }
            if ((Original_EarlyExit.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[100].Value = ((double)(Original_EarlyExit.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[100].Value = global::System.DBNull.Value;
            }
            if ((Original_NightPeriod_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[102].Value = ((double)(Original_NightPeriod_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[101].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[102].Value = global::System.DBNull.Value;
            }
            // Original_NightPeriod_ToWorkTime is boxed as a float in slot 104, with the same
            // reduced precision as the new value at 25.
            if ((Original_NightPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[104].Value = ((float)(Original_NightPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[103].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[104].Value = global::System.DBNull.Value;
            }
            if ((Original_SunAndHolidayPeriod_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[106].Value = ((double)(Original_SunAndHolidayPeriod_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[105].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[106].Value = global::System.DBNull.Value;
            }
            // Original_SunAndHolidayPeriod_ToWorkTime has k = 27, so its pair is 107 and 108.
            if ((Original_SunAndHolidayPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[108].Value = ((double)(Original_SunAndHolidayPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[107].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[108].Value = global::System.DBNull.Value;
            }
            if ((Original_BreakfastPeriod_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[110].Value = ((double)(Original_BreakfastPeriod_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[109].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[110].Value = global::System.DBNull.Value;
            }
            // Original_BreakfastPeriod_ToWorkTime has k = 29, giving 111 and 112, the last of the
            // period pairs before the leave counts.
            if ((Original_BreakfastPeriod_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[112].Value = ((double)(Original_BreakfastPeriod_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[111].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[112].Value = global::System.DBNull.Value;
            }
            // The leave and absence originals (k = 30, 31, 32, 35, 36 and 41) land at 113 to 118,
            // 123 to 126 and 135 to 136, all boxed as ints when present.
            if ((Original_LeaveAllowance.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[114].Value = ((int)(Original_LeaveAllowance.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[113].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[114].Value = global::System.DBNull.Value;
            }
            if ((Original_AbsenceWithoutExcuse.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[116].Value = ((int)(Original_AbsenceWithoutExcuse.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[115].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[116].Value = global::System.DBNull.Value;
            }
            if ((Original_LeaveOnDemand.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[118].Value = ((int)(Original_LeaveOnDemand.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[117].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[118].Value = global::System.DBNull.Value;
            }
            // The two sum originals at k = 33 and 34 occupy 119 to 122 and are passed as given,
            // like their new values.
            if ((Original_SumCalendarWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[120].Value = ((double)(Original_SumCalendarWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[119].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[120].Value = global::System.DBNull.Value;
            }
            if ((Original_SumCalcWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[122].Value = ((double)(Original_SumCalcWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[121].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[122].Value = global::System.DBNull.Value;
            }
            if ((Original_OtherLeave.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[124].Value = ((int)(Original_OtherLeave.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[123].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[124].Value = global::System.DBNull.Value;
            }
            if ((Original_VacationLeave.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[126].Value = ((int)(Original_VacationLeave.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[125].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[126].Value = global::System.DBNull.Value;
            }
            // Original_Duty_Total (k = 37) is boxed as a float in 128 while
            // Original_Duty_ToWorkTime in 130 stays a double, mirroring the new-value pair at 37
            // and 38.
            if ((Original_Duty_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[128].Value = ((float)(Original_Duty_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[127].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[128].Value = global::System.DBNull.Value;
            }
            if ((Original_Duty_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[130].Value = ((double)(Original_Duty_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[129].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[130].Value = global::System.DBNull.Value;
            }
            if ((Original_WorkOnDayOff_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[132].Value = ((double)(Original_WorkOnDayOff_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[131].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[132].Value = global::System.DBNull.Value;
            }
            // Original_WorkOnDayOff_ToWorkTime has k = 40, so it writes flag 133 and value 134.
            if ((Original_WorkOnDayOff_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[134].Value = ((double)(Original_WorkOnDayOff_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[134].Value = global::System.DBNull.Value;
            }
            if ((Original_SickLeave.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[136].Value = ((int)(Original_SickLeave.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[136].Value = global::System.DBNull.Value;
            }
            // The original user pairs use k = 42 to 51, so UserN_Total maps to flag 133 + 4N and
            // value 134 + 4N, and UserN_ToWorkTime to 135 + 4N and 136 + 4N; User1_Total gives 137
            // and 138.
            if ((Original_User1_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[138].Value = ((double)(Original_User1_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[137].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[138].Value = global::System.DBNull.Value;
            }
            if ((Original_User1_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[140].Value = ((double)(Original_User1_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[139].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[140].Value = global::System.DBNull.Value;
            }
            // Original_User2_Total (k = 44) fills 141 and 142, and the float-typed
            // Original_User2_ToWorkTime follows at 143 and 144.
            if ((Original_User2_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[142].Value = ((double)(Original_User2_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[141].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[142].Value = global::System.DBNull.Value;
            }
            if ((Original_User2_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[144].Value = ((float)(Original_User2_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[144].Value = global::System.DBNull.Value;
            }
            if ((Original_User3_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[146].Value = ((double)(Original_User3_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[145].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[146].Value = global::System.DBNull.Value;
            }
            if ((Original_User3_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[148].Value = ((double)(Original_User3_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[147].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[148].Value = global::System.DBNull.Value;
            }
            if ((Original_User4_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[150].Value = ((double)(Original_User4_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[149].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[150].Value = global::System.DBNull.Value;
            }
            // Original_User4_ToWorkTime has k = 49, giving 151 and 152 by the 135 + 4N rule.
            if ((Original_User4_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[152].Value = ((double)(Original_User4_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[151].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[152].Value = global::System.DBNull.Value;
            }
            if ((Original_User5_Total.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[154].Value = ((double)(Original_User5_Total.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[153].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[154].Value = global::System.DBNull.Value;
            }
            // Original_User5_ToWorkTime fills 155 and 156, the last slots; once this block has
            // run, every parameter from 0 to 156 has a value.
            if ((Original_User5_ToWorkTime.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[156].Value = ((double)(Original_User5_ToWorkTime.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[155].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[156].Value = global::System.DBNull.Value;
            }
            // The state is read before any Open call because the finally block compares against it
            // to decide whether this method should close the connection again.
            System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            // ConnectionState is a flags enum, so the test masks the Open bit: any state with that
            // bit set is reused as is, while Closed, which has no bits set, leads to Open().
            if (((this.Adapter.UpdateCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open)) {
                // Opening here lets callers run Update without managing the connection; if Open
                // throws, the command never runs and the finally below is not reached, because the
                // try has not started.
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                // ExecuteNonQuery runs the command once with all 157 parameter values; a database
                // error propagates to the caller after the finally block has run.
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                // Only a connection that was Closed before the call is closed again; one the
                // caller had opened, for example to run several updates in a row, stays open after
                // both success and failure.
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            // The count is returned unchanged; a caller expecting exactly one updated row can
            // treat 0 as a sign that no row met the command's conditions.
            return returnValue;
        }
    }
}
