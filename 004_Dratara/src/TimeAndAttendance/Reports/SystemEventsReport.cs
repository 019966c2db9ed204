using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Dratara.TimeAndAttendance.Reports {
	/// <summary>
	/// Summary description for SystemEventsReport.
	/// </summary>
	public class SystemEventsReport : ReportClass {
		#region Methods
        /// <summary>
		/// Initializes a new class of the <see cref="SystemEventsReport"/> class.
		/// </summary>
		public SystemEventsReport() {
		}

		/// <summary>
		/// Gets/Sets the name of the top or bottom level report
		/// </summary>
		/// <returns>The name of the top or bottom level report
		/// </returns>
		public override string ResourceName {
			// The report definition is located by this fixed resource name; the setter ignores any
			// value assigned.
			get { return "SystemEventsReport.rpt"; }
	        set {}
		}
		#endregion
		#region Section Declarations
		/// <summary>
		/// Sections are reached by position in the report definition, so reordering sections in the
		/// report changes what each property returns.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1 { 
			get { 
				return ReportDefinition.Sections[0]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2 { 
			get { 
				return ReportDefinition.Sections[1]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3 { 
			get { 
				return ReportDefinition.Sections[2]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4 { 
			get { 
				return ReportDefinition.Sections[3]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5 { 
			get { 
				return ReportDefinition.Sections[4]; } 
			}
		#endregion
		#region Parameter Fields
		/// <summary>
		/// Each parameter property reads a fixed index in the report's parameter list. The indices
		/// must keep matching the .rpt file's parameter order, or callers will set the wrong
		/// parameter.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_DateTimeText { 
			get { 
				return DataDefinition.ParameterFields[0]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_EmployeeTAIDText { 
			get { 
				return DataDefinition.ParameterFields[1]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_FirstNameText { 
			get { 
				return DataDefinition.ParameterFields[2]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_LastNameText { 
			get { 
				return DataDefinition.ParameterFields[3]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_EmployeeGroupsNameText { 
			get { 
				return DataDefinition.ParameterFields[4]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_ControlPointsNameText { 
			get { 
				return DataDefinition.ParameterFields[5]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_EditedText { 
			get { 
				return DataDefinition.ParameterFields[6]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_EventTypesNameText { 
			get { 
				return DataDefinition.ParameterFields[7]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PeriodText { 
			get { 
				return DataDefinition.ParameterFields[8]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_PeriodValueText { 
			get { 
				return DataDefinition.ParameterFields[9]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_DeletedText { 
			get { 
				return DataDefinition.ParameterFields[10]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_YesText { 
			get { 
				return DataDefinition.ParameterFields[11]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_of { 
			get { 
				return DataDefinition.ParameterFields[12]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Page { 
			get { 
				return DataDefinition.ParameterFields[13]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_ReportNameText { 
			get { 
				return DataDefinition.ParameterFields[14]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_OperatorNameText { 
			get { 
				return DataDefinition.ParameterFields[15]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_ProgramInfoText { 
			get { 
				return DataDefinition.ParameterFields[16]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_PrintDate { 
			get { 
				return DataDefinition.ParameterFields[17]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_OperatorName { 
			get { 
				return DataDefinition.ParameterFields[18]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_Page { 
			// The index jumps from 18 to 20 here; no property here reads index 19.
			get { 
				return DataDefinition.ParameterFields[20]; } 
			}
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_Headerrpt_of { 
			get { 
				return DataDefinition.ParameterFields[21]; } 
			}
		#endregion
	}
	/// <summary>
	/// This is a custom component. It allows you to cache a report document. 
	/// Changing its properties at design-time or using its methods at run-time enables you 
	/// to take advantage of the reports caching options.
	/// <para>
	/// It is recommended that you do not modify this code
	/// </para>
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedSystemEventsReport : Component, ICachedReport {
		#region Constructors
        /// <summary>
		/// Default constructor. It is recommended that you do not modify this constructor.
		/// </summary>
		public CachedSystemEventsReport() {
		}
        #endregion
		#region Properties
		/// <summary>
		/// This method allows you to specify whether the report is cacheable or not.
		/// In most cases you can just take the default value (true). However, for
		/// your own purposes you can over-write this method to return true or false.
		/// </summary>
		/// <returns>
		/// True    if the report should be cacheable
		/// False   otherwise
		/// </returns>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable {
		    // Always cacheable; the setter ignores assignments, so a subclass must override the
		    // getter to change this.
		    get { return true; }
			set {}
		}
		/// <summary>
		/// This method allows you to specify whether the report shares database logon
		/// information or not.
		/// In most cases you can just take the default value (false). However, for
		/// your own purposes you can over-write this method to return true or false.
		/// </summary>
		/// <returns>
		/// True    if the report should share logon information
		/// False   otherwise
		/// </returns>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo {
		    // Always false; each report keeps its own database logon, and assignments are ignored.
		    get { return false; }
			set {}
		}
		/// <summary>
		/// This method allows you to specify the time out value to set the
		/// cache to expire.  After a report expires, it is automatically 
		/// refreshed with the latest data.  
		/// In most cases you can just take the default value - DEFAULT_TIMEOUT.  
		/// However, for your own purposes you can over-write this method to provide
		/// a different time out value
		/// </summary>
		/// <returns>
		/// Time out value after which the cache will expire
		/// </returns>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut {
		    // Uses the library's default timeout; the setter does nothing.
		    get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set {}
		}
		#endregion
		#region Methods
		/// <summary>
		/// You must override this method and return an instance of the 
		/// report as a ReportDocument object
		/// </summary>
		/// <returns>The report instance as a ReportDocuemnt object</returns>
		public virtual ReportDocument CreateReport() {
		    // A fresh report instance is built per call and given this component's Site, so the
		    // report shares the component's container.
		    return new SystemEventsReport() {
				Site = this.Site
			};
		}
		/// <summary>
		/// This method is used by the cache manager and returns the cacheKey to identify 
		/// the cache on the server.  You can override this method to return a customized
		/// cache key based on the request context that is passed in.  In most cases you
		/// can just use the default implementation by having the method return a null.
		/// </summary>
		/// <param name="request">An instance of RequestContext class that represents the active user request.</param>
		/// <returns>
		/// The cachekey string that uniquely identifies the cache.  
		/// </returns>
		public virtual string GetCustomizedCacheKey(RequestContext request) {
			// A null key tells the cache manager to use its default cache key.
			string cacheKey = null;
			return cacheKey;
		}
		#endregion
	}
}
