namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// A business object that can write the C# code which recreates it (used by the test generator)
    /// </summary>
    public interface IDumpableToCode
    {
        string DumpToCode();
    }
}
