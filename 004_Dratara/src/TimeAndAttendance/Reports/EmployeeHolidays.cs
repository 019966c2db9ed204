/*
 * Exposes the Crystal Reports layout WorkHistoryDaysReport.rpt as a strongly typed ReportClass,
 * plus a component that the report-source caching can ask for new instances of it. The report
 * class keeps no fields. Each property looks up the loaded definition on every read, taking a
 * section by its position in ReportDefinition.Sections or a parameter by its position in
 * DataDefinition.ParameterFields. Because every lookup goes by index and not by name, the order of
 * sections and parameters inside the .rpt must match the indexes coded here.
 * CachedWorkHistoryDaysReport.CreateReport builds the report and copies its own Site onto it.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Web;
using System.Web.Services;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Dratara.TimeAndAttendance.Reports {
	/// <summary>
	/// Summary description for WorkHistoryDaysReport.
	/// </summary>
	public class WorkHistoryDaysReport : ReportClass {
		/// <summary>
		/// Does no setup of its own; the base class is told which layout to use through
		/// ResourceName.
		/// </summary>
		public WorkHistoryDaysReport () {}
		/// <summary>
		/// Names the embedded .rpt resource for the base class. The setter discards any value, so
		/// this property can't point the report at another layout.
		/// </summary>
		public override string ResourceName {
			get {return "WorkHistoryDaysReport.rpt";}
			set {}
		}

		/// <summary>
		/// Browsable(false) hides the property from the designer's property grid, and Hidden keeps
		/// the designer from writing it into generated code; every member below carries the same
		/// pair. Section1 is position 0.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1 {
			get {return ReportDefinition.Sections[0];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 {
			get {return ReportDefinition.Sections[1];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1 {
			get {return ReportDefinition.Sections[2];}
		}

		/// <summary>
		/// Section names don't follow their positions: GroupHeaderSection3 is index 3, right after
		/// GroupHeaderSection1 at 2, and GroupFooterSection3 at 5 comes before GroupFooterSection1
		/// at 6.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3 {
			get {return ReportDefinition.Sections[3];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3 {
			get {return ReportDefinition.Sections[4];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3 {
			get {return ReportDefinition.Sections[5];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection1 {
			get {return ReportDefinition.Sections[6];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4 {
			get {return ReportDefinition.Sections[7];}
		}

		/// <summary>
		/// Section5 is index 8, the ninth and last section this class exposes.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5 {
			get {return ReportDefinition.Sections[8];}
		}

		/// <summary>
		/// Parameters are also reached by position, 0 through 28 here. Renaming a parameter in the
		/// .rpt leaves these getters working, but inserting or reordering one shifts every later
		/// property onto a different field.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_GroupNameText {
			get {return DataDefinition.ParameterFields[0];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_DateTimeText {
			get {return DataDefinition.ParameterFields[1];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_AttendanceNameText {
			get {return DataDefinition.ParameterFields[2];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CommentText {
			get {return DataDefinition.ParameterFields[3];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_TimePeriodText {
			get {return DataDefinition.ParameterFields[4];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CalcTimePeriodText {
			get {return DataDefinition.ParameterFields[5];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_EditedText {
			get {return DataDefinition.ParameterFields[6];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PeriodText {
			get {return DataDefinition.ParameterFields[7];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PeriodValueText {
			get {return DataDefinition.ParameterFields[8];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumCalendarWorkTimeText {
			get {return DataDefinition.ParameterFields[9];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumCalcWorkTimeText {
			get {return DataDefinition.ParameterFields[10];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_BilanceText {
			get {return DataDefinition.ParameterFields[11];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumDelayText {
			get {return DataDefinition.ParameterFields[12];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumSunAndHolidaysText {
			get {return DataDefinition.ParameterFields[13];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumNightTimeText {
			get {return DataDefinition.ParameterFields[14];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumOvertimeText {
			get {return DataDefinition.ParameterFields[15];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_YesText {
			get {return DataDefinition.ParameterFields[16];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_WarningText {
			get {return DataDefinition.ParameterFields[17];}
		}

		/// <summary>
		/// Parameter_of (18) and Parameter_Page (19) are separate fields from
		/// Parameter_Headerrpt_of (28) and Parameter_Headerrpt_Page (27), so setting one pair
		/// leaves the other untouched.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_of {
			get {return DataDefinition.ParameterFields[18];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Page {
			get {return DataDefinition.ParameterFields[19];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SumEarlierExitsText {
			get {return DataDefinition.ParameterFields[20];}
		}

		/// <summary>
		/// The Headerrpt_ fields occupy indexes 21 to 28, the tail of the parameter list.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_ReportNameText {
			get {return DataDefinition.ParameterFields[21];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_OperatorNameText {
			get {return DataDefinition.ParameterFields[22];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_ProgramInfoText {
			get {return DataDefinition.ParameterFields[23];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_PrintDate {
			get {return DataDefinition.ParameterFields[24];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_OperatorName {
			get {return DataDefinition.ParameterFields[25];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_PageNofM {
			get {return DataDefinition.ParameterFields[26];}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_Page {
			get {return DataDefinition.ParameterFields[27];}
		}

		/// <summary>
		/// Index 28 is the 29th and last parameter field exposed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_of {
			get {return DataDefinition.ParameterFields[28];}
		}
		
	}

	/// <summary>
	/// Takes the toolbox icon from the report.bmp resource stored alongside the ExportOptions type.
	/// The class implements ICachedReport so the caching layer can create WorkHistoryDaysReport
	/// instances.
	/// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedWorkHistoryDaysReport : Component, ICachedReport	{
		public CachedWorkHistoryDaysReport() {}
		/// <summary>
		/// IsCacheable always answers true. Like the two settings below it, its setter throws away
		/// assigned values, so these answers are fixed for every instance.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
			get {return true;}
			set {}
		}
		/// <summary>
		/// Fixed at false; assignments are ignored.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
			get {return false;}
			set {}
		}
		/// <summary>
		/// The timeout comes from CachedReportConstants.DEFAULT_TIMEOUT rather than from a value
		/// specific to this report.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut {
			get {return CachedReportConstants.DEFAULT_TIMEOUT;}
			set {}
		}
		/// <summary>
		/// Builds a new WorkHistoryDaysReport on each call and gives it this component's Site, so
		/// the report sits in the same container context. The caller receives it typed as the base
		/// ReportDocument.
		/// </summary>
		public virtual ReportDocument CreateReport() {
			ReportDocument oRpt = new WorkHistoryDaysReport();
			oRpt.Site = Site;
			return oRpt;
		}
		/// <summary>
		/// Always returns null: the local is never given another value, and the request argument is
		/// not read.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			string key = null;
			return key;
		}
	}
}
