namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
	/// <summary>
	/// Plain data holder for a work-cycle function: its id, number and display name.
	/// </summary>
	public class TaFunctionType
	{

		private int aab;

		public int FunctionId
		{
			get { return aab;}
			set { aab =value;}
		}
		
		private int aac;

		public int FunctionNo
		{
			get { return aac;}
			set { aac =value;}
		}
		
		private string aad;
		public string FunctionName
		{
			get { return aad;}
			set { aad =value;}
		}
	}
}
