/*
 * Declares reading employees by numeric id, by string TA id or all together, and inserting one
 * with a success flag.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IEmployeeDataLayer
    {
        TaEmployee GetEmployee(int emplid);

        TaEmployee GetEmployeeByTaid(string empltaid);

        List<TaEmployee> GetEmployees();

        bool InsertEmployee(TaEmployee employee);
    }
}
