using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Component wrapper that hands CalendarDayTypesReport instances to the report cache. Its cache
    /// settings are fixed.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
	public class CachedCalendarDayTypesReport : System.ComponentModel.Component, ICachedReport
	{
        public CachedCalendarDayTypesReport()
        {
		}

        #region BaseClassMethodsProperties

        /// <summary>
        /// Always cacheable. The setter discards assigned values, so designer settings have no
        /// effect.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual  bool IsCacheable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Database logon info is never shared, and assignments are ignored.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always DEFAULT_TIMEOUT, and assigned values are discarded.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{
			}
		}

		#endregion

		#region ICachedReport
		public virtual ReportDocument CreateReport()
		{
            // Passes this component's Site on, so the new report lives in the same container.
            return new Dratara.TimeAndAttendance.Reports.CalendarDayTypesReport(){Site = Site} ;
		}

		/// <summary>
		/// This method will provide a way to modify the key that identifies a given report request.
		/// </summary>
		/// <returns>Returns a string that contains the modified cache key</returns>
		/// <param name="request">The context of the original report request</param>
		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// No customization: null is returned for every request.
			string cacheKeyString = null;
			return cacheKeyString;
		}
	

		#endregion
	}
}
