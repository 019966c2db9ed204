using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace RACSControllersSDK
{
    /// <summary>
    /// User with card in RACS system
    /// </summary>
    public class RACSUser : IComparable<RACSUser>
    {
        int _id;
        /// <summary>
        /// Internal ID
        /// </summary>
        public int ID
        {
            get { return _id; }
        }

        string _cardCode;
        /// <summary>
        /// Card Identificator
        /// </summary>
        public string CardCode
        {
            get { return _cardCode; }
            set { _cardCode = value; }
        }

        string _pin;
        /// <summary>
        /// User PIN
        /// </summary>
        public string PIN
        {
            get { return _pin; }
            set { _pin = value; }
        }

        string _taid;
        /// <summary>
        /// Employee number for T&&A
        /// </summary>
        public string EmployeeTAID
        {
            get { return _taid; }
        }

        int _group;
        /// <summary>
        /// User group
        /// </summary>
        public int Group
        {
            get { return _group; }
            set { _group = value; }
        }

        bool _activePeriod;
        /// <summary>
        /// Active period. If this when the first and last day limit are checked.
        /// </summary>
        public bool ActivePeriod
        {
            get { return _activePeriod; }
            set { _activePeriod = value; }
        }

        DateTime _periodFrom;
        /// <summary>
        /// If period active, then this is the first day to activate the card.
        /// </summary>
        public DateTime PeriodFrom
        {
            get { return _periodFrom; }
            set { _periodFrom = value; }
        }

        DateTime _periodTo;
        /// <summary>
        /// If period active, then this is the last day to activate the card.
        /// </summary>
        public DateTime PeriodTo
        {
            get { return _periodTo; }
            set { _periodTo = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Internal ID</param>
        /// <param name="cCode">Card Identificator</param>
        /// <param name="pin">PIN</param>
        public RACSUser(int id, string cCode, string pin)
        {
            // Dates default to DateTime.MinValue, which ToOADate turns into 0, so ConfString works
            // without a period being set.
            _id = id;
            _cardCode = cCode;
            _pin = pin;
            
            _group = 0;
            _activePeriod = false;
            _periodFrom = new DateTime();
            _periodTo = new DateTime();
        }

        /// <summary>
        /// Constructor for T&&A
        /// </summary>
        /// <param name="id">Internal ID</param>
        /// <param name="cCode">Card Identificator</param>
        /// <param name="pin">PIN</param>
        /// <param name="taid">Employee number for T&&A</param>
        public RACSUser(int id, string cCode, string pin, string taid)
        {
            _id = id;
            _cardCode = cCode;
            _pin = pin;

            _group = 0;
            _activePeriod = false;
            _periodFrom = new DateTime();
            _periodTo = new DateTime();

            // Only this constructor sets _taid. The others leave it null, and ConfString never
            // writes it.
            _taid = taid;
        }

        /// <summary>
        /// Full constructor
        /// </summary>
        /// <param name="id">Internal ID</param>
        /// <param name="cCode">Card Identificator</param>
        /// <param name="pin">PIN</param>
        /// <param name="grp">User group</param>
        /// <param name="actPeriod">Active period</param>
        /// <param name="pFrom">If period active, then this is the first day to activate the card.</param>
        /// <param name="pTo">If period active, then this is the last day to activate the card.</param>
        public RACSUser(int id, string cCode, string pin, Int32 grp, bool actPeriod, DateTime pFrom, DateTime pTo)
        {
            _id = id;
            _cardCode = cCode;
            _pin = pin;

            _group = grp;
            _activePeriod = actPeriod;
            _periodFrom = pFrom;
            _periodTo = pTo;
        }

        /// <summary>
        /// Create configuration string for setting communication module
        /// </summary>
        /// <returns>Configuration string</returns>
        public string ConfString()
        {
            // Example: ID 5, card "ABC", PIN "1234", group 0 and no period give
            // "USER5=ABC;1234;0;0;0;0". The dates are OLE Automation values formatted in the
            // current culture, so the decimal separator depends on that culture.
            return String.Format("USER{0}={1};{2};{3};{4};{5};{6}", 
                _id, 
                _cardCode, 
                _pin,
                _group, 
                Convert.ToInt16(_activePeriod), 
                _periodFrom.ToOADate(), 
                _periodTo.ToOADate());
        }

        /// <summary>
        /// Compare objects
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(RACSUser other)
        {
            // Orders by ID alone, so users with equal IDs compare as equal whatever their card. A
            // null argument throws NullReferenceException. ID has no setter, so a user's position
            // in a sorted list cannot change.
            return _id.CompareTo(other._id);
        }
    }
}
