/*
 * Hosts a calendar day definition control for one calendar and year, optionally for one employee,
 * inside a dialog. On load it fills the inner control from the database and closes the dialog if
 * that fails. When the dialog closes with OK, it validates the child controls and writes changes
 * back, cancelling the close on failure. In a DialogHostForm, button1 stays disabled until the
 * inner control reports changed days, and error text reaches the dialog through RowError.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dratara.TimeAndAttendance.Forms
{
	public class CalendarEdit : System.Windows.Forms.UserControl
	{
		private int _calendarID;
		private int _year;
		/// <summary>
		/// Set only by the four-argument constructor; a value makes FillDataSet load the employee
		/// calendar view.
		/// </summary>
		private int? _employeeID;
		private string _rowError = String.Empty;
		private DialogHostForm _parentForm;
		private OleDbConnection _dbcon;

		private CalendarDayDefAttendancesControl calendarDayDefAbsencesControl1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CalendarEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public CalendarEdit(int calendarID, int year, OleDbConnection dbcon)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_calendarID = calendarID;
			_year = year;
			_dbcon = dbcon;
		}


		public CalendarEdit(int calendarID, int year, int employeeID, OleDbConnection dbcon)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_calendarID = calendarID;
			_year = year;
			_employeeID = employeeID;
			_dbcon = dbcon;
		}

		private void TryOpenDBConnection()
		{
			if(_dbcon == null)
				_dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());

			if(_dbcon.State == ConnectionState.Closed)
			{
				_dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
				_dbcon.Open();
			}
		}

		private void TryCloseDBConnection()
		{
			if(_dbcon.State == ConnectionState.Open)
			{
				_dbcon.Close();
			}
		}


		/// <summary>
		/// Setting RowError also shows the text on the host dialog, but only once CalendarEdit_Load
		/// has assigned _parentForm.
		/// </summary>
		internal string RowError
		{
			get{return _rowError;}
			set
			{
				_rowError = value;
				if (_parentForm != null)
					_parentForm.SetError(value);
			}
		}


		/// <summary>
		/// Does nothing in the designer or before the program has started. The data is filled
		/// before _parentForm is assigned, so a load error goes to MainForm and closes the form
		/// rather than reaching the dialog.
		/// </summary>
		private void CalendarEdit_Load(object sender, System.EventArgs e)
		{
			if (this.DesignMode || !Program.ApplicationStarted)
				return;

			Form parent = this.FindForm();
			
			if (!FillDataSet())
			{
				if (parent != null)
					parent.Close();
				return;
			}

			if (parent == null)
				return;

			parent.FormClosing += new FormClosingEventHandler(CalendarEdit_FormClosing);
			
			if (parent is DialogHostForm)
			{
				_parentForm = (DialogHostForm)parent;
				_parentForm.Controls["button1"].Enabled = false;
				calendarDayDefAbsencesControl1.DialogParentForm = _parentForm;

			}
		}

		/// <summary>
		/// Only an OK result triggers saving; a failed validation or a false from UpdateDatabase
		/// sets Cancel, so the dialog stays open with its edits.
		/// </summary>
		private void CalendarEdit_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (((Form)sender).DialogResult == DialogResult.OK)
			{
				if (!this.ValidateChildren())
					e.Cancel = true;
				else
					e.Cancel = !UpdateDatabase();
			}
		}

		/// <summary>
		/// Enables the host's button1, which CalendarEdit_Load disabled, once days change.
		/// </summary>
		private void calendarDayDefAbsencesControl1_CalendarDaysChanged(object sender, System.EventArgs e)
		{
			if (_parentForm != null)
				_parentForm.Controls["button1"].Enabled = true;
		}


		/// <summary>
		/// Only SystemException is caught and turned into false; other exceptions leave this
		/// method, while the finally block restores the cursor on every path.
		/// </summary>
		private bool FillDataSet()
		{			
			MainForm.SetWaitCursor(true);

			try
			{
				if(_employeeID.HasValue)
					calendarDayDefAbsencesControl1.FillEmployeeCalendarView(_calendarID, _year, _employeeID.Value, true, true, true);
				else
					calendarDayDefAbsencesControl1.FillCalendarView(_calendarID, _year, true);
			}
			catch(System.SystemException error)
			{
				MainForm.ShowError(error.Message);
				RowError = error.Message;
				return false;
			}
			finally
			{
				MainForm.SetWaitCursor(false);
			}

			return true;
		}

		/// <summary>
		/// A SystemException while saving is shown, stored in RowError and returned as false, which
		/// keeps the dialog open.
		/// </summary>
		private bool UpdateDatabase()
		{
			try
			{
				calendarDayDefAbsencesControl1.UpdateDatabase();
			}
			catch(System.SystemException error)
			{
				MainForm.ShowError(error.Message);
				RowError = error.Message;
				return false;
			}

			return true;
		}
		
		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}					
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarEdit));
			this.calendarDayDefAbsencesControl1 = new Dratara.TimeAndAttendance.Forms.CalendarDayDefAttendancesControl();
			this.SuspendLayout();
			// 
			// calendarDayDefAbsencesControl1
			// 
			this.calendarDayDefAbsencesControl1.ActiveYear = 2006;
			this.calendarDayDefAbsencesControl1.ButtonPanelAttendancesVisible = false;
			this.calendarDayDefAbsencesControl1.ButtonPanelDaysDefVisible = false;
			resources.ApplyResources(this.calendarDayDefAbsencesControl1, "calendarDayDefAbsencesControl1");
			this.calendarDayDefAbsencesControl1.Name = "calendarDayDefAbsencesControl1";
			this.calendarDayDefAbsencesControl1.PanelAttendancesVisible = false;
			this.calendarDayDefAbsencesControl1.PanelDaysDefVisible = true;
			this.calendarDayDefAbsencesControl1.CalendarDaysChanged += new System.EventHandler(this.calendarDayDefAbsencesControl1_CalendarDaysChanged);
			// 
			// CalendarEdit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.calendarDayDefAbsencesControl1);
			this.Name = "CalendarEdit";
			this.Load += new System.EventHandler(this.CalendarEdit_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
