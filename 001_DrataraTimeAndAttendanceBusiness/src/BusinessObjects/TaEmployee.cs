/*
 * Holds one employee's time and attendance record and can write itself out as C#
 * object-initializer source text.
 */
using System;
using System.Collections.Generic;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
  public class TaEmployee : IDumpableToCode
  {
    public int EmployeeId { get; set; }

    public string EmployeeTaid { get; set; }

    public string LastName { get; set; }

    public string FirstName { get; set; }

    public TaCalendar Calendar { get; set; }

    public int Groupid { get; set; }

    public DateTime EmploymentDate { get; set; }

    public DateTime DismissDate { get; set; }

    public byte[] Photo { get; set; }

    public List<RACSUser> Transponders { get; set; }

    public string DumpToCode()
    {
      // Argument 0 is a double-quote character that wraps the three string fields as literals.
      // Photo and Transponders are left out, and Calendar must be non-null because its own
      // DumpToCode is called.
      return string.Format(
        "new TaEmployee {{EmployeeId={1}, EmployeeTaid ={0}{2}{0}, LastName={0}{3}{0}, FirstName={0}{4}{0}, Calendar = {5}, Groupid={6}, EmploymentDate={7}, DismissDate={8} }}",
        '"', EmployeeId, EmployeeTaid, LastName, FirstName, Calendar.DumpToCode(), Groupid, EmploymentDate.ToCSharpCode(), DismissDate.ToCSharpCode());
    }
  }
}
