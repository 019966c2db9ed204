using System;


namespace RACSControllersSDK
{
    #region SDK Exceptions
    /// <summary>
    /// Thrown, when try to add user with allready added CardCode. 
    /// </summary>
    public class RACS4ConfigurationExcDuplicateUser : ApplicationException
    {
        /// <summary>
        /// Each exception carries only a fixed message and no inner exception, so callers tell them
        /// apart by type. All derive directly from ApplicationException, so catching that type also
        /// catches every SDK exception in this file.
        /// </summary>
        public RACS4ConfigurationExcDuplicateUser() : base("Duplicate user") { }
    }
    /// <summary>
    /// Thrown, when try to add controller with allready used ID. 
    /// </summary>
    public class RACS4ConfigurationExcDuplicateController : ApplicationException
    {
        public RACS4ConfigurationExcDuplicateController() : base("Duplicate controller") { }

    }
    /// <summary>
    /// Thrown, when try to manipulate nonexistent controller. This has to occurere only with CTW controllers. 
    /// </summary>
    public class RACS4NoSuchController : ApplicationException
    {
        /// <summary>
        /// Carries no controller identifier; the caller has to keep track of which ID it asked for.
        /// </summary>
        public RACS4NoSuchController() : base("There is no such controller") { }
    }
    /// <summary>
    /// Thrown, when try to create Controller or AccesControl with wrong CommunicationChanel and communication automacie is off. 
    /// </summary>
    public class RACS4WrongCommunicationChannelType : ApplicationException
    {
        public RACS4WrongCommunicationChannelType() : base("Wrong communication channel type") { }
    }
    /// <summary>
    /// Thrown, when occuree wrong communication channel creation. Problaby wrong parameter is defined.
    /// </summary>
    public class RACS4CommunicationChannelCreationError : ApplicationException
    {
        public RACS4CommunicationChannelCreationError() : base("Communication channel creation error") { }
    }
    /// <summary>
    /// Thrown, when try to add new T&&A machine allready added Type 
    /// </summary>
    public class RACS4ConfigurationExcDuplicateTAType : ApplicationException
    {
        public RACS4ConfigurationExcDuplicateTAType() : base("Duplicate T&A Type") { }
    }
    /// <summary>
    /// Thrown, when try to add new LCD string allready added. 
    /// </summary>
    public class RACS4ConfigurationExcDuplicateLCDString : ApplicationException
    {
        public RACS4ConfigurationExcDuplicateLCDString() : base("Duplicate LCD string") { }
    }
    #endregion
}
