/*
 * Declares a generator that takes a list of TaEmployee objects and exposes a settable
 * OutputFilePath string.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.ApplicationFunctionalities.Tools.GenerateEmployeesData
{
    public interface IEmployeesDataGenerator
    {
        string OutputFilePath
        {
            get;
            set;
        }

        void GenerateEmployeeData(List<TaEmployee> listEmpl);

    }
}
