/*
 * Holds the query and reply texts that both broadcast sides must match exactly.
 */
namespace Dratara.LicensingServer
{
    public static class LicensingBroadcastCommon
    {
        public static readonly string WHERE_ARE_YOU = "WhereAreYou RLS";
        public static readonly string I_AM_HERE = "IAmHere RLS";
    }
}
