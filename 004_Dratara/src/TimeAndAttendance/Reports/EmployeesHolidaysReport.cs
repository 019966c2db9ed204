/*
 * Wraps the Crystal Reports layout EmployeesHolidaysReport.rpt in a strongly typed ReportClass
 * whose properties return its sections and parameter fields. The class holds no state. Each getter
 * looks up ReportDefinition.Sections or DataDefinition.ParameterFields at a fixed position on
 * every read, so callers can reach a part of the report by property name instead of by number. The
 * positions are the contract: nine sections at indexes 0 to 8 and twenty-two parameter fields at
 * indexes 0 to 21 must sit in that order inside the .rpt, or a property returns a different item
 * than its name suggests.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Resources;
using System.Web;
using System.Web.Services;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Summary description for EmployeesHolidaysReport.
    /// </summary>
    public class EmployeesHolidaysReport : ReportClass
    {
        /// <summary>
        /// Empty constructor; loading is left to the base class, which is told the layout name
        /// through ResourceName.
        /// </summary>
        public EmployeesHolidaysReport()
        {
        }

        /// <summary>
        /// Returns the embedded resource name of the layout. The empty setter ignores assignments,
        /// so the name is fixed for every instance.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "EmployeesHolidaysReport.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer-generated code, as is every property
        /// below. Section1 is position 0 of ReportDefinition.Sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        /// <summary>
        /// Section names don't track positions: GroupHeaderSection3 is index 3, and
        /// GroupFooterSection3 at 5 comes before GroupFooterSection1 at 6. This is the same
        /// ordering WorkHistoryDaysReport uses.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        /// <summary>
        /// Section5 is index 8, the ninth and last section exposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }

        /// <summary>
        /// Parameters are fetched by position, not by name, and Parameter_CodeText is field 0.
        /// Inserting or moving a parameter in the .rpt would move each later property onto the
        /// wrong field.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CodeText
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NameText
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Parameter_NumDaysText (2), Parameter_DaysCountText (3) and Parameter_DaysLeftText (4)
        /// are three separate fields despite their close names.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NumDaysText
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DaysCountText
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_DaysLeftText
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_ToWorkTimeText
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_YearText
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Parameter_GroupNameText is index 7 here, whereas WorkHistoryDaysReport keeps its
        /// GroupNameText at index 0. Code that fills both reports can't reuse index numbers between
        /// them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_GroupNameText
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// Parameter_YesText is field 8 and Parameter_NoText, below it, is field 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_YesText
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_NoText
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_LeftFromPreviousYearsText
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_TotalCountText
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }

        /// <summary>
        /// Parameter_of (12) and Parameter_Page (13) are distinct from Parameter_Headerrpt_of (21)
        /// and Parameter_Headerrpt_Page (20).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_of
        {
            get
            {
                return DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Page
        {
            get
            {
                return DataDefinition.ParameterFields[13];
            }
        }

        /// <summary>
        /// The eight Headerrpt_ fields occupy indexes 14 through 21. WorkHistoryDaysReport holds
        /// the same names at 21 through 28, an offset of 7; for example, Headerrpt_PrintDate is 17
        /// here and 24 there.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_ReportNameText
        {
            get
            {
                return DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_OperatorNameText
        {
            get
            {
                return DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_ProgramInfoText
        {
            get
            {
                return DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_PrintDate
        {
            get
            {
                return DataDefinition.ParameterFields[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_OperatorName
        {
            get
            {
                return DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_PageNofM
        {
            get
            {
                return DataDefinition.ParameterFields[19];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_Page
        {
            get
            {
                return DataDefinition.ParameterFields[20];
            }
        }

        /// <summary>
        /// Index 21 is the 22nd and last parameter exposed. Each access goes back to DataDefinition
        /// rather than to a stored reference.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Headerrpt_of
        {
            get
            {
                return DataDefinition.ParameterFields[21];
            }
        }
    }
}
