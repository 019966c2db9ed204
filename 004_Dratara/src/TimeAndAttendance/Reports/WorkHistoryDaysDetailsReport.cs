/*
 * A typed wrapper over a Crystal Reports ReportClass for a work history report with day details.
 * It reports a fixed resource name and ignores any assigned name. It exposes nine report sections
 * and thirty-one parameter fields as named properties. Each property only indexes into
 * ReportDefinition.Sections or DataDefinition.ParameterFields by a fixed position, so the names
 * are correct only while the order in the .rpt file matches these indices. Nothing is cached, and
 * every get reads the base class's definition again.
 */
using System.ComponentModel;


using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    public class WorkHistoryDaysDetailsReport : ReportClass
    {
        /// <summary>
        /// Adds no setup of its own; all loading is left to the ReportClass base.
        /// </summary>
        public WorkHistoryDaysDetailsReport()
        {
        }



        /// <summary>
        /// Returns the same file name on every read.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "WorkHistoryDaysDetailsReport.rpt";
            }
            set
            {
                // do nothing, assigning a value has no effect 
            }
        }


        #region ReportObject Exposition

        /// <summary>
        /// Browsable(false) hides this property from the designer's property grid, and the Hidden
        /// serialization setting stops the designer from writing code for it. Every property in
        /// this region carries the same pair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections are read by position, not by name: if the report's sections are
                // reordered, this property returns a different section.
                return this.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection1
        {
            // Indices 2 to 6 hold, in order, GroupHeaderSection1, GroupHeaderSection3, Section3,
            // GroupFooterSection3 and GroupFooterSection1. The headers and footers are listed in
            // opposite order around Section3.
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                // Section3 sits at index 4, between the two group headers and the two group
                // footers.
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section GroupFooterSection1
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                // Section4 and Section5 take the last two indices, 7 and 8, after both group
                // footers.
                return this.ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_GroupNameText
        {
            get
            {
                // The parameter properties below use indices 0 to 30 in ParameterFields. Each
                // returns an IParameterField whose value the caller must set before the report
                // runs.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_DateTimeText
        {
            get
            {
                // The index must match the parameter's position in the report's data definition;
                // inserting a parameter in the .rpt file shifts every later property onto a
                // different field.
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_AttendanceNameText
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CommentText
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_TimePeriodText
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CalcTimePeriodText
        {
            get
            {
                // CalcTimePeriodText at 5 follows TimePeriodText at 4; the two are separate fields
                // despite their similar names.
                return this.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EditedText
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PeriodText
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PeriodValueText
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumCalendarWorkTimeText
        {
            get
            {
                // Indices 9 to 15 are the fields whose names begin with Sum or Bilance, read in
                // the order listed here.
                return this.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumCalcWorkTimeText
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BilanceText
        {
            get
            {
                return this.DataDefinition.ParameterFields[11];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumDelayText
        {
            get
            {
                return this.DataDefinition.ParameterFields[12];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumSunAndHolidaysText
        {
            get
            {
                return this.DataDefinition.ParameterFields[13];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumNightTimeText
        {
            get
            {
                return this.DataDefinition.ParameterFields[14];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumOvertimeText
        {
            get
            {
                return this.DataDefinition.ParameterFields[15];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_YesText
        {
            get
            {
                // YesText at 16 is a field of its own, separate from the Sum fields before it and
                // the event and control point fields after it.
                return this.DataDefinition.ParameterFields[16];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_EventNameText
        {
            get
            {
                return this.DataDefinition.ParameterFields[17];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_ControlPointNameText
        {
            get
            {
                return this.DataDefinition.ParameterFields[18];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_WarningText
        {
            get
            {
                return this.DataDefinition.ParameterFields[19];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_of
        {
            get
            {
                // Parameter_of and Parameter_Page at 20 and 21 are different fields from
                // Parameter_Headerrpt_of and Parameter_Headerrpt_Page at 30 and 29.
                return this.DataDefinition.ParameterFields[20];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Page
        {
            get
            {
                return this.DataDefinition.ParameterFields[21];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SumEarlierExitsText
        {
            get
            {
                // SumEarlierExitsText sits at 22, after the page fields, not with the other Sum
                // fields at 9 to 15.
                return this.DataDefinition.ParameterFields[22];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_ReportNameText
        {
            get
            {
                // Indices 23 to 30 are the fields whose names begin with Headerrpt_.
                return this.DataDefinition.ParameterFields[23];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_OperatorNameText
        {
            get
            {
                return this.DataDefinition.ParameterFields[24];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_ProgramInfoText
        {
            get
            {
                return this.DataDefinition.ParameterFields[25];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_PrintDate
        {
            get
            {
                // PrintDate and OperatorName have no Text suffix, unlike the Headerrpt_ fields at
                // 23 to 25.
                return this.DataDefinition.ParameterFields[26];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_OperatorName
        {
            get
            {
                return this.DataDefinition.ParameterFields[27];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_PageNofM
        {
            get
            {
                // PageNofM at 28 is a field of its own, separate from the Page and of fields that
                // follow it.
                return this.DataDefinition.ParameterFields[28];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_Page
        {
            get
            {
                return this.DataDefinition.ParameterFields[29];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Headerrpt_of
        {
            get
            {
                // Index 30 is the last position used here, so the report's definition must hold at
                // least 31 parameter fields for every property to resolve.
                return this.DataDefinition.ParameterFields[30];
            }
        }

        #endregion
    }
}
