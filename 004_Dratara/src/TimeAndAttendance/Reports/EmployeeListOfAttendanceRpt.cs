/*
 * Exposes a Crystal Reports layout as a typed report class. It names a fixed resource and wraps
 * each report section and parameter field in a read-only property that fetches it by position from
 * ReportDefinition.Sections or DataDefinition.ParameterFields. Nothing is cached, so every
 * property read goes back to the loaded definition. All these properties are hidden from the
 * designer and from designer serialization, so they serve code that fills parameters or formats
 * sections at run time.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// All report behaviour is inherited from ReportClass; this class adds only the resource name
    /// and positional accessors and keeps no state of its own.
    /// </summary>
    public class EmployeeListOfAttendanceRpt : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        /// <summary>
        /// Empty constructor: all set-up is left to the ReportClass base.
        /// </summary>
        public EmployeeListOfAttendanceRpt()
        {
        }

        public override string ResourceName
        {
            // The name is a constant, so every instance refers to the same .rpt resource; keep it
            // in step with the embedded file's name.
            get { return "EmployeeListOfAttendanceRpt.rpt"; }
            // Assignments are accepted but discarded, so setting ResourceName from outside has no
            // effect and raises no error.
            set
            {
                // Do nothing since the name is fixed
            }
        }

        /// <summary>
        /// Browsable(false) hides the property from the Properties window and Hidden keeps the
        /// designer from writing it into generated code; the same pair marks every accessor below.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            // Section indexes are positional: Section1 is the first section in the report
            // definition, and any reordering or insertion of sections in the .rpt shifts the names
            // below onto different sections.
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            // The group sections nest in layout order: header 1 at index 2 opens before header 3
            // at index 3, Section3 sits between them at index 4, and the footers close in reverse,
            // footer 3 at 5 before footer 1 at 6.
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return ReportDefinition.Sections[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3
        {
            get { return ReportDefinition.Sections[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get { return ReportDefinition.Sections[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            // Section4 and Section5 at indexes 7 and 8 are the last two, so the layout needs nine
            // sections for every section getter to resolve.
            get { return ReportDefinition.Sections[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return ReportDefinition.Sections[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GroupNameText
        {
            // Parameter fields are also positional, counted from 0 in the order
            // DataDefinition.ParameterFields lists them; the group name caption is position 0.
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FirstAndLastNameText
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PeriodText
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PeriodValueText
        {
            get { return DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DayOfTheMonthText
        {
            get { return DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DayOfWeekText
        {
            get { return DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AttendanceText
        {
            get { return DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AbsenceText
        {
            get { return DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_of
        {
            // Parameter_of and Parameter_Page at positions 8 and 9 are separate fields from
            // Parameter_headerrpt_of and Parameter_headerrpt_Page at 17 and 16, so each pair is
            // filled independently.
            get { return DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Page
        {
            get { return DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_ReportNameText
        {
            // The eight headerrpt_ fields occupy positions 10 to 17, after the ten main fields;
            // the accessors assume exactly this order.
            get { return DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_OperatorNameText
        {
            get { return DataDefinition.ParameterFields[11]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_ProgramInfoText
        {
            get { return DataDefinition.ParameterFields[12]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_PrintDate
        {
            get { return DataDefinition.ParameterFields[13]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_OperatorName
        {
            get { return DataDefinition.ParameterFields[14]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_PageNofM
        {
            get { return DataDefinition.ParameterFields[15]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_Page
        {
            get { return DataDefinition.ParameterFields[16]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_headerrpt_of
        {
            // Position 17 is the highest exposed, so the report needs eighteen parameter fields
            // for every accessor here to resolve.
            get { return DataDefinition.ParameterFields[17]; }
        }
    }
}
