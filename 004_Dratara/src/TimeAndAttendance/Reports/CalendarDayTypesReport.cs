/*
 * Wraps an embedded Crystal Reports layout as a typed ReportClass. Getters return its five
 * sections and its two parameter fields by position in the loaded definition, so they stay correct
 * only while the layout keeps the same section and parameter order.
 */
using System.ComponentModel;
using System.Drawing.Design;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{	
	/// <summary>
	/// Summary description for CalendarDayTypesReport.
	/// </summary>
	public class CalendarDayTypesReport : ReportClass
	{
		public CalendarDayTypesReport() : base()
		{
		}
		
		/// <summary>
		/// ReportClass finds its layout through this name, so the string must match the embedded
		/// .rpt resource exactly; renaming the file alone would leave the layout unfound.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "CalendarDayTypesReport.rpt";
			}
			// Assignments are ignored, so the resource name stays fixed.
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Browsable(false) hides these getters from the property grid, and Hidden stops the
		/// designer from serializing them; Sections[0] to Sections[4] back Section1 to Section5.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		/// <summary>
		/// Both parameter getters read by position, so a parameter inserted ahead of them in the
		/// layout changes which field each name returns.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_LegendText
		{
			get
			{
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CalendarID_FIlter
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
	}
}
