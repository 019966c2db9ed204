/*
 * Describes one access-control controller: its type, bus address, network endpoint, subsystem,
 * comments and a configuration record. Each of the three constructors builds the record from the
 * address it is given. Changing Address afterwards does not update that record. SetTAType and
 * SetTermTAType write into the record and rebuild it if it has been set to null. Controllers sort
 * by address through CompareTo.
 */
using System;

namespace RACSControllersSDK
{
    /// <summary>
    /// класс представляет собой описание контроллера системы СКУД
    /// </summary>
    public class RACSController : IComparable<RACSController>
    {
        /// <summary>
        /// This is assigned only by the constructors, and ControllerType exposes no setter.
        /// </summary>
        readonly RACSControllerType _ctrlType;

        int _ctrlPointID;
        string _name;
        string _taid;

        bool _isActive = false;
        int _address;
        string _ipAddress;
        int _port;

        int _subsystem;

        string _custComment1;
        string _custComment2;

        bool _hasExternalTerminal = false;
        /// <summary>
        /// This becomes null only if the Configuration setter is given null.
        /// </summary>
        RacsConfigRecord _configurationRecord;
        /// <summary>
        /// КОНСТРУКТОР ДЛЯ ДЕЛЬТЫ И СИГМЫ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tp"></param>
        /// <param name="adr"></param>
        /// <param name="ipadr"></param>
        /// <param name="ipport"></param>
        public RACSController(string name, RACSControllerType tp, int adr, string ipadr, int ipport)
        {
            // Only this constructor sets the IP endpoint. The other two leave _ipAddress null and
            // _port at 0.
            _ctrlType = tp;
            _name = name;
            _address = adr;
            _subsystem = 0;
            _ipAddress = ipadr;
            _port = ipport;
            _configurationRecord = new RacsConfigRecord(_address);
        }
        /// <summary>
        /// КОНСТРУКТОР ДЛЯ ДЕЛЬТЫ И ДРУГИХ КОНТРОЛЛЕРОВ
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="adr"></param>
        public RACSController(RACSControllerType tp, string name, int adr)
        {
            // Subsystem is fixed at 0 here, and no network endpoint is stored.
            _ctrlType = tp;
            _address = adr;
            _name = name;
            _subsystem = 0;
            _configurationRecord = new RacsConfigRecord(_address);
        }
        /// <summary>
        /// КОНСТРУКТОР ДЛЯ ДЕЛЬТЫ И ДРУГИХ КОНТРОЛЛЕРОВ
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="adr"></param>
        public RACSController(int subsyst, RACSControllerType tp, string name, int adr)
        {
            _ctrlType = tp;
            _address = adr;
            _name = name;
            // Unlike the other constructors, this one takes the subsystem from its parameter
            // instead of using 0.
            _subsystem = subsyst;
            _configurationRecord = new RacsConfigRecord(_address);
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// возвращает ip-адрес
        /// </summary>
        public string IPAddress
        {
            get {
                // A null address is reported as an empty string, so readers never get null even
                // though the setter accepts it.
                if (_ipAddress != null)
                {
                    return _ipAddress;
                }
                else
                    return "";   
            }
            set { _ipAddress = value; }
        }
        /// <summary>
        /// возвращает порт
        /// </summary>
        public int IpPort
        {
            get { return _port; }
            set { _port = value; }
        }
        public int ControlPointId
        {
            get { return _ctrlPointID; }
            set { _ctrlPointID = value; }
        }
        /// <summary>
        /// возвращает адрес контроллера в системе
        /// </summary>
        public int Address
        {
            get { return _address; }
            // The configuration record keeps the address it was built with, because this setter
            // does not touch it.
            set { _address = value; }
        }

        public void SetTAType(int ta)
        {
            // When a record exists, the getter returns that same stored instance, so the write
            // lands in it. Otherwise a new record is built from the current address and stored, so
            // the value is not lost.
            if (_configurationRecord != null)
                Configuration.Type = ta;
            else
            {
                _configurationRecord = new RacsConfigRecord(_address);
                _configurationRecord.Type = ta;
            }
        }
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public int Subsystem
        {
            get { return _subsystem; }
            set { _subsystem = value; }
        }

        /// <summary>
        /// свойства для кастомных комментариев
        /// </summary>
        public string CustComment1
        {
            get { if (_custComment1 != null) return _custComment1;  else return string.Empty; }
            set { _custComment1 = value; }
        }
        public string CustComment2
        {
            get { if (_custComment2 != null) return _custComment2; else return string.Empty; }
            set { _custComment2 = value; }
        }
        public string TAID
        {
            get { return _taid; }
            set { _taid = value; }
        }
        public void SetTermTAType(int ta)
        {
            // This follows the same rule as SetTAType, applied to TermRcpType.
            if (_configurationRecord!= null)
                Configuration.TermRcpType = ta;
            else
            {
                _configurationRecord = new RacsConfigRecord(_address);
                _configurationRecord.TermRcpType = ta;
            }
        }
        public RacsConfigRecord Configuration
        {
            // With no stored record, every read returns a new unsaved record, so changes made
            // through it are discarded. For example, after Configuration = null, setting
            // Configuration.Type = 5 is lost, while SetTAType(5) keeps the 5.
            get { if (_configurationRecord != null) return _configurationRecord; else return new RacsConfigRecord(_address); }
            set{_configurationRecord = value;}
        }

        public bool TerminalPresent
        {
            get { return _hasExternalTerminal; }
            set { _hasExternalTerminal = value; }
        }

        public RACSControllerType ControllerType
        {
            get { return _ctrlType; }
        }
        #region IComparable<RACSController> Members

        public int CompareTo(RACSController other)
        {
            // Only addresses are compared, so two controllers at address 3 compare equal whatever
            // their type or name. A null other throws NullReferenceException.
            return _address.CompareTo(other._address);
        }

        #endregion
    }
}
