namespace Dratara.LicensingServer
{
    /// <summary>
    /// Callback expected to be implement by class, depending on server's response on legality of requested 
    /// action
    /// </summary>
    public interface ILicensingResponseHandler
    {
        /// <summary>
        /// Indicates success response on request to regiter a license for controlling additional workststation
        /// </summary>
        /// <param name="maxUsers">Maximum allowed users by initial license</param>
        /// <param name="maxWorkstations">Maximum allowed workstations initial license controls</param>
        void LicenseOKWorkstationAdded(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo);

        /// <summary>
        /// Indicates success response on request to check status of license - the workstation is initialized and is included in max
        /// workstations controlled
        /// </summary>
        /// <param name="maxUsers">Maximum allowed users by initial license</param>
        /// <param name="maxWorkstations">Maximum allowed workstations initial license controls</param>
        void LicenseOK(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo);

        /// <summary>
        /// Callbacks mirror the server responses. Only the OK callbacks and MaxWorkstations carry
        /// license details.
        /// </summary>
        void LicenseNotFound();

        /// <summary>
        /// No activation key or user count is passed, only the workstation limit. Limits are bytes,
        /// 0 to 255.
        /// </summary>
        void MaxWorkstations(string productKey, byte maxWorkstations, string licenseOwnerInfo);

        void OperationUnsuccessfully();

        void LicenseOKUnknownWorkstation();
    }
}
