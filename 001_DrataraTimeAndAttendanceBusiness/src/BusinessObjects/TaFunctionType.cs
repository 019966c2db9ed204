/*
 * Holds one function type as three plain settable values, an id, a number and a name, with no
 * checks or defaults beyond the field types.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
	public class TaFunctionType
	{

		private int _functionId;

		public int FunctionId
		{
			get { return _functionId;}
			set { _functionId =value;}
		}
		
		private int _functionNo;

		public int FunctionNo
		{
			get { return _functionNo;}
			set { _functionNo =value;}
		}
		
		private string _functionName;
		public string FunctionName
		{
			get { return _functionName;}
			set { _functionName =value;}
		}
	}
}
