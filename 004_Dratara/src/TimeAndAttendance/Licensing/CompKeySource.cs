/*
 * Names two sources of the computer key: BIOS or a dummy file.
 */
namespace Dratara.TimeAndAttendance.Licensing
{
    public enum CompKeySource
    {
        CompKeyFromBIOS,
        CompKeyFromDummyFile
    }
}
