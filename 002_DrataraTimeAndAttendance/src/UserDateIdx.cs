/*
 * Groups an employee number with the list of date-indexed rows passed in at construction.
 */
using System.Collections.Generic;

public class UserDateIdx
{
    private int _employeeId;
    private List<DateIdx> _emplDateSums;
    public UserDateIdx(int empl, List<DateIdx> emplSums)
    {
        _employeeId = empl;
        // The list reference is stored as given, so the caller's later changes show through
        // DateSums.
        _emplDateSums = emplSums;
    }
    public int EmployeeID
    {
        get { return _employeeId; }
    }
    public List<DateIdx> DateSums
    {
        get { return _emplDateSums; }
    }
}
