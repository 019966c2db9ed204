/*
 * Declares reading an employee's absences as TAAbsence objects, either for a from-to time range or
 * for a whole year.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessObjects;


namespace Dratara.TimeAndAttendance.DataLayerImpl
{
    public interface IAbsenceDataLayer
    {
        List<TAAbsence> GetAbsencesForPeriod(int emplid, DateTime fromtime, DateTime toTime);

        List<TAAbsence> GetEmployeeAbsencesByYear(int emplid, short year);
    }
}
