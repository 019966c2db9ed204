/*
 * Gives typed access to a Crystal Reports calendar report and supplies a cacheable source for it.
 * CalendarsReport loads its layout from an embedded resource name. It exposes each report section
 * and parameter field by a fixed position in the loaded definition, so every index here must agree
 * with the order inside the .rpt file. CachedCalendarsReport builds a fresh CalendarsReport on
 * request for the viewer's cache and passes on its own designer site.
 */
namespace Dratara.TimeAndAttendance.Reports {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    
    
    public class CalendarsReport : ReportClass {
        
        public CalendarsReport() {
        }
        
        /// <summary>
        /// The setter is empty and ignores any assignment, so the report always resolves to this
        /// resource name.
        /// </summary>
        public override string ResourceName {
            get {
                return "CalendarsReport.rpt";
            }
            set {
            }
        }
        
        /// <summary>
        /// These attributes hide the property from the property grid and from designer
        /// serialization, so the section is read live from the loaded definition instead of being
        /// written into form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section1 {
            get {
                // Sections are looked up purely by position, so inserting or reordering a section
                // in the .rpt shifts what every property below returns.
                return ((Section)(this.ReportDefinition.Sections[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return ((Section)(this.ReportDefinition.Sections[1]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section GroupHeaderSection1 {
            get {
                return ((Section)(this.ReportDefinition.Sections[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return ((Section)(this.ReportDefinition.Sections[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1 {
            get {
                // The group footer takes slot 4, so Section4 and Section5 map to indexes 5 and 6.
                return ((Section)(this.ReportDefinition.Sections[4]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section4 {
            get {
                return ((Section)(this.ReportDefinition.Sections[5]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Section Section5 {
            get {
                return ((Section)(this.ReportDefinition.Sections[6]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_NameText {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Custom1Text {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Custom2Text {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_YearText {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Page {
            // Index 4 is a different field from Parameter_Headerrpt_Page at index 15, even though
            // the names are alike, so each has to be set on its own.
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_of {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[5]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CalendarDayTypesReportrpt_LegendText {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[6]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CalendarDayTypesReportrpt_CalendarID_FIlter {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[7]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_CalendarDaysReportrpt_CalendarID_Filter {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[8]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_ReportNameText {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[9]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Headerrpt_OperatorNameText {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[10]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_ProgramInfoText {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[11]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Headerrpt_PrintDate {
            // Print date sits at index 12, between the operator name text at 11 and the operator
            // name at 13.
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[12]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_OperatorName {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[13]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_PageNofM {
            // Index 14 is a separate field from the Page and "of" fields at 15 and 16.
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[14]));
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IParameterField Parameter_Headerrpt_Page {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[15]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_of {
            get {
                return ((IParameterField)(this.DataDefinition.ParameterFields[16]));
            }
        }
    }
    
    /// <summary>
    /// Represents the CrystalReportViewer control's Cached Report Source.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCalendarsReport : Component, ICachedReport {
        
        /// <summary>
        /// The component keeps no state of its own, and every property below returns a fixed value.
        /// </summary>
        public CachedCalendarsReport() {
            
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable {
            // This property always reports true, and its empty setter discards assignments, so the
            // viewer can't turn caching off through it.
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            // It always returns false, and assignments are discarded, so database logon
            // information is not marked as shared.
            get {
                return false;
            }
            set {
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut {
            // The timeout always comes from CachedReportConstants.DEFAULT_TIMEOUT, and the empty
            // setter ignores any other value.
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        public virtual ReportDocument CreateReport() {
            // Each call builds a new report instance, so no report object is reused between calls.
            CalendarsReport rpt = new CalendarsReport();
            // Handing over this component's Site places the new report in the same designer
            // container as the cache component.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            // The method returns null for every request because the request is never read, so no
            // per-request key is supplied.
            string key = null;
            return key;
        }
    }
}
