namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Plain data holder for an employee group: its id and name.
    /// </summary>
    public class TaGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
