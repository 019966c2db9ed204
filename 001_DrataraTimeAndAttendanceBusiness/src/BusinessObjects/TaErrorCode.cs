namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Errors and warnings found on a work day. The data layer names the missing day entry/exit
    /// NoStart/NoEnd and the missing area entry/exit MissingEntry/MissingExit.
    /// </summary>
    public enum TaErrorCode
    {
        TaMissingEntry,
        TaMissingExit,
        TaMissingEntryandExit,
        TaDelay,
        TaEarlyExit,
        TaMinConstraintWarning,
        TaMaxConstraintWarning,
        TaRegistrationOnDayOff,
        TaMissingEntryToArea,
        TaMissingExitFromArea,
        NoStart = TaMissingEntry,
        NoEnd = TaMissingExit,
        MissingEntry = TaMissingEntryToArea,
        MissingExit = TaMissingExitFromArea
    }
}
