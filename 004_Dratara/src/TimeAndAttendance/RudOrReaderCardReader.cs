/*
 * An empty public class: it declares no fields or methods.
 */
namespace Dratara.TimeAndAttendance
{
    public class RudOrReaderCardReader
    {
    }
}
