/*
 * Holds the settings of one terminal in memory and can write itself out as a C# object-creation
 * expression.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
	/// <summary>
	/// TaControlPoint class is the in memory, non persistent representation 
	/// of a terminal (control point).
	/// </summary>
	public class TaControlPoint : IDumpableToCode
	{

		#region Public Properties
		public int ControlPointId { get; set; }
        public string ControlPointTaid { get; set; }
        public int Address { get; set; }
        public string Name { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public bool IsActive { get; set; }
        public int AttypeId { get; set; }
        public string IpAddress { get; set; }
        public int IpPort { get; set; }
		#endregion


		#region IDumpableToCode Members

		public string DumpToCode()
		{
			// Argument {0} is the double-quote character that wraps the string values, and doubled
			// braces become literal braces. IsActive is lowercased to the C# literal true or
			// false. With ControlPointId 5 and Name Gate, the text holds ControlPointId=5 and
			// Name="Gate".
			string result = string.Format("new TaControlPoint{{ControlPointId={1}, ControlPointTaid={0}{2}{0},  Address={3}, Name={0}{4}{0}, IsActive={5}, AttypeId={6}, IpAddress = {0}{7}{0}, IpPort={8}}}", 
				'"', 
				ControlPointId, 
				ControlPointTaid, 
				Address,
				Name, 
				IsActive.ToString().ToLower(), 
				AttypeId, 
				IpAddress, 
				IpPort);
			return result;
		}


		#endregion
	}
}
