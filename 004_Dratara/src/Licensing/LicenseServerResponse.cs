namespace Dratara.Licensing
{
    /// <summary>
    /// Response as a result of client activating license
    /// </summary>
    public enum LicenseServerResponse
    {
        /// <summary>
        /// Zero is the default, so an unset response reads as unknown status.
        /// </summary>
        LicenseStatusUnknown = 0,
        LicenseOKWorkstationAdded,
        LicenseOK,
        LicenseNotFound,
        MaxWorkstationsReached,
        OperationUnsuccessfull,
        LicenseOKUnknownWorkstation,
        HWKeyNotConnected
    }
}
