/*
 * Carries one leave or attendance type's name, int colour, day count, code, type id, work-time
 * flag, employee and year through get/set properties, with no validation or logic of its own.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
  /// <summary>
  /// Attendance/leave types
  /// </summary>
  public class TaEmployeeLeave
    {
    /// <summary>
    /// There is no constructor, so the strings and Employee start null and the numbers start at 0
    /// until a caller sets them.
    /// </summary>
    private string _name;
    private int _color;
    private int _numDays;
    private bool _toWorkTime;
    private int _attendanceTypeId;
    private string _code;
    private TaEmployee _employee;
    /// <summary>
    /// The year is held as a short, so callers assigning an int year must cast it.
    /// </summary>
    private short _year;

    #region

    public string Name
      {
      get { return this._name; }
      set { this._name = value; }
      }

    public int Color
      {
      get { return this._color; }
      set { this._color = value; }
      }

    /// <summary>
    /// Any int is stored as given, including zero or negative values; nothing checks it.
    /// </summary>
    public int NumDays
      {
      get { return this._numDays; }
      set { this._numDays = value; }
      }

    public bool ToWorkTime
      {
      get { return this._toWorkTime; }
      set { this._toWorkTime = value; }
      }

    public int AttendanceTypeId
      {
      get { return this._attendanceTypeId; }
      set { this._attendanceTypeId = value; }
      }

    public string Code
      {
      get { return this._code; }
      set { this._code = value; }
      }

    public TaEmployee Employee
      {
      get { return this._employee; }
      set { this._employee = value; }
      }

    /// <summary>
    /// Leave/attendance types are set on a per-year basis.
    /// </summary>
    public short Year
      {
      get { return this._year; }
      set { this._year = value; }
      }

    #endregion //properties


    }
}
