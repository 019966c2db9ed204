/*
 * Holds one reader's configuration and renders it as Key=Value text, one line per value, each line
 * ended by CRLF. The configuration is made up of lists of users, TA types, LCD strings, function
 * keys, custom options, and input and output lines, plus scalar door and terminal settings. Each
 * list is keyed by ID, or by Number for custom options. Find methods return the first match or
 * null. Object-taking Add overloads either throw on a duplicate or ignore it, and value-taking Add
 * or Modify overloads update the existing entry or create one. ConfString and BasicConfString sort
 * the lists in place before writing them, so the stored lists stay in sorted order after any
 * export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace RACSControllersSDK
{
    /// <summary>
    /// Instances are mutable and hand out their user and TA type lists by reference, so callers can
    /// change what ConfString emits without going through the Add methods.
    /// </summary>
    public class RacsConfigRecord
    {

        /// <summary>
        /// A value of -1 is what ConfString writes as ReaderID= when the parameterless constructor
        /// is used and ReaderId is never set.
        /// </summary>
        private int _readerId = -1;
        private List<RACSUser> _userList = new List<RACSUser>();
        private List<RACSInput> _inputLines = new List<RACSInput>();
        private List<RACSOutput> _outputLines = new List<RACSOutput>();
        private List<RACSFunctionKey> _functionKeys = new List<RACSFunctionKey>();
        private List<RACSLCDString> _lcdlines = new List<RACSLCDString>();
        private List<RACSTAType> _taTypes = new List<RACSTAType>();
        private List<RACSCustomOption> _customOptions = new List<RACSCustomOption>();
        private int _type = 32;
        private bool _fdTestRtc = false;
        private bool _winterSummerTime = true;
        private int _termExitType = 1;
        private int _andNormalMode = 0;
        private int _wiegTermType = 1;
        private int _andModeId0 = 0;
        private bool _enbOpenTmMin = false;
        private int _openTime = 4;
        private int _openDoorDelay = 0;
        private int _timeToClose = 9;
        private bool _fdRel1Cancel = true;
        private bool _lockAfterClosing = false;
        private bool _noEntryOnClosed = false;
        private bool _timeLock = false;
        private bool _forbidDuress = false;
        private bool _rtcSynchro = false;
        /// <summary>
        /// Exposed only through ReaderType; neither export method writes it, and it keeps the
        /// enum's default value until it is set.
        /// </summary>
        private RACSControllerType _controllerType;
        /// <summary>
        /// Has no initializer; both constructors set it to 32 through TermRcpType, and it is
        /// written as TermRCPType=.
        /// </summary>
        private int _termRcpType;
        private bool _isExternal;
        /// <summary>
        /// Has no initializer; both constructors and Clear assign a new empty list through
        /// ExternTermFunctionKeys. Neither export method writes its contents.
        /// </summary>
        private List<RACSFunctionKey> _externTermFunctionKeys;

        public RACSControllerType ReaderType
        {
            get { return _controllerType; }
            set { _controllerType = value; }
        }

        

        /// <summary>
        /// Assigns the same values as the field initializers and leaves ReaderID at -1, for callers
        /// that set the reader ID later through ReaderId.
        /// </summary>
        public RacsConfigRecord()
        {
            _readerId = -1;
            _userList = new List<RACSUser>();
            _inputLines = new List<RACSInput>();
            _outputLines = new List<RACSOutput>();
            _functionKeys = new List<RACSFunctionKey>();
            ExternTermFunctionKeys = new List<RACSFunctionKey>();
            _lcdlines = new List<RACSLCDString>();
            _taTypes = new List<RACSTAType>();
            _customOptions = new List<RACSCustomOption>();
            _type = 32;
            TermRcpType = 32;
            _fdTestRtc = false;
            _winterSummerTime = true;
            _termExitType = 1;
            _andNormalMode = 0;
            _wiegTermType = 1;
            _andModeId0 = 0;
            _enbOpenTmMin = false;
            _openTime = 4;
            _openDoorDelay = 0;
            _timeToClose = 9;
            _fdRel1Cancel = true;
            _lockAfterClosing = false;
            _noEntryOnClosed = false;
            _timeLock = false;
            _forbidDuress = false;
            _rtcSynchro = false;
        }

        /// <summary>
        /// Uses the same defaults as the parameterless constructor except that the given reader ID
        /// is stored, so ConfString begins with ReaderID= followed by that value.
        /// </summary>
        public RacsConfigRecord(int rdrId)
        {
            _readerId = rdrId;
            _userList = new List<RACSUser>();
            _inputLines = new List<RACSInput>();
            _outputLines = new List<RACSOutput>();
            _functionKeys = new List<RACSFunctionKey>();
            ExternTermFunctionKeys = new List<RACSFunctionKey>();
            _lcdlines = new List<RACSLCDString>();
            _taTypes = new List<RACSTAType>();
            _customOptions = new List<RACSCustomOption>();
            _type = 32;
            TermRcpType = 32;
            _fdTestRtc = false;
            _winterSummerTime = true;
            _termExitType = 1;
            _andNormalMode = 0;
            _wiegTermType = 1;
            _andModeId0 = 0;
            _enbOpenTmMin = false;
            _openTime = 4;
            _openDoorDelay = 0;
            _timeToClose = 9;
            _fdRel1Cancel = true;
            _lockAfterClosing = false;
            _noEntryOnClosed = false;
            _timeLock = false;
            _forbidDuress = false;
            _rtcSynchro = false;
        }

        /// <summary>
        /// Builds the full configuration text by appending one CRLF-terminated line per value. The
        /// order is ReaderID, each user, Type, TermRCPType, then function keys, TA types, inputs,
        /// outputs, LCD strings and custom options, then the scalar settings. Each list is sorted
        /// first by its element type's default ordering. The order of the Format calls is exactly
        /// the order of lines in the output.
        /// </summary>
        public string ConfString()
        {
            string retStr = string.Empty;

            retStr = string.Format( "{0}ReaderID={1}\r\n" , retStr , _readerId);

            // Sorting reorders the stored list itself rather than a copy; each element then
            // supplies its own line through its ConfString.
            _userList.Sort();
            retStr = _userList.Aggregate(retStr, (current, usr) => string.Format("{0}{1}\r\n", current, usr.ConfString()));

            retStr = string.Format("{0}Type={1}\r\n", retStr, _type);
            retStr = string.Format("{0}TermRCPType={1}\r\n", retStr, TermRcpType);

            _functionKeys.Sort();
            retStr = _functionKeys.Aggregate(retStr, (current, fk) => string.Format("{0}{1}\r\n", current, fk.ConfString()));

            _taTypes.Sort();
            retStr = _taTypes.Aggregate(retStr, (current, ta) => string.Format("{0}{1}\r\n", current, ta.ConfString()));

            _inputLines.Sort();
            retStr = _inputLines.Aggregate(retStr, (current, io) => string.Format("{0}{1}\r\n", current, io.ConfString()));
            
            _outputLines.Sort();
            retStr = _outputLines.Aggregate(retStr, (current, rel) => string.Format("{0}{1}\r\n", current, rel.ConfString()));

            _lcdlines.Sort();
            retStr = _lcdlines.Aggregate(retStr, (current, lcdstr) => string.Format("{0}{1}\r\n", current, lcdstr.ConfString()));

            _customOptions.Sort();
            retStr = _customOptions.Aggregate(retStr, (current, custopt) => string.Format("{0}{1}\r\n", current, custopt.ConfString()));

            // Booleans passed straight to string.Format appear as True or False, so with the
            // defaults this line is FdTestRTC=False.
            retStr = string.Format("{0}FdTestRTC={1}\r\n", retStr, _fdTestRtc);
            retStr = string.Format("{0}WinterSummerTime={1}\r\n", retStr, _winterSummerTime);
            retStr = string.Format("{0}TermEXITType={1}\r\n", retStr, _termExitType);
            retStr = string.Format("{0}ANDNormalMode={1}\r\n", retStr, _andNormalMode);
            retStr = string.Format("{0}WiegTermType={1}\r\n", retStr, _wiegTermType);
            retStr = string.Format("{0}ANDMode_ID0={1}\r\n", retStr, _andModeId0);
            retStr = string.Format("{0}EnbOpenTmMin={1}\r\n", retStr, _enbOpenTmMin);
            retStr = string.Format("{0}OpenTime={1}\r\n", retStr, _openTime);
            retStr = string.Format("{0}OpenDoorDelay={1}\r\n", retStr, _openDoorDelay);
            retStr = string.Format("{0}TimeToClose={1}\r\n", retStr, _timeToClose);
            retStr = string.Format("{0}FdRel1Cancel={1}\r\n", retStr, _fdRel1Cancel);
            retStr = string.Format("{0}LockAfterClosing={1}\r\n", retStr, _lockAfterClosing);
            // Convert.ToInt16 turns this flag into 0 or 1, giving NoEntryOnClosed=0 by default
            // instead of the True/False form of the neighbouring flags. ForbidDuress and
            // RTCSynchro below use the same 0/1 form.
            retStr = string.Format("{0}NoEntryOnClosed={1}\r\n", retStr, Convert.ToInt16(_noEntryOnClosed));
            retStr = string.Format("{0}TimeLock={1}\r\n", retStr, _timeLock);
            retStr = string.Format("{0}ForbidDuress={1}\r\n", retStr, Convert.ToInt16(_forbidDuress));
            retStr = string.Format("{0}RTCSynchro={1}\r\n", retStr, Convert.ToInt16(_rtcSynchro));

            return retStr;
        }

        /// <summary>
        /// Writes only the leading part of ConfString: ReaderID, users, Type, TermRCPType and
        /// function keys, in the same order and format and with the same in-place sorting.
        /// </summary>
        public string BasicConfString()
        {
            string retStr = string.Empty;

            retStr = string.Format("{0}ReaderID={1}\r\n", retStr, _readerId);

            _userList.Sort();
            retStr = _userList.Aggregate(retStr, (current, usr) => string.Format("{0}{1}\r\n", current, usr.ConfString()));

            retStr = string.Format("{0}Type={1}\r\n", retStr, _type);
            retStr = string.Format("{0}TermRCPType={1}\r\n", retStr, TermRcpType);

            _functionKeys.Sort();

            retStr = _functionKeys.Aggregate(retStr, (current, fk) => string.Format("{0}{1}\r\n", current, fk.ConfString()));

            return retStr;
        }

        /// <summary>
        /// Replaces every list, ExternTermFunctionKeys included, with a new empty one, but leaves
        /// ReaderID, Type, TermRcpType and all scalar settings as they are. Lists a caller obtained
        /// earlier through Users or TaTypes keep their contents and are no longer part of this
        /// record.
        /// </summary>
        public void Clear()
        {
            _userList = new List<RACSUser>();
            _inputLines = new List<RACSInput>();
            _outputLines = new List<RACSOutput>();
            _functionKeys = new List<RACSFunctionKey>();
            ExternTermFunctionKeys = new List<RACSFunctionKey>();
            _lcdlines = new List<RACSLCDString>();
            _taTypes = new List<RACSTAType>();
            _customOptions = new List<RACSCustomOption>();
        }

        //----------- Manage list of users --------------

        public RACSUser FindUserOnList(int usrId)
        {
            // List.Find returns the first user with this ID, or null when none matches.
            return _userList.Find(u => u.ID == usrId);
        }

        public bool UserExists(int usrId)
        {
            return (FindUserOnList(usrId) != null);
        }

        /// <summary>
        /// Throws when a user with the same ID is already present, so this path never adds a second
        /// entry for an ID.
        /// </summary>
        public void AddUser(RACSUser usr)
        {
            if (FindUserOnList(usr.ID) == null)
            {
                _userList.Add(usr);
                _userList.Sort();
            }
            else
                throw new RACS4ConfigurationExcDuplicateUser();
        }

        /// <summary>
        /// Adds or updates. A new ID creates a user with the given card and PIN. A known ID
        /// overwrites both card and PIN of the existing user through the two Modify methods, each
        /// of which finds the user and sets its field.
        /// </summary>
        public void AddUser(int usrid, string card, string pin)
        {
            RACSUser usr = FindUserOnList(usrid);
            if (usr == null)
            {
                usr = new RACSUser(usrid, card, pin);
                _userList.Add(usr);
                _userList.Sort();
            }
            else
            {
                ModifyUserCard(usrid, card);
                ModifyUserPin(usrid, pin);
            }
        }

        /// <summary>
        /// When the user is missing, creates one with an empty card code and this PIN, so a PIN can
        /// be assigned before the card.
        /// </summary>
        public void ModifyUserPin(int usrid, string pin)
        {
            RACSUser usr = FindUserOnList(usrid);
            if (usr != null)
            {
                usr.PIN = pin;
            }
            else
            {
                usr = new RACSUser(usrid, string.Empty, pin);
                AddUser(usr);
            }
        }

        /// <summary>
        /// Works like ModifyUserPin in reverse: a missing user is created with this card and an
        /// empty PIN.
        /// </summary>
        public void ModifyUserCard(int usrid, string card)
        {
            RACSUser usr = FindUserOnList(usrid);
            if (usr != null)
            {
                usr.CardCode = card;
            }
            else
            {
                usr = new RACSUser(usrid, card, string.Empty);
                AddUser(usr);
            }
        }

        /// <summary>
        /// The getter returns the live list. The setter replaces the list outright, with no
        /// duplicate check and no sorting. ConfString sorts whatever list is held, so the list must
        /// not be null when an export runs.
        /// </summary>
        public List<RACSUser> Users
        {
            get
            {
                return _userList;
            }
            set
            {
                _userList = value;
            }

        }

        //----------- Manage list of TATypes --------------

        public RACSTAType FindTaTypeOnList(int id)
        {
            return _taTypes.Find(ta => ta.ID == id);
        }

        public bool TaTypeExists(int id)
        {
            return (FindTaTypeOnList(id) != null);
        }

        /// <summary>
        /// Throws on a duplicate ID, like AddUser(RACSUser).
        /// </summary>
        public void AddTaType(RACSTAType taTp)
        {
            if (FindTaTypeOnList(taTp.ID) == null)
            {
                _taTypes.Add(taTp);
                _taTypes.Sort();
            }
            else
                throw new RACS4ConfigurationExcDuplicateTAType();
        }

        /// <summary>
        /// For an existing ID only the name is replaced.
        /// </summary>
        public void AddTaType(int id, string name)
        {
            RACSTAType taTp = FindTaTypeOnList(id);
            if (taTp == null)
            {
                taTp = new RACSTAType(id, name);
                _taTypes.Add(taTp);
                _taTypes.Sort();
            }
            else
            {
                taTp.Name = name;
            }
        }

        /// <summary>
        /// Has the same effect as AddTaType(id, name): renames the entry if present, otherwise
        /// creates and adds it.
        /// </summary>
        public void ModifyTaName(int id, string name)
        {
            RACSTAType tatype = FindTaTypeOnList(id);
            if (tatype != null)
            {
                tatype.Name = name;
            }
            else
            {
                tatype = new RACSTAType(id, name);
                AddTaType(tatype);
            }
        }

        /// <summary>
        /// Like Users, the getter returns the live list and the setter replaces it without checks.
        /// </summary>
        public List<RACSTAType> TaTypes
        {
            get
            {
                return _taTypes;
            }
            set
            {
                _taTypes = value;
            }

        }

        //----------- Manage list of LCD Strings --------------

        public RACSLCDString FindLcdStringOnList(int id)
        {
            return _lcdlines.Find(lcds => lcds.ID == id);
        }

        public bool LcdStringExists(int id)
        {
            return (FindLcdStringOnList(id) != null);
        }

        /// <summary>
        /// Throws on a duplicate ID.
        /// </summary>
        public void AddLcdString(RACSLCDString lcdstr)
        {
            if (FindLcdStringOnList(lcdstr.ID) == null)
            {
                _lcdlines.Add(lcdstr);
                _lcdlines.Sort();
            }
            else
                throw new RACS4ConfigurationExcDuplicateLCDString();
        }

        /// <summary>
        /// For an existing ID only the text changes; the type argument is ignored and the stored
        /// type is kept.
        /// </summary>
        public void AddLcdString(int id, int type, string text)
        {
            RACSLCDString lcdstr = FindLcdStringOnList(id);
            if (lcdstr == null)
            {
                lcdstr = new RACSLCDString(id, type, text);
                _lcdlines.Add(lcdstr);
                _lcdlines.Sort();
            }
            else
                lcdstr.LCDText = text;
        }

        public void ModifyLcdText(int id, string text)
        {
            RACSLCDString lcdstr = FindLcdStringOnList(id);
            if (lcdstr != null)
            {
                lcdstr.LCDText = text;
            }
            else
            {
                // A new string's type is chosen from its ID. IDs below 100 and ID 255 get type 2,
                // and all others get type 1; for example, 42 gives 2, 150 gives 1 and 255 gives 2.
                lcdstr = new RACSLCDString(id, ((id < 100 || id == 255) ? 2 : 1), text);
                AddLcdString(lcdstr);
            }
        }

        //----------- Manage list of function keys --------------

        public RACSFunctionKey FindFunctionKeyOnList(int id)
        {
            return _functionKeys.Find(fk => fk.ID == id);
        }

        public bool FunctionKeyExists(int id)
        {
            return (FindFunctionKeyOnList(id) != null);
        }

        /// <summary>
        /// Throws on a duplicate ID, so AddAdditionalFunctionKeys stops at the first key whose ID
        /// is already present.
        /// </summary>
        public void AddFunctionKey(RACSFunctionKey fk)
        {
            if (FindFunctionKeyOnList(fk.ID) == null)
            {
                _functionKeys.Add(fk);
                _functionKeys.Sort();
            }
            else
                throw new RACS4ConfigurationExcDuplicateLCDString();
        }

        /// <summary>
        /// For an existing ID only the pass type and function are updated; nr and ext take effect
        /// only when a new key is created.
        /// </summary>
        public void AddFunctionKey(int id, int nr, bool ext, int fn, int passType)
        {
            RACSFunctionKey fk = FindFunctionKeyOnList(id);
            if (fk == null)
            {
                fk = new RACSFunctionKey(id, nr, ext, fn, passType);
                _functionKeys.Add(fk);
                _functionKeys.Sort();
            }
            else
            {
                fk.TAPassType = passType;
                fk.FunID = fn;
            }
        }

        //----------- Manage list of custom options --------------

        public RACSCustomOption FindCustomOptionOnList(int nr)
        {
            return _customOptions.Find(co => co.Number == nr);
        }

        public bool CustomOptionExists(int nr)
        {
            return (FindCustomOptionOnList(nr) != null);
        }

        /// <summary>
        /// Unlike users and TA types, a duplicate Number is ignored without any error, and the
        /// existing option is kept unchanged.
        /// </summary>
        public void AddCustomOption(RACSCustomOption co)
        {
            if (FindCustomOptionOnList(co.Number) == null)
            {
                _customOptions.Add(co);
                _customOptions.Sort();
            }
        }

        /// <summary>
        /// For an existing Number both the name and the value are overwritten.
        /// </summary>
        public void AddCustomOption(int nr, string name, bool onoff)
        {
            RACSCustomOption co = FindCustomOptionOnList(nr);
            if (co == null)
            {
                co = new RACSCustomOption(nr, name, onoff);
                _customOptions.Add(co);
                _customOptions.Sort();
            }
            else
            {
                co.OptionName = name;
                co.OptionValue = onoff;
            }
        }

        /// <summary>
        /// Returns false both when the option is absent and when it is present but switched off, so
        /// this method cannot tell the two cases apart. With no options at all, any k yields false.
        /// </summary>
        public bool GetCustomOption(int k)
        {
            RACSCustomOption custopt;
            if (_customOptions.Count == 0)
                return false;
            else
                custopt = _customOptions.FirstOrDefault(p => p.Number == k);
            if (custopt == null)
                return false;
            else
                return custopt.OptionValue;
        }

        //----------- Manage list of Input Lines --------------

        public RACSInput FindInputOnList(int id)
        {
            return _inputLines.Find(inp => inp.ID == id);
        }

        public bool InputLineExists(int id)
        {
            return (FindInputOnList(id) != null);
        }

        /// <summary>
        /// A duplicate ID is ignored without any error, and the input line already held for that ID
        /// stays.
        /// </summary>
        public void AddInputLine(RACSInput inp)
        {
            if (FindInputOnList(inp.ID) == null)
            {
                _inputLines.Add(inp);
                _inputLines.Sort();
            }
        }

        /// <summary>
        /// For an existing ID only the pass type and function change; the type argument is used
        /// only when a new line is created.
        /// </summary>
        public void AddInputLine(int id, bool type, int fn, int passType)
        {
            RACSInput inp = FindInputOnList(id);
            if (inp == null)
            {
                inp = new RACSInput(id, type, fn, passType);
                _inputLines.Add(inp);
                _inputLines.Sort();
            }
            else
            {
                inp.TAPassType = passType;
                inp.FunID = fn;
            }
        }

        //----------- Manage list of Output Lines --------------

        public RACSOutput FindOutputOnList(int id)
        {
            return _outputLines.Find(outp => outp.ID == id);
        }

        public bool OutputLineExists(int id)
        {
            return (FindOutputOnList(id) != null);
        }

        /// <summary>
        /// A duplicate ID is ignored without any error, as for input lines.
        /// </summary>
        public void AddOutputLine(RACSOutput outp)
        {
            if (FindOutputOnList(outp.ID) == null)
            {
                _outputLines.Add(outp);
                _outputLines.Sort();
            }
        }

        /// <summary>
        /// For an existing ID only the function is replaced.
        /// </summary>
        public void AddOutputLine(int id, int fn)
        {
            RACSOutput outp = FindOutputOnList(id);
            if (outp == null)
            {
                outp = new RACSOutput(id, fn);
                _outputLines.Add(outp);
                _outputLines.Sort();
            }
            else
            {
                outp.FunID = fn;
            }
        }

        //------ other accessors -------

        public void SetRtcSynchro(bool rtcSync)
        {
            // This flag has no getter; ConfString writes it as RTCSynchro=0 or 1.
            _rtcSynchro = rtcSync;
        }

        public bool ForbidDuress
        {
            get { return _forbidDuress; }
            set { _forbidDuress = value; }
        }

        public bool TimeLock
        {
            get { return _timeLock; }
            set { _timeLock = value; }
        }

        public bool NoEntryOnClosed
        {
            get { return _noEntryOnClosed; }
            set { _noEntryOnClosed = value; }
        }

        public bool LockAfterClosing
        {
            get { return _lockAfterClosing; }
            set { _lockAfterClosing = value; }
        }

        public bool FdRel1Cancel
        {
            get { return _fdRel1Cancel; }
            set { _fdRel1Cancel = value; }
        }

        /// <summary>
        /// These numeric settings are stored and written as plain integers with no range check.
        /// Their defaults are OpenTime 4, OpenDoorDelay 0 and TimeToClose 9.
        /// </summary>
        public int TimeToClose
        {
            get { return _timeToClose; }
            set { _timeToClose = value; }
        }

        public int OpenDoorDelay
        {
            get { return _openDoorDelay; }
            set { _openDoorDelay = value; }
        }

        public int OpenTime
        {
            get { return _openTime; }
            set { _openTime = value; }
        }

        public bool EnbOpenTmMin
        {
            get { return _enbOpenTmMin; }
            set { _enbOpenTmMin = value; }
        }

        public int AndModeId0
        {
            get { return _andModeId0; }
            set { _andModeId0 = value; }
        }

        public int WiegTermType
        {
            get { return _wiegTermType; }
            set { _wiegTermType = value; }
        }

        public int AndNormalMode
        {
            get { return _andNormalMode; }
            set { _andNormalMode = value; }
        }

        public int TermExitType
        {
            get { return _termExitType; }
            set { _termExitType = value; }
        }

        public bool WinterSummerTime
        {
            get { return _winterSummerTime; }
            set { _winterSummerTime = value; }
        }

        public bool FdTestRtc
        {
            get { return _fdTestRtc; }
            set { _fdTestRtc = value; }
        }

        /// <summary>
        /// Independent of Type, although both start at 32; ConfString writes the two on consecutive
        /// lines.
        /// </summary>
        public int TermRcpType
        {
            get { return _termRcpType; }
            set { _termRcpType = value; }
        }

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Setting this changes the ReaderID= line of both exports; there is no range check, so -1
        /// remains possible.
        /// </summary>
        public int ReaderId
        {
            get { return _readerId; }
            set
            {
                _readerId = value;
            }
        }
        /// <summary>
        /// Only stored; neither export method reads it.
        /// </summary>
        public bool IsExternal
        {
            get { return this._isExternal; }
            set { _isExternal = value; }
        }
        public List<RACSFunctionKey> ExternTermFunctionKeys
        {
            get { return _externTermFunctionKeys; }
            set { _externTermFunctionKeys = value; }
        }

        /// <summary>
        /// Adds each key in turn through AddFunctionKey, re-sorting after each one. If an ID
        /// already exists, the exception ends the loop and the keys added before it remain.
        /// </summary>
        public void AddAdditionalFunctionKeys(List<RACSFunctionKey> additionalFunctionKeys)
        {
            foreach (RACSFunctionKey additionalFunctionKey in additionalFunctionKeys)
            {
                AddFunctionKey(additionalFunctionKey);
            }
        }

        /// <summary>
        /// Empties the existing list in place, unlike Clear, which assigns new lists. The other
        /// lists and ExternTermFunctionKeys are left untouched.
        /// </summary>
        public void ClearFunctionKeys()
        {
            _functionKeys.Clear();
        }
    }
}
