using Dratara.Infrastructure.Communication.RcppComm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using FTD2XX_NET;
using System.Net;

namespace RACSControllersSDK
{
    public class RACSChannel : System.ComponentModel.Component
    {
        private RACSChannelType _ctype;
        private int _comPort;
        private string _ip;
        private int _ipPort;
        private RACSChannelStatus _status;
        private string _passw;

        public int CommChannelID { get; set; }

        public string ParamStr { get; set; }
        public bool IsActive { get; set; }

        private System.ComponentModel.IContainer components = null;

        public RACSChannel(RACSChannelType ctype)
        {
            InitializeComponent();
            _ctype = ctype;
            _status = RACSChannelStatus.RACS4_ChannelDefined;
        }
        public RACSChannel(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            _ctype = RACSChannelType.RACS4_UT4DR;
            _ip = "192.168.0.1";
            InitializeComponent();
        }
        public RACSChannel(int comPort)
        {
            InitializeComponent();
            _ctype = RACSChannelType.RACS4_UT2USB;
            _comPort = comPort;
            _status = RACSChannelStatus.RACS4_ChannelDefined;
        }
        public RACSChannel(string ip, int port)
        {
            InitializeComponent();
            _ctype = RACSChannelType.RACS4_UT4DR;
            _ip = ip;
            _ipPort = port;
            _status = RACSChannelStatus.RACS4_ChannelDefined;
        }
        public void Open()
        {
            if (_ctype == RACSChannelType.RACS_RTAT)
            {
                EGTPProxy.OpenSession(_passw, _ipPort);
                _status = RACSChannelStatus.RACS4_ChannelOpened;
            }
            else
            {
                try
                {
                    int res = PR602LCDProxy.pr602OpenChannel();
                    if (res == 0)
                    {
                        _status = RACSChannelStatus.RACS4_ChannelOpened;
                    }
                    else
                    {
                        _status = RACSChannelStatus.RACS4_ChannelOpenError;
                    }
                }
                catch
                {
                    _status = RACSChannelStatus.RACS4_ChannelOpenError;
                }
            }
        }
        public void Close()
        {
            if (_ctype == RACSChannelType.RACS_RTAT)
            {
                EGTPProxy.CloseSession();
                _status = RACSChannelStatus.RACS4_ChannelDestroyed;
            }
            else
            {
                try
                {
                    int res = PR602LCDProxy.pr602DestroyChannel();
                    int resf = PR602LCDProxy.pr602FreeConfig();
                    if (res == 0)
                    {
                        _status = RACSChannelStatus.RACS4_ChannelDestroyed;
                    }
                    else
                    {
                        _status = RACSChannelStatus.RACS4_ChannelDestroyError;
                    }
                }
                catch
                {
                    _status = RACSChannelStatus.RACS4_ChannelDestroyed;
                }
            }
        }
        public RACSChannel(RACSChannelType ctype, string ip, int port)
        {
            InitializeComponent();
            if (ctype == RACSChannelType.RACS4_UT2USB)
            {
                throw new RACS4WrongCommunicationChannelType();
            }
            _ctype = ctype;
            _ip = ip;
            _ipPort = port;
            _status = RACSChannelStatus.RACS4_ChannelDefined;
        }

        static bool _rud2ChipIDError = false;

        /// <summary>
        /// Funkcja zwraca numery seryjne FTDI deviceów UT-2
        /// </summary>
        /// <returns></returns>
        public static List<string> FTDISerials()
        {
            FTDI ftdi = null;
            try
            {
                List<string> ftdiss = new List<string>();
                uint ftdiDeviceCount = 0;
                FTDI.FT_STATUS mystatus = new FTDI.FT_STATUS();
                
                ftdi = new FTDI();
                // Determine the number of FTDI devices connected to the machine
                mystatus = ftdi.GetNumberOfDevices(ref ftdiDeviceCount);
                uint Id = 0;
                ftdi.GetDeviceID(ref Id);

                if (ftdiDeviceCount == 0)
                {
                    return ftdiss;
                }

                // Allocate storage for device info list
                FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = null;

                // Populate our device list
                ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];
                mystatus = ftdi.GetDeviceList(ftdiDeviceList);

                for (uint i = 0; i < ftdiDeviceCount; i++)
                {
                    ftdi.Close();
                    mystatus = ftdi.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);
                    string opis = ftdiDeviceList[i].Description;
                    if (opis.Contains("UT-2"))
                    {
                        ftdiss.Add(string.Format("{0}", ftdiDeviceList[i].SerialNumber));
                    }
                }

