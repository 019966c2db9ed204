/*
 * Typed wrapper for the embedded layout ControlPointsReport.rpt. ResourceName tells the base
 * report class which resource to load, and the properties give named access to the report's five
 * sections and fourteen parameter fields by position. Each getter reads the report definition
 * again on every call instead of caching it. Because lookup is by index, the property names are
 * the only link to the report's own section and parameter names. Reordering sections or parameters
 * in the .rpt therefore shifts what every later property returns.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace Dratara.TimeAndAttendance.Reports
{
    public class ControlPointsReport : ReportClass
    {
        public ControlPointsReport()
        {
        }

        /// <summary>
        /// The setter ignores its value, so the resource name always stays ControlPointsReport.rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "ControlPointsReport.rpt"; }
            set { }
        }

        /// <summary>
        /// Browsable(false) and hidden serialization keep these accessors out of the property grid
        /// and out of designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Section1 to Section5 map to indexes 0 to 4 of ReportDefinition.Sections.
            get { return this.ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return this.ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return this.ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ControlPointTAIDText
        {
            // Parameter properties map to indexes 0 to 13 of DataDefinition.ParameterFields;
            // indexes 0 to 5 have plain names and 6 to 13 carry the Headerrpt prefix.
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_NameText
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Custom1Text
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Custom2Text
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Page
        {
            // Parameter_Page and Parameter_of (indexes 4 and 5) are separate fields from
            // Parameter_Headerrpt_Page and Parameter_Headerrpt_of (indexes 12 and 13), so setting
            // one pair leaves the other pair unset.
            get { return this.DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_of
        {
            get { return this.DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_ReportNameText
        {
            // The eight Headerrpt fields run in a fixed order from index 6 through index 13,
            // matching the property order below.
            get { return this.DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_OperatorNameText
        {
            get { return this.DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_ProgramInfoText
        {
            get { return this.DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_PrintDate
        {
            get { return this.DataDefinition.ParameterFields[9]; }
        }

        /// <summary>
        /// Parameter_Headerrpt_OperatorName (index 10) is a different field from
        /// Parameter_Headerrpt_OperatorNameText (index 7); each must be set on its own.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_OperatorName
        {
            get { return this.DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_PageNofM
        {
            get { return this.DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_Page
        {
            get { return this.DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_of
        {
            get { return this.DataDefinition.ParameterFields[13]; }
        }
    }
}
