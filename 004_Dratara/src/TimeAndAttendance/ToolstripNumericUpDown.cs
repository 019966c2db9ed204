using System.ComponentModel;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance
{
	class ToolstripNumericUpDown
	{
		/// <summary>
		/// Only InitializeComponent assigns this field, so it stays null until that runs.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ToolstripNumericUpDown()
		{

		}

		#region Component Designer generated code		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container(); ;
		}		
		#endregion
	}
}
