namespace RACSControllersSDK
{
    /// <summary>
    /// Descriptor for serial device 
    /// </summary>
    public class SerialPortDescriptor
    {
        string _deviceName;
        /// <summary>
        /// Device Name
        /// </summary>
        public string DeviceName
        {
            get { return _deviceName; }
        }
        string _description;
        /// <summary>
        /// Device Description
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        string _comPort;
        /// <summary>
        /// Serial device COM port
        /// </summary>
        public string COMPort
        {
            get { return _comPort; }
        }
        string _ftdiserial;
        /// <summary>
        /// Device FTDI Serial number
        /// </summary>
        public string FTDISerial
        {
            get { return _ftdiserial; }
        }
        string _ftdichipid;
        /// <summary>
        /// Device FTDI ChipID
        /// </summary>
        public string FTDIChipID
        {
            get { return _ftdichipid; }
        }

        /// <summary>
        /// Values are stored as given, with no checks or parsing. There are no setters, so a
        /// descriptor never changes after construction.
        /// </summary>
        public SerialPortDescriptor(string devName, string descr, string comport, string ftdi, string chipID)
        {
            _deviceName = devName;
            _description = descr;
            _comPort = comport;
            _ftdiserial = ftdi;
            _ftdichipid = chipID;
        }
    }
}
