/*
 * Holds an employee's two identifiers, name parts and TaCalendar, and meets IDumpableToCode by
 * passing DumpToCode straight to ToCSharpCode on this instance.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class Employee : IDumpableToCode
    {
        #region Properties
        public int EmployeeId { get; set; }

        public string EmployeeTaid { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public TaCalendar Calendar { get; set; }

        public string DumpToCode()
        {
            return this.ToCSharpCode();
        }

        #endregion
    }
}
