/*
 * Gives typed access to an embedded Crystal Reports layout and supplies a cacheable component that
 * creates it. EmployeesHolidaysReportBetweenDatesDetails resolves nine sections and twenty-nine
 * parameter fields by position in the loaded definition. Its getters therefore match the layout
 * only while section and parameter order stay unchanged.
 * CachedEmployeesHolidaysReportBetweenDatesDetails implements ICachedReport with fixed answers:
 * the report is cacheable, database logon is not shared, and the timeout comes from a shared
 * constant. On request it builds a fresh report instance that carries the component's own site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{	
	/// <summary>
	/// Summary description for EmployeesHolidaysReportBetweenDatesDetails.
	/// </summary>
	public class EmployeesHolidaysReportBetweenDatesDetails : ReportClass
	{
		public EmployeesHolidaysReportBetweenDatesDetails() : base()
		{
		}
		
		/// <summary>
		/// The layout is loaded from the resource with this exact name; the setter below discards
		/// any value, so the name can't be changed at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "EmployeesHolidaysReportBetweenDatesDetails.rpt";
			}
			set
			{
				// do nothing
			}
		}

		///<summary>
		/// This section contains objects which will be displayed once when the report is printed or exported.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		///<summary>
		/// This section prints once at the top of each page.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		///<summary>
		/// This is the group header section for group #2.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
		{
			// Index 2 comes before GroupHeaderSection1 at index 3, so in section order group #2's
			// header opens ahead of group #1's.
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		///<summary>
		/// This is the group header section for group #1.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		///<summary>
		/// This section contains objects which print once for every row read from the record source.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				// The details section sits at index 4, between the two group headers and the two
				// group footers. Adding or removing a group in the layout shifts this index and
				// every index after it.
				return this.ReportDefinition.Sections[4];
			}
		}
		
		///<summary>
		/// This is the group footer section for group #1
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
		{
			// The footers close in reverse order, with group #1 at index 5 and group #2 at index
			// 6. Together with the headers, this places group #1 inside group #2.
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		///<summary>
		/// This is the group footer section for group #2.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		///<summary>
		/// This section prints once each time a page is printed. It is designed to contain page footer information such as the page number.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				// The page footer at index 7 and the report footer at index 8 are the last two
				// sections these getters reach.
				return this.ReportDefinition.Sections[7];
			}
		}
		
		///<summary>
		/// This section contains objects which are to be printed at the end of the report.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		/// <summary>
		/// From here on, ParameterFields[0] through [28] are mapped in layout order. No getter
		/// checks the returned field's own name, so adding, removing or reordering a parameter in
		/// the .rpt silently changes what each property returns.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_GroupNameText
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_DateTimeFromText
		{
			// DateTimeFromText is index 1, while its partner DateTimeToText is index 18. Positions
			// follow the layout's parameter order, not the pairing suggested by the names.
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_AttendanceNameText
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CommentText
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_TimePeriodText
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_HowManyDaysText
		{
			get
			{
				return this.DataDefinition.ParameterFields[5];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_EditedText
		{
			get
			{
				return this.DataDefinition.ParameterFields[6];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PeriodText
		{
			get
			{
				return this.DataDefinition.ParameterFields[7];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_PeriodValueText
		{
			get
			{
				return this.DataDefinition.ParameterFields[8];
			}
		}
		
		/// <summary>
		/// Indexes 9 through 15 form one run of total captions: calendar and calculated work time,
		/// Bilance, delay with earlier exit, Sundays and holidays, night time and overtime.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SumCalendarWorkTimeText
		{
			get
			{
				return this.DataDefinition.ParameterFields[9];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SumCalcWorkTimeText
		{
			get
			{
				return this.DataDefinition.ParameterFields[10];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BilanceText
		{
			get
			{
				return this.DataDefinition.ParameterFields[11];
			}
		}
		
		/// <summary>
		/// This layout keeps delay and earlier exit in a single field at index 12. The WorkHistory
		/// localize methods set SumDelayText and SumEarlierExitsText as separate names for their
		/// own reports.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SumDelayAndEarlierExitText
		{
			get
			{
				return this.DataDefinition.ParameterFields[12];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SumSunAndHolidaysText
		{
			get
			{
				return this.DataDefinition.ParameterFields[13];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SumNightTimeText
		{
			get
			{
				return this.DataDefinition.ParameterFields[14];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SumOvertimeText
		{
			get
			{
				return this.DataDefinition.ParameterFields[15];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_YesText
		{
			get
			{
				return this.DataDefinition.ParameterFields[16];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_WarningText
		{
			get
			{
				return this.DataDefinition.ParameterFields[17];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_DateTimeToText
		{
			get
			{
				return this.DataDefinition.ParameterFields[18];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_of
		{
			// Indexes 19 and 20 hold the main report's of and Page fields. Indexes 27 and 28 hold
			// Headerrpt_ fields with the same suffixes, so a caller must pick the right property
			// for the right part of the report.
			get
			{
				return this.DataDefinition.ParameterFields[19];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Page
		{
			get
			{
				return this.DataDefinition.ParameterFields[20];
			}
		}
		
		/// <summary>
		/// Indexes 21 to 28 carry a Headerrpt_ prefix and follow all of the main report's own
		/// parameters. Their suffixes ReportNameText, OperatorNameText, ProgramInfoText, PrintDate
		/// and OperatorName are the names that the localize methods set with the "Header.rpt"
		/// subreport argument.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_ReportNameText
		{
			get
			{
				return this.DataDefinition.ParameterFields[21];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_OperatorNameText
		{
			get
			{
				return this.DataDefinition.ParameterFields[22];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_ProgramInfoText
		{
			get
			{
				return this.DataDefinition.ParameterFields[23];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_PrintDate
		{
			get
			{
				return this.DataDefinition.ParameterFields[24];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_OperatorName
		{
			get
			{
				return this.DataDefinition.ParameterFields[25];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_PageNofM
		{
			get
			{
				return this.DataDefinition.ParameterFields[26];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_Page
		{
			get
			{
				return this.DataDefinition.ParameterFields[27];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_of
		{
			get
			{
				return this.DataDefinition.ParameterFields[28];
			}
		}
	}

	/// <summary>
	/// ToolboxBitmap loads the toolbox icon from the "report.bmp" resource in the assembly that
	/// defines ExportOptions.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
	public class CachedEmployeesHolidaysReportBetweenDatesDetails : System.ComponentModel.Component, ICachedReport
	{
		public CachedEmployeesHolidaysReportBetweenDatesDetails()
		{
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			// Always returns true, and the setter drops any value, so callers can't turn caching
			// off on this component.
			get
			{
				return true;
			}
			set
			{
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			// Fixed at false; as with the other properties here, the empty setter ignores
			// assignments.
			get
			{
				return false;
			}
			set
			{
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.TimeSpan CacheTimeOut
		{
			// The timeout is read from the shared CachedReportConstants.DEFAULT_TIMEOUT, so
			// changing that constant changes every report that returns it.
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Each call constructs a new report instead of reusing one. Copying Site gives that report
		/// the same container and design-time context as this component.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
            var rpt = new EmployeesHolidaysReportBetweenDatesDetails();
            rpt.Site = this.Site;
            return rpt;
		}

		/// <summary>
		/// Returns null, so no request-specific cache key is supplied; the request argument is
		/// never read.
		/// </summary>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			string key = null;
			return key;
		}
	}
}
