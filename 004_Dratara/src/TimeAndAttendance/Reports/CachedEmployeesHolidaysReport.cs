/*
 * Gives EmployeesHolidaysReport to Crystal Reports' caching as a component that implements
 * ICachedReport. It always reports the report as cacheable, with no shared database logon and the
 * default cache timeout, and ignores values assigned to those properties. CreateReport builds a
 * new report that takes this component's Site.
 */
namespace Dratara.TimeAndAttendance.Reports {
    using System;
    using System.ComponentModel;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System.Drawing;

    [
    ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")
    ]
    public class CachedEmployeesHolidaysReport : Component, ICachedReport {

        public CachedEmployeesHolidaysReport() {
        }

        /// <summary>
        /// Hidden from the property grid and never written into designer code, so the fixed values
        /// are not stored.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            return new EmployeesHolidaysReport {
                Site = this.Site
            };
        }
        
        /// <summary>
        /// Always returns null, whatever the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            return key;
        }
    }
}
