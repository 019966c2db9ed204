/*
 * Declares a callback taking a status text and an integer progress value.
 */
namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling
{
    public delegate void UpdateStatusLblPrg(string p, int pr);

}
