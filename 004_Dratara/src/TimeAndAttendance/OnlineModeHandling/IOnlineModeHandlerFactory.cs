namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    /// <summary>
    /// Picks the online mode handler by WorkstationType: single, networked, or communication
    /// server.
    /// </summary>
    public interface IOnlineModeHandlerFactory
    {
        /// <summary>
        /// Obtains an object capable to set the online mode on
        /// </summary>
        /// <param name="wstype">Type of the workstation on which the online/monitoring mode should take place on</param>
        /// <returns>An IOnlineModeHandler that provides toggling of online/monitoring mode on or off</returns>
        IOnlineModeHandler GetOnlineModeHandler(WorkstationType wstype);
    }
}
