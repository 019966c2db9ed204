/*
 * Design-time component that gives the report engine a new ControlPointsReport on each request and
 * states how that report may be cached: cacheable, with the default timeout from
 * CachedReportConstants and no shared database logon info. Every setter ignores its value, so
 * these answers are fixed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;


namespace Dratara.TimeAndAttendance.Reports
{

#region ###### CachedControlPointsReport class ######
/// <summary>
    /// Summary description for CachedControlPointsReport.
    /// </summary>
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedControlPointsReport : Component, ICachedReport
    {
        public CachedControlPointsReport()
        {
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable 
        {
            get { return true; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get { return false; }
            set { }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut 
        {
            get { return CachedReportConstants.DEFAULT_TIMEOUT; }
            set { }
        }   


        /// <summary>
        /// Each call builds a fresh report and gives it this component's Site, so the report
        /// belongs to the same container.
        /// </summary>
        public virtual ReportDocument CreateReport() 
        {
            ControlPointsReport rpt = new ControlPointsReport();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Always returns null; nothing from the request is used.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) 
        {
            string key = null;

            return key;
        }

    }
#endregion

}