                return ftdiss;
            }
            finally
            {
                ftdi.ResetDevice();
                ftdi.Close();
            }

        }

        public static List<SerialPortDescriptor> RUD2Devices(ref bool rud2Err)
        {
            List<SerialPortDescriptor> r2 = GetRud21_0s(ref rud2Err);
            List<SerialPortDescriptor> r3 = GetRud22_0s();

            if (r2 != null && r3 != null)
            {
                r2.AddRange(r3);
                return r2;
            }
            else if (r2 == null && r3 != null)
                return r3;
            else if (r2 != null && r3 == null)
                return r2;
            else
                return null;
        }

        private static List<SerialPortDescriptor> GetRud22_0s()
        {
            uint res = 0;
            uint deviceCount = 0;
            ushort pId = 0;
            StringBuilder serialNumB = new StringBuilder(126);
            StringBuilder descriptionB = new StringBuilder(126);
            StringBuilder portNameB = new StringBuilder(126);

            List<SerialPortDescriptor> _spd = new List<SerialPortDescriptor>();

                res = rud.rud3GetDeviceCount(ref deviceCount, pId);
                if (res == 0)
                {
                    for (uint i = 0; i < deviceCount; i++)
                    {
                        res = rud.rud3GetSerialNumber(i, pId, serialNumB);
                        if (res == 0)
                        {
                            res = rud.rud3GetDescriptionBySerialNumber(serialNumB, descriptionB);
                            if (res == 0)
                            {
                                res = rud.rud3GetPort(serialNumB, portNameB);
                            }
                        }
                        if (res == 0)
                        {
                            byte[] ba = Rud2Proxy.rhkGetKey(serialNumB.ToString());

                            string chipid="0000000000";
                            string serial="0000000000";

                            if (ba != null)
                            {
                                chipid = ByteArrayToString(ba);
                                serial = serialNumB.ToString().Substring(serialNumB.Length-10,10);
                            }
                            else
                            {
                                chipid = serialNumB.ToString().Substring(serialNumB.Length - 10, 10);
                                serial = chipid;
                            }
                            SerialPortDescriptor spd = new SerialPortDescriptor(descriptionB.ToString(), descriptionB.ToString(), portNameB.ToString(), serialNumB.ToString(), chipid);
                            _spd.Add(spd);
                        }
                    }

                }
                return _spd;
        }
        public static string ByteArrayToString(byte[] ba)
        {
            string hex = BitConverter.ToString(ba);
            return hex.Replace("-", "");
        }

        private static List<SerialPortDescriptor> GetRud21_0s(ref bool rud2Err)
        {
            string sn = "01234567890123456789012345678901234567890123456789";
            string desc = "01234567890123456789012345678901234567890123456789";
            int num = 0;
            bool found = false;
            int iChipid1 = 0;
            int prevChipid = 0;

            uint cnt;

            List<SerialPortDescriptor> _spd = new List<SerialPortDescriptor>();

            try
            {
                FTChipID.ChipID.GetNumDevices(ref num);

                rud2Err = false;
                for (cnt = 0; cnt < num; cnt++)
                {
                    try
                    {
                        desc = "01234567890123456789012345678901234567890123456789";
                        sn = "01234567890123456789012345678901234567890123456789";

                        FTChipID.ChipID.GetDeviceDescription((int)cnt, ref desc, 50);
                        FTChipID.ChipID.GetDeviceSerialNumber((int)cnt, ref sn, 50);

                        prevChipid = iChipid1;
                        iChipid1 = 0;

                        FTChipID.ChipID.GetDeviceChipID((int)cnt, ref iChipid1);

                        found = false;
                        if (iChipid1 != 0 && prevChipid == iChipid1)
                        {
                            rud2Err = true;
                        }

                        if (desc.Contains("RUD-2") && iChipid1 != 0)
                        {
                            found = true;
                        }

                        if (found == true)
                        {
                            SerialPortDescriptor spd = new SerialPortDescriptor(desc, desc, "NOCOM", sn, iChipid1.ToString("X"));
                            _spd.Add(spd);
                        }
                    }
                    catch
                    {
                        _rud2ChipIDError = true;
                    }

                }
                if(_spd.Count==0)
                return null;
                return _spd;
            }
            catch
            {
                return _spd;
            }

        }

        /// <summary>
        /// Funkcja zwraca opis urządzen SerialPort podłączonych do komputera
        /// </summary>
        /// <returns></returns>
        public static List<SerialPortDescriptor> SerialPortNames()
        {
            FTDI ftdi = null;
            int rud2type = 0;

            if (_rud2ChipIDError == true) //jezeli czip EEprom UD2 nie jest zdefiniowany
            {
                try { 
                int r = PR602LCDProxy.pr602DestroyChannel();
                int rf = PR602LCDProxy.pr602FreeConfig();
                }
                catch
                {
                }
            }
            string sn = "01234567890123456789012345678901234567890123456789";
            // Get COM port list known by the system
            string[] ppp = null;
            ppp = SerialPort.GetPortNames();
            // Create answer list
            List<SerialPortDescriptor> spd = new List<SerialPortDescriptor>();
                    uint ftdiDeviceCount = 0;
                    FTDI.FT_STATUS mystatus = new FTDI.FT_STATUS();

                    ftdi = new FTDI();
                    // Determine the number of FTDI devices connected to the machine
                    mystatus = ftdi.GetNumberOfDevices(ref ftdiDeviceCount);
                    uint Id = 0;
                    ftdi.GetDeviceID(ref Id);

                    // Allocate storage for device info list
                    FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = null;

                    // Populate our device list
                    ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];
                    mystatus = ftdi.GetDeviceList(ftdiDeviceList);
                    // Go through FTDI name list. Match strings are on UT-2-s.
                    for (uint i = 0; i < ftdiDeviceCount; i++)
                    {
                        ftdi.Close();
                        try
                        {
                            FTChipID.ChipID.GetDeviceSerialNumber((int)i, ref sn, 50);
                            FTChipID.ChipID.GetDeviceChipID((int)i, ref rud2type);

                        }
                        catch
                        {
                        }

                        mystatus = ftdi.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);
                        if (ftdiDeviceList[i].SerialNumber == string.Empty)
                        {
                            mystatus = ftdi.OpenByIndex(i);

                            if (mystatus == FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED && !_rud2ChipIDError)
                            {
                                _rud2ChipIDError = true;
                                return SerialPortNames();
                            }
                        }
                        string s;
                        ftdi.GetCOMPort(out s);
                        if (s != string.Empty)
                        {
                            string opis = ftdiDeviceList[i].Description;
                            if (opis.Contains("UT-2"))
                            {
                                SerialPortDescriptor _spd = new SerialPortDescriptor(opis, "UT-2USB", s, ftdiDeviceList[i].SerialNumber, rud2type.ToString("X"));
                                spd.Add(_spd);
                            }

                        }
                    }
            ftdi.Close();
            return spd;
       
        }

            /// <summary>
            /// Funkcja zwraca opis urządzen SerialPort podłączonych do komputera
            /// </summary>
            /// <returns></returns>
            public static List<SerialPortDescriptor> AllFTDIDeviceDescriptors()
            {
                FTDI ftdi = null;
                int rud2type = 0;

                string sn = "01234567890123456789012345678901234567890123456789";
                // Get COM port list known by the system
                string[] ppp = null;
                ppp = SerialPort.GetPortNames();
                // Create answer list
                List<SerialPortDescriptor> spd = new List<SerialPortDescriptor>();
                uint ftdiDeviceCount = 0;
                FTDI.FT_STATUS mystatus = new FTDI.FT_STATUS();

                ftdi = new FTDI();
                // Determine the number of FTDI devices connected to the machine
                mystatus = ftdi.GetNumberOfDevices(ref ftdiDeviceCount);
                uint Id = 0;
                ftdi.GetDeviceID(ref Id);
                if (ftdiDeviceCount == 0)
                {
                    foreach (string p in ppp)
                    {
                        SerialPortDescriptor _spd = new SerialPortDescriptor("Standardowy COM", "none", p, "none", "0000000");
                        spd.Add(_spd);
                    }

                    return spd;
                }
                // Allocate storage for device info list
                FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList = null;

                // Populate our device list
                ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];
                mystatus = ftdi.GetDeviceList(ftdiDeviceList);
                // Go through FTDI name list.
                for (uint i = 0; i < ftdiDeviceCount; i++)
                {
                    ftdi.Close();
                    FTChipID.ChipID.GetDeviceSerialNumber((int)i, ref sn, 50);
                    FTChipID.ChipID.GetDeviceChipID((int)i, ref rud2type);

                    mystatus = ftdi.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);
                    if (ftdiDeviceList[i].SerialNumber == string.Empty)
                    {
                        mystatus = ftdi.OpenByIndex(i);
                    }
                    string s;
                    ftdi.GetCOMPort(out s);
                    string opis = ftdiDeviceList[i].Description;
                    SerialPortDescriptor _spd = new SerialPortDescriptor(opis, "UT-2USB", s, ftdiDeviceList[i].SerialNumber, rud2type.ToString("X"));
                    spd.Add(_spd);

                }
            ftdi.Close();
            ftdi.ResetDevice();
            return spd;
        }

        /// <summary>
        /// Odczytuje status danego kanału
        /// </summary>
        /// <returns></returns>
        public RACSChannelStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
        /// <summary>
        /// Typ centralki RACS 4 zdefiniowany dla obiektu  - UT2USB, UT4DR, UT4Digi
        /// </summary>
        public RACSChannelType ChannelType
        {
            get
            {
                return _ctype;
            }
            set
            {
                _ctype = value;
            }
        }
        public string Passw
        {
            get
            {
                return _passw;
            }
            set
            {
                _passw = value;
            }
        }
        /// <summary>
        /// Zwraca wartość portu dla danego kanału komunikacyjnego
        /// </summary>
        public int IPPort
        {
            get
            {
                if ((_ctype == RACSChannelType.RACS4_UT4Digi) || (_ctype == RACSChannelType.RACS4_UT4DR) || (_ctype == RACSChannelType.RACS_RTAT)|| (_ctype == RACSChannelType.RACS4_UT4UDP))
                {
                    return _ipPort;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                _ipPort = value;
            }

        }
        /// <summary>
        /// Zwraca wartość adresu IP dla danego kanału komunikacyjnego
        /// </summary>
        public string IPAddr
        {
            get
            {
                if ((_ctype == RACSChannelType.RACS4_UT4Digi) || (_ctype == RACSChannelType.RACS4_UT4DR) || (_ctype == RACSChannelType.RACS4_UT4UDP))
                {
                    return _ip;
                }
                else
                {
                    return IPAddress.None.ToString();
                }
            }
            set
            {
                _ip = value;
            }
        }
        /// <summary>
        /// Zwraca wartość portu COM dla danego kanału komunikacyjnego
        /// </summary>
        public int ComPort
        {
            get
            {
                if (_ctype == RACSChannelType.RACS4_UT2USB)
                {
                    return _comPort;
                }
                else
                {
                    return -1;
                }
            }
            set
            {
                _comPort = value;
            }
        }

        public static List<SerialPortDescriptor> OtherSerials(List<SerialPortDescriptor> ut2ftdiss)
        {
            List<SerialPortDescriptor> spd = new List<SerialPortDescriptor>();

            string[] Port_Names = null;
            Port_Names = SerialPort.GetPortNames();
            

            foreach (string srport in Port_Names)
            {
                if (ut2ftdiss != null && ut2ftdiss.Count>0)
                {
                    SerialPortDescriptor ut = ut2ftdiss.FirstOrDefault(d => d.COMPort == srport);
                    if (ut == null)
                    {
                        SerialPortDescriptor _spd = new SerialPortDescriptor("RS485 Converter", "RS485 Converter", srport, string.Empty, string.Empty);
                        spd.Add(_spd);
                    }
                }
                else
                {
                    SerialPortDescriptor _spd = new SerialPortDescriptor("RS485 Converter", "RS485 Converter", srport, string.Empty, string.Empty);
                    spd.Add(_spd);
                }
            }
            return spd;
        }


        /// <summary>
        /// Funkcja zwalnia podczas usuwania jej instancji zesoły
        /// </summary>
        /// <param name="disposing"></param>		
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
