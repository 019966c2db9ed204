/*
 * Wraps one RACS 4 subsystem, bound to one communication channel record, and drives its
 * controllers from database data. The constructor maps the channel record onto the subsystem
 * channel and attaches the controller search handlers. FillControllersFromDb then loads the
 * controller list, which every later loop sorts and walks once per distinct address. Configuration
 * sends rebuild one shared RacsConfigRecord per controller through ReadControllerConfiguration,
 * ReadTaTypesFromDb and ReadUsersFromDb before pushing it. Event download, quick user update and
 * online monitoring make either the real call or a dummy call, depending on each controller's
 * IsActive flag, and report progress through the three public events.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling
{
	/// <summary>
	/// Encapsulates behaviour of RACS 4 subsystem which takes part in online
	/// monitoring.
	/// </summary>
	public class RacsSubsystemWrapper : IRacsSubsystemWrapper
	{
		#region Private fields

		/// <summary>
		/// Channel id from the CommChannel record. SetRacsChannel copies it into the subsystem's
		/// SubsystemID, so it must be assigned before that call.
		/// </summary>
		private readonly int _commchanId;
		/// <summary>
		/// Set by OpenCommunicationChannel: true when channel creation raised
		/// RACS4CommunicationChannelCreationError, false after a CreateChannel call returned 0.
		/// </summary>
		private bool _channelError;
		/// <summary>
		/// Keeps the DetectControllers wait loop spinning. The cancel and progress handlers clear
		/// it, and so does the subsystem's CancelSearch property.
		/// </summary>
		private bool _controllerSearchInProgress;
		/// <summary>
		/// Database identifier passed to every DbQueryHandler this class creates.
		/// </summary>
		private readonly string _dbguid;
		/// <summary>
		/// The initializer is always replaced in the constructor by the record's IsActive value.
		/// </summary>
		private readonly bool _isActive = true;
		/// <summary>
		/// Subsystem object created with the wrapper and used for its whole life; every channel,
		/// controller and configuration call goes through it.
		/// </summary>
		private readonly RACSControllersSDK.RACS4Subsystem _racsSubsystem = new RACSControllersSDK.RACS4Subsystem();

		#endregion


		#region Public properties
        
        /// <summary>
		/// Reference to RACS 4 subsystem stored in this object.
		/// </summary>
		public RACSControllersSDK.RACS4Subsystem RacsSubsystem
		{
			get { return _racsSubsystem; }
		}


		/// <summary>
		/// Determines if subsystem is installed and will be used in online monitoring.
		/// </summary>
		public bool IsActive
		{
			get { return _isActive; }
		}


		/// <summary>
		/// Identifier of communication channel (from CommChannel table).
		/// </summary>
		public int CommChannelId
		{
			get { return _commchanId; }
		}


        /// <summary>
        /// Reports the last channel-creation outcome recorded by OpenCommunicationChannel. It
        /// starts false, and the EGT path never changes it.
        /// </summary>
        public bool ChannelError
        {
            get { return _channelError; }
        }

		#endregion


		#region Public event handlers
        
        /// <summary>
		/// Declares event for changed controller.
		/// </summary>
		public event ControllerChangedEvent OnControllerChanged;


		/// <summary>
		/// Declares event for completed events transfer to text file.
		/// </summary>
		public event EventsDownloadedInFileReady OnEventsInFileReady;


		/// <summary>
		/// Declares event for transfer of events progress indicator.
		/// </summary>
		public event EventsDownloadInChannelProgress OnEventsDownloadInChannelProgress;

		#endregion


		#region Methods

		/// <summary>
		/// Craetes and initializes <b>RacsSubsystemWrapper</b> object using data passed in parameters.
		/// </summary>
		/// <param name="commChRecord"></param>
		public RacsSubsystemWrapper(CommChannelDetailsEditDataSet.CommunicationChannelRow commChRecord, string dbguid)
		{
			// Assigned before SetRacsChannel runs, because that method writes _commchanId into
			// SubsystemID; moving this line below the call would leave SubsystemID at the field's
			// default of 0.
			_commchanId = commChRecord._CommChannel_;
			_isActive = commChRecord.IsActive;
			_dbguid = dbguid;


			SetRacsChannel(commChRecord);
			// Called before this wrapper attaches its three search handlers, which
			// DetectControllers depends on to clear _controllerSearchInProgress.
			_racsSubsystem.UnsubscribeAllEventHandlers();
			_racsSubsystem.OnControllerFound += new RACSControllersSDK.ControllerFoundEvent(racsSubsystem_OnControllerFound);
			_racsSubsystem.OnControllerFindingProgress += new RACSControllersSDK.FindControllerProgressEvent(racsSubsystem_OnControllerFindingProgress);
			_racsSubsystem.OnCancelSearch += new RACSControllersSDK.SearchingControllersCancelled(_racsSubsystem_OnCancelSearch);
		}


		/// <summary>
		/// Gets controllers from <i>ControlPointTerminals</i> database table and
		/// fills list with it.
		/// </summary>
		/// <param name="con">Database connection.</param>
		public void FillControllersFromDb(OleDbConnection con)
		{
			// Builds the subsystem's controller list from the controllers stored for this channel.
			// On an EGT channel it first opens a session and asks for the controllers found there.
			// Each stored controller then passes through UpdateCtrlIpIfNecessary before it is
			// added.
			DbQueryHandler dbh = new DbQueryHandler(con, this._dbguid, Application.CurrentCulture);
			// Stays null on channels other than EGT, and UpdateCtrlIpIfNecessary then marks every
			// non-terminal controller inactive.
			List<RACSControllersSDK.RACSController> terminals = null;

			if(_racsSubsystem.CommunicationChannel.ChannelType == RACSControllersSDK.RACSChannelType.EGT)
			{
				try
				{
					// An exception from opening the session or from the search is swallowed, which
					// leaves terminals null with the same effect as a non-EGT channel.
					RACSControllersSDK.EGTPProxy.OpenSession(_racsSubsystem.CommunicationChannel.Passw, _racsSubsystem.CommunicationChannel.IPPort);
					terminals = RACSControllersSDK.EGTPProxy.FindAllControllers(null);
				}
				catch {}
			}

			
			List<RACSControllersSDK.RACSController> l = dbh.GetListControllersForChannel(_commchanId);
			foreach (RACSControllersSDK.RACSController ctrl in l)
			{
				try
				{
					// A controller already on the list makes AddController throw the duplicate
					// exception. It is ignored, so the first copy stays and the remaining
					// controllers still load.
					RACSControllersSDK.RACSController newctrl = UpdateCtrlIpIfNecessary(terminals, ctrl);
					_racsSubsystem.AddController(newctrl);
				}
				catch (RACSControllersSDK.RACS4ConfigurationExcDuplicateController e)
				{
				}
			}
		}


		/// <summary>
		/// Patches IP address of controller with IP address of readerptrter if there is any readerptrter with matching
		/// serial number on the list. If there isn's set IsActive flag to false.
		/// </summary>
		/// <param name="listrtats"></param>
		/// <param name="ctrl"></param>
		/// <returns></returns>
		private RACSControllersSDK.RACSController UpdateCtrlIpIfNecessary(List<RACSControllersSDK.RACSController> listrtats, RACSControllersSDK.RACSController ctrl)
		{
			// Matching is by Address alone. With a found list, a non-terminal controller whose
			// address is on it is replaced by the found object and marked active; one not on it
			// keeps its own object and is marked inactive. Without a list, non-terminals are
			// marked inactive. Terminal-type controllers come back untouched in both cases.
			// Example: stored address 7, with found entries at 3 and 7, returns the found
			// address-7 object with IsActive true.
			RACSControllersSDK.RACSController ret;

			if(listrtats != null)
			{
				if(ctrl.ControllerType != RACSControllersSDK.RACSControllerType.Terminal)
				{
					ret = listrtats.Find(delegate(RACSControllersSDK.RACSController rt) { return (rt.Address == ctrl.Address); });

					if(ret == null)
					{
						ctrl.IsActive = false;
					}
					else
					{
						// From here on, every field comes from the found controller, and the
						// stored object is dropped.
						ctrl = ret;
						ctrl.IsActive = true;
					}
				}
			}
			else
			{
				if(ctrl.ControllerType != RACSControllersSDK.RACSControllerType.Terminal)
				{
					ctrl.IsActive = false;
				}
			}

			return ctrl;
		}


		/// <summary>
		/// Reads configuration for particular controller from ControlPoints table.
		/// </summary>
		/// <param name="subsystem">Subsystem number identifier of controller.</param>
		/// <param name="addr">Controller addres.</param>
		/// <param name="cfgr">Controller configuration structure. It's updated with data.</param>
		/// <param name="dbcon">Database connection object.</param>
		public void ReadControllerConfiguration(int subsystem, int addr, ref RACSControllersSDK.RacsConfigRecord cfgr, OleDbConnection dbcon)
		{
			// Fills cfgr from ControlPoints rows at the given address. The first pass reads rows
			// whose external flag is false, the second rows whose flag is true. Each pass uses
			// only the first row whose TAID maps to the requested subsystem. If no row matches,
			// cfgr is left as it was.
			DbQueryHandler dbh = new DbQueryHandler(dbcon, _dbguid, Application.CurrentCulture);
			ControlPointConfigurationDataSet.ControlPointsConfWithTAIDDataTable dt = ControlPointConfigurationDataSet.GetControlPointsConfWithTAIDTableAdapter(dbcon).GetDataByAddressAndExternalFlag(addr, false);
			int howmanyOpts = dbh.GetHowManyAttendanceTerminalCustomOptions();
			ControlPointConfigurationDataSet.ControlPointsConfWithTAIDRow tak = null;

			// A null record is created for addr, so a caller that passes a null reference always
			// gets a record back, even when no row matches.
			if(cfgr == null) cfgr = new RACSControllersSDK.RacsConfigRecord(addr);

     			
			// The identification pass below sits inside this check, so it runs only when the
			// address has at least one non-external row.
			if(dt.Count > 0)
			{
				foreach (ControlPointConfigurationDataSet.ControlPointsConfWithTAIDRow row in dt)
				{
					ControlPointConfigurationDataSet.ControlPointsConfWithTAIDRow tmp = row;
					// Rows at one address can belong to different subsystems; GetSubsystemFromTAID
					// picks the one for the requested subsystem.
					if (CommunicationChannelsHandler.GetSubsystemFromTAID(tmp.ControlPointTAID) == subsystem)
					{
						tak = tmp;
						break;
					}
				}

				if(tak != null)
				{
					// Keys are cleared first because callers reuse one record across controllers.
					// The identification pass further down adds its keys without clearing.
					cfgr.ClearFunctionKeys();
					cfgr.AddFunctionKey(1, 1, false, tak.F1Function, tak.F1PassType);
					cfgr.AddFunctionKey(2, 2, false, tak.F2Function, tak.F2PassType);
					cfgr.AddFunctionKey(3, 3, false, tak.F3Function, tak.F3PassType);
					cfgr.AddFunctionKey(4, 4, false, tak.F4Function, tak.F4PassType);

					ControlPointsExtraTaModesDataLayer extem = new ControlPointsExtraTaModesDataLayer();
					extem.DbCon = dbcon;
					// Extra TA modes stored for this control point are appended after the four
					// fixed keys.
					List<RACSControllersSDK.RACSFunctionKey> addfuncs = extem.GetControlPointExtraTaModes(tak.ControlPointID);
					cfgr.AddAdditionalFunctionKeys(addfuncs);


					cfgr.Type = tak.DefaultTaType;
					cfgr.OpenTime = tak.OpenTime;
					cfgr.TimeToClose = tak.TimeToClose;
					cfgr.EnbOpenTmMin = tak.EnbOpenTmMin;

					cfgr.AddInputLine(1, tak.In1Type, tak.In1Function, tak.SelIn1DT);
					cfgr.AddInputLine(2, tak.In2Type, tak.In2Function, tak.SelIn2DT);
					cfgr.AddInputLine(3, tak.In3Type, tak.In3Function, tak.SelIn3DT);
					cfgr.AddOutputLine(1, tak.Rel1FunID);
					cfgr.AddOutputLine(2, tak.Rel2FunId);
					cfgr.AddOutputLine(3, tak.Rel3FunID);

					bool val;
					// Options run from 1 to the configured count, each read from column
					// CustOption{i}. A missing, null or non-bool column throws, and that option is
					// then sent as false. A count of 0 adds no options.
					for(int i=1; i<=howmanyOpts; i++)
					{
						try
						{
							val = (bool)tak[string.Format("CustOption{0}", i)];
						}
						catch
						{
							val  = false;
						}
						cfgr.AddCustomOption(i, dbh.GetCustomOptionName(i), val);
					}
				}


				#region Support for identification checkpoints
				// External rows describe the identification checkpoint at the same address. Its
				// keys are added with the flag true and its type goes to TermRcpType. Its
				// OpenTime, TimeToClose and EnbOpenTmMin overwrite the first pass's values, and
				// its input and output lines go through the same Add calls.
				dt = ControlPointConfigurationDataSet.GetControlPointsConfWithTAIDTableAdapter(dbcon).GetDataByAddressAndExternalFlag(addr, true);
				tak = null;
     			
				if(dt.Count > 0)
				{
					foreach (ControlPointConfigurationDataSet.ControlPointsConfWithTAIDRow row in dt)
					{
						ControlPointConfigurationDataSet.ControlPointsConfWithTAIDRow tmp = row;
						if (CommunicationChannelsHandler.GetSubsystemFromTAID(tmp.ControlPointTAID) == subsystem)
						{
							tak = tmp;
							break;
						}
					}

					if(tak != null)
					{
						cfgr.AddFunctionKey(1, 1, true, tak.F1Function, tak.F1PassType);
						cfgr.AddFunctionKey(2, 2, true, tak.F2Function, tak.F2PassType);
						cfgr.AddFunctionKey(3, 3, true, tak.F3Function, tak.F3PassType);
						cfgr.AddFunctionKey(4, 4, true, tak.F4Function, tak.F4PassType);

						cfgr.TermRcpType = tak.DefaultTaType;
						cfgr.OpenTime = tak.OpenTime;
						cfgr.TimeToClose = tak.TimeToClose;
						cfgr.EnbOpenTmMin = tak.EnbOpenTmMin;

						cfgr.AddInputLine(1, tak.In1Type, tak.In1Function, tak.SelIn1DT);
						cfgr.AddInputLine(2, tak.In2Type, tak.In2Function, tak.SelIn2DT);
						cfgr.AddInputLine(3, tak.In3Type, tak.In3Function, tak.SelIn3DT);
						cfgr.AddOutputLine(1, tak.Rel1FunID);
						cfgr.AddOutputLine(2, tak.Rel2FunId);
						cfgr.AddOutputLine(3, tak.Rel3FunID);
					}
				}
				#endregion
			}
		}


		/// <summary>
		/// Fills given configuration structure with user identifiers downloaded from database.
		/// </summary>
		/// <param name="con">Connection to database.</param>
		/// <param name="cfgr">Controller configuration structure. It's updated with data.</param>
		public void ReadUsersFromDb(OleDbConnection con, ref RACSControllersSDK.RacsConfigRecord cfgr)
		{
			// Clears the user list first, so users from a previous controller do not carry over in
			// a reused record, then adds every employee transponder in the database.
			cfgr.Users.Clear();
			EmployeeTranspondersEditDataSet dset = new EmployeeTranspondersEditDataSet();
			dset.FillWholeDataSet(con);

			foreach (EmployeeTranspondersEditDataSet.EmployeeTranspondersRow em in dset.EmployeeTransponders)
			{
				// TransponderNo becomes an uppercase hex string left-padded with zeros to 10
				// characters: for example 255 gives FF, then 00000000FF. Longer values are not
				// cut. The third argument is always an empty string.
				RACSControllersSDK.RACSUser usr = new RACSControllersSDK.RACSUser(em.UserID, Convert.ToInt64(em.TransponderNo).ToString("X").PadLeft(10, '0'), "");
				cfgr.Users.Add(usr);
			}
		}


		/// <summary>
		/// Returns the first event type whose EventTypeId equals id, or null when none does.
		/// </summary>
		private TaEventType FindEvent(List<TaEventType>listevtypes, int id)
		{
			return listevtypes.Find(delegate(TaEventType evt) { return evt.EventTypeId == id; });
		}
        

		/// <summary>
		/// Reads TA type names from database to be used in controllers' LCD display.
		/// </summary>
		/// <param name="cfgr">Controller configuration structure.</param>
		/// <param name="dbcon">Database connection.</param>
		public void ReadTaTypesFromDb(ref RACSControllersSDK.RacsConfigRecord cfgr, OleDbConnection dbcon)
		{
			// Rebuilds the TA type names. Terminal readers get names of at most 16 characters;
			// every other reader type gets full names. cfgr.ReaderType must already be set, which
			// is why callers assign it just before this call.
			cfgr.TaTypes.Clear();

			if(cfgr.ReaderType == RACSControllersSDK.RACSControllerType.Terminal)
			{
				AddTaTypesWithShortNames(ref cfgr, dbcon);
			}
			else
			{
				AddTaTypesWithLongNames(ref cfgr, dbcon);
			}


			// A fixed set of LCD strings follows. Each has a message id, a second numeric argument
			// and a localized text from Misc, and none depends on the database.
			cfgr.AddLcdString(101, 1, Misc.m678);
			cfgr.AddLcdString(102, 1, Misc.m679);
			cfgr.AddLcdString(103, 1, Misc.m680);
			cfgr.AddLcdString(104, 1, Misc.m681);
			cfgr.AddLcdString(105, 1, Misc.m682);
			cfgr.AddLcdString(106, 1, Misc.m683);
			cfgr.AddLcdString(108, 1, Misc.m685);
			cfgr.AddLcdString(120, 1, Misc.m685);
			cfgr.AddLcdString(56, 2, Misc.m686);
			cfgr.AddLcdString(57, 2, Misc.m687);
			cfgr.AddLcdString(140, 1, Misc.m688);
			cfgr.AddLcdString(121, 1, Misc.m686);
			cfgr.AddLcdString(50, 2, Misc.m686);
			cfgr.AddLcdString(51, 2, Misc.m687);
			cfgr.AddLcdString(216, 1, Misc.m688);
			cfgr.AddLcdString(217, 1, Misc.m687);
			cfgr.AddLcdString(109, 1, Misc.m689);
			cfgr.AddLcdString(117, 1, Misc.m690);
			cfgr.AddLcdString(124, 1, Misc.m691);
			cfgr.AddLcdString(128, 1, Misc.m692);
			cfgr.AddLcdString(130, 1, Misc.m693);
			cfgr.AddLcdString(57, 2, Misc.m687);
        
		}


		/// <summary>
		/// Makes one TA type per event type from EventTypeDataLayer, using the full name with ź and
		/// Ź replaced by z and Z. An empty name falls back to the predefined code in brackets. If
		/// reading that code throws, the label becomes [Event&lt;code&gt;]; for example, code 12
		/// gives [Event12].
		/// </summary>
		private void AddTaTypesWithLongNames(ref RACSControllersSDK.RacsConfigRecord cfgr, OleDbConnection dbcon)
		{
			List<TaEventType> listevtypes;
			EventTypeDataLayer ett = new EventTypeDataLayer();
			string s;
			RACSControllersSDK.RACSTAType tat;


			ett.DbCon = dbcon;
			listevtypes = ett.GetEventTypesList();

			foreach (TaEventType taev in listevtypes)
			{
				s = taev.EventName;
				s = s.Replace('ź', 'z');
				s = s.Replace('Ź', 'Z');
				// Reset each iteration. When both the name and the predefined code are empty, tat
				// is still null when it reaches AddTaType.
				tat = null;

				if(s != string.Empty)
				{
					tat = new RACSControllersSDK.RACSTAType(taev.EventCode, s);
				}
				else
				{
					try
					{
						if(taev.PredefinedCode != string.Empty)
						{
							tat = new RACSControllersSDK.RACSTAType(taev.EventCode, string.Format("[{0}]", taev.PredefinedCode));
						}
					}
					catch
					{
						s = string.Format("Event{0}", taev.EventCode);
						tat = new RACSControllersSDK.RACSTAType(taev.EventCode, string.Format("[{0}]", s));
					}
				}

				cfgr.AddTaType(tat);
			}		
		}


		/// <summary>
		/// Used for Terminal readers. Names of up to 16 characters are kept as they are. A longer
		/// name is replaced by ShortName when that is not empty, and otherwise cut to its first 16
		/// characters. Example: a 20-character name with an empty ShortName yields its first 16
		/// characters. If reading ShortName throws, the label becomes [Event&lt;code&gt;].
		/// </summary>
		private void AddTaTypesWithShortNames(ref RACSControllersSDK.RacsConfigRecord cfgr, OleDbConnection dbcon)
		{
			EventTypesDataSet dset = new EventTypesDataSet();
			string s;
			RACSControllersSDK.RACSTAType tat;

			dset.FillViewDataSet(dbcon);
			foreach (EventTypesDataSet.EventTypesRow am in dset.EventTypes)
			{
				s = am.Name;
				s = s.Replace('ź', 'z');
				s = s.Replace('Ź', 'Z');

				if(s.Length <= 16)
				{
					tat = new RACSControllersSDK.RACSTAType(am.EventCode, s);
				}
				else
				{
					try
					{
						if(am.ShortName != string.Empty)
						{
							tat = new RACSControllersSDK.RACSTAType(am.EventCode, string.Format("{0}", am.ShortName));
						}
						else
						{
							s = s.Substring(0, 16);
							tat = new RACSControllersSDK.RACSTAType(am.EventCode, string.Format("{0}", s));
						}
					}
					catch
					{
						s = string.Format("Event{0}", am.EventCode);
						tat = new RACSControllersSDK.RACSTAType(am.EventCode, string.Format("[{0}]", s));
					}
				}

				cfgr.AddTaType(tat);
			}
		}


		/// <summary>
		/// Reads TA type names from database and truncates them to 14 characters.
		/// </summary>
		/// <param name="cfgr">Controller configuration structure.</param>
		public void ReadTaTypesFromDb2(ref RACSControllersSDK.RacsConfigRecord cfgr, OleDbConnection dbcon)
		{
			// Uses a 14-character limit and brackets every replacement. A longer name becomes
			// [PredefinedCode]; when the code is empty or reading it throws, it becomes its own
			// first 14 characters in brackets. Example: a 20-character name with no code gives [ +
			// 14 characters + ], 16 in all. This method does not branch on ReaderType, and the LCD
			// strings it adds match those in ReadTaTypesFromDb.
			cfgr.TaTypes.Clear();

			EventTypesDataSet dset = new EventTypesDataSet();
			string s;
			RACSControllersSDK.RACSTAType tat;

			dset.FillViewDataSet(dbcon);
			foreach (EventTypesDataSet.EventTypesRow am in dset.EventTypes)
			{
				s = am.Name;
				s = s.Replace('ź', 'z');
				s = s.Replace('Ź', 'Z');

				if(s.Length <= 14)
				{
					tat = new RACSControllersSDK.RACSTAType(am.EventCode, s);
				}
				else
				{
					try
					{
						if(am.PredefinedCode != string.Empty)
						{
							tat = new RACSControllersSDK.RACSTAType(am.EventCode, string.Format("[{0}]", am.PredefinedCode));
						}
						else
						{
							s = s.Substring(0, 14);
							tat = new RACSControllersSDK.RACSTAType(am.EventCode, string.Format("[{0}]", s));
						}
					}
					catch
					{
						// s is longer than 14 characters in this branch, so Substring(0, 14) stays
						// within the string.
						s = s.Substring(0, 14);
						tat = new RACSControllersSDK.RACSTAType(am.EventCode, string.Format("[{0}]", s));
					}
				}

				cfgr.AddTaType(tat);
			}
			
			cfgr.AddLcdString(101, 1, Misc.m678);
			cfgr.AddLcdString(102, 1, Misc.m679);
			cfgr.AddLcdString(103, 1, Misc.m680);
			cfgr.AddLcdString(104, 1, Misc.m681);
			cfgr.AddLcdString(105, 1, Misc.m682);
			cfgr.AddLcdString(106, 1, Misc.m683);
			cfgr.AddLcdString(108, 1, Misc.m685);
			cfgr.AddLcdString(120, 1, Misc.m685);
			cfgr.AddLcdString(56, 2, Misc.m686);
			cfgr.AddLcdString(57, 2, Misc.m687);
			cfgr.AddLcdString(140, 1, Misc.m688);
			cfgr.AddLcdString(121, 1, Misc.m686);
			cfgr.AddLcdString(50, 2, Misc.m686);
			cfgr.AddLcdString(51, 2, Misc.m687);
			cfgr.AddLcdString(216, 1, Misc.m688);
			cfgr.AddLcdString(217, 1, Misc.m687);
			cfgr.AddLcdString(109, 1, Misc.m689);
			cfgr.AddLcdString(117, 1, Misc.m690);
			cfgr.AddLcdString(124, 1, Misc.m691);
			cfgr.AddLcdString(128, 1, Misc.m692);
			cfgr.AddLcdString(130, 1, Misc.m693);
			cfgr.AddLcdString(57, 2, Misc.m687);
        
		}


		/// <summary>
		/// Returns controller name based on specified identifier.
		/// </summary>
		/// <param name="id">Controller identifier.</param>
		/// <returns>Returns controller name based on specified identifier.</returns>
		private string GetControllerNameById(int id)
		{
			// Formats a listed controller as [address] name: for example, address 5 named Gate
			// gives [5] Gate. An address not on the list gives an empty string, which callers
			// still pass to OnControllerChanged.
			RACSControllersSDK.RACSController ctrl = _racsSubsystem.FindControllerOnList(id);

			if (ctrl != null)
			{
				return string.Format("[{0}] {1}",ctrl.Address, ctrl.Name);
			}
			else return string.Empty;
		}

		#endregion


		#region Private methdos for event handling
        
        /// <summary>
		/// Invokes <see cref="OnControllerChanged"/> event.
		/// </summary>
		/// <param name="controllerName">Name of controller.</param>
		private void FireOnControllerChanged(string controllerName)
		{
			// Raising with no subscribers does nothing, thanks to the null check; the other two
			// Fire methods work the same way.
			if(OnControllerChanged != null)
			{
				OnControllerChanged(controllerName);
			}
		}


		/// <summary>
		/// Invokes OnEventsDownloadInChannelProgress event.
		/// </summary>
		/// <param name="progr">Percentages a task completed.</param>
		private void FireOnEventsDownloadInChannelProgress(int progr)
		{
			// The value passed is the running total built in DownloadEventsFromSubsystem, not a
			// per-controller step.
			if(OnEventsDownloadInChannelProgress != null)
			{
				OnEventsDownloadInChannelProgress(progr);
			}
		}


		/// <summary>
		/// Invokes OnEventsInFileReady event.
		/// </summary>
		/// <param name="fname">Path to saved file.</param>
		private void FireOnEventsInFileReady(string fname)
		{
			if(OnEventsInFileReady != null)
			{
				// Raised only when the download for a controller returned at least one event.
				OnEventsInFileReady(fname);
			}
		}
		#endregion


		#region Event handlers for racsSubsystem

		/// <summary>
		/// Breaks controller search loop.
		/// </summary>
		private void _racsSubsystem_OnCancelSearch()
		{
			// Clearing the flag ends the wait loop in DetectControllers.
			_controllerSearchInProgress = false;
		}


		/// <summary>
		/// Is invoked when controller is found. At the moment it performs no operation.
		/// </summary>
		/// <param name="controllerAddress"></param>
		/// <param name="controllerName"></param>
		private void racsSubsystem_OnControllerFound(int controllerAddress, string controllerName)
		{
		}


		private void racsSubsystem_OnControllerFindingProgress(int progress)
		{
			// Progress of 100 or more counts as a finished search and ends the DetectControllers
			// wait loop; lower values change nothing.
			if(progress > 99) _controllerSearchInProgress = false;
		}

		#endregion


		#region Channel-related methods

		/// <summary>
		/// Sets communication channel used to access subsystem instance.
		/// </summary>
		/// <param name="commChRecord">Comm. channel record read from database.</param>
		public void SetRacsChannel(CommChannelDetailsEditDataSet.CommunicationChannelRow commChRecord)
		{
			// Maps CommChannelType onto the subsystem channel. Type 1 is serial COM with a port
			// number; 2 is TCP/IP and 4 is UDP, both with address and port; 3 is EGT, with
			// password and port taken from ParamStr. Any other value leaves the channel settings
			// as they were. SubsystemID is set in every case.
			if(commChRecord.CommChannelType == 1)
			{
				_racsSubsystem.Channel.ChannelType = RACSControllersSDK.RACSChannelType.COM;
				_racsSubsystem.Channel.ComPort = commChRecord.SerialPortNo;
			}
			else if(commChRecord.CommChannelType == 2)
			{
				_racsSubsystem.Channel.ChannelType = RACSControllersSDK.RACSChannelType.TCPIP;
				_racsSubsystem.Channel.IPAddr = commChRecord.IPAddr;
				_racsSubsystem.Channel.IPPort = commChRecord.IpPort;
			}
            else if (commChRecord.CommChannelType == 4)
            {
                _racsSubsystem.Channel.ChannelType = RACSControllersSDK.RACSChannelType.UDP;
                _racsSubsystem.Channel.IPAddr = commChRecord.IPAddr;
                _racsSubsystem.Channel.IPPort = commChRecord.IpPort;
            }
			else if (commChRecord.CommChannelType == 3)
			{
				_racsSubsystem.Channel.ChannelType = RACSControllersSDK.RACSChannelType.EGT;

				string tmpparams;
				try
				{
					// When reading ParamStr throws, for example when the column holds no value,
					// the default string below is used instead.
					tmpparams = commChRecord.ParamStr;
				}
				catch (Exception)
				{
					tmpparams = "                ;54487"; //default
				}

				// The parameter string has the form password;port: for example, abc;5000 gives
				// password abc and port 5000. A string without a semicolon makes the [1] index
				// throw, and a non-numeric port makes int.Parse throw. Neither exception is caught
				// here.
				_racsSubsystem.Channel.Passw = tmpparams.Split(';')[0];
				_racsSubsystem.Channel.IPPort = int.Parse(tmpparams.Split(';')[1]);
			}
			
			_racsSubsystem.SubsystemID = _commchanId;
		}


		/// <summary>
		/// Opens communication channel to controllers.
		/// </summary>
		/// <returns>Returns "True" if connection is successfully opened.</returns>
		public bool OpenCommunicationChannel()
		{
			// EGT channels open a proxy session and record OPEN or CLOSE_ON_ERROR from its result.
			// Other channels return true at once when already OPEN. A channel in CLOSE state first
			// has its native channel and configuration released. The return value is true only
			// when the last CreateChannel call returned 0.
			if(_racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.EGT)
			{
				bool opened;
				opened = RACSControllersSDK.EGTPProxy.OpenSession(_racsSubsystem.Channel.Passw, _racsSubsystem.Channel.IPPort);
				_racsSubsystem.Channel.Status = opened ? RACSControllersSDK.RACSChannelStatus.OPEN : RACSControllersSDK.RACSChannelStatus.CLOSE_ON_ERROR;
				return opened;
			}
			else
			{			
				int resp = -1;

				if(_racsSubsystem.Channel.Status == RACSControllersSDK.RACSChannelStatus.OPEN) return true;

				if(_racsSubsystem.Channel.Status == RACSControllersSDK.RACSChannelStatus.CLOSE)
				{
					try
					{
						// Release failures are ignored; the CreateChannel call that follows
						// decides success.
						RACSControllersSDK.PR602LCDProxy.pr602DestroyChannel();
					}
					catch {}

					try
					{
						RACSControllersSDK.PR602LCDProxy.pr602FreeConfig();
					}
					catch {}
				}


				// TCP/IP and UDP share one path and differ only in the CreateChannel overload; UDP
				// passes an extra true argument.
				if (_racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.TCPIP || _racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.UDP)
				{
					try
					{
						// A NOT_DEFINED channel skips creation, so resp stays -1 and the method
						// returns false even though OpenChannel still runs.
						if (_racsSubsystem.Channel.Status != RACSControllersSDK.RACSChannelStatus.NOT_DEFINED)
						{
							if (_racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.TCPIP)
							{
								resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.IPAddr, _racsSubsystem.Channel.IPPort);
							}
							else
							{
								resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.IPAddr, _racsSubsystem.Channel.IPPort, true);
							}


							// A nonzero result gets one retry after releasing the native channel
							// and configuration, and the retry's result becomes the return value.
							if (resp == 0)
							{
								_channelError = false;
							}
							else
							{
								try
								{
									RACSControllersSDK.PR602LCDProxy.pr602DestroyChannel();
								}
								catch {}

								try
								{
									RACSControllersSDK.PR602LCDProxy.pr602FreeConfig();
								}
								catch {}
							
								if (_racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.TCPIP)
								{
									resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.IPAddr, _racsSubsystem.Channel.IPPort);
								}
								else
								{
									resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.IPAddr, _racsSubsystem.Channel.IPPort, true);
								}							
							}
						}
						_racsSubsystem.OpenChannel();
					}
					catch (RACSControllersSDK.RACS4CommunicationChannelCreationError)
					{
						// On a creation error the flag is set, the native channel is released and
						// creation is tried once more. This retry runs inside the catch block, so
						// a second creation error reaches the caller.
						_channelError = true;

						try
						{
							RACSControllersSDK.PR602LCDProxy.pr602DestroyChannel();
						}
						catch {}

						try
						{
							RACSControllersSDK.PR602LCDProxy.pr602FreeConfig();
						}
						catch {}

						if (_racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.TCPIP)
						{
							resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.IPAddr, _racsSubsystem.Channel.IPPort);
						}
						else
						{
							resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.IPAddr, _racsSubsystem.Channel.IPPort, true);
						}
					}
				}
				else if(_racsSubsystem.Channel.ChannelType == RACSControllersSDK.RACSChannelType.COM)
				{
					try
					{
						if(_racsSubsystem.Channel.Status != RACSControllersSDK.RACSChannelStatus.NOT_DEFINED)
						{
							// Serial channels get no retry: a nonzero result leaves resp nonzero,
							// and the method returns false.
							resp = _racsSubsystem.CreateChannel(_racsSubsystem.Channel.ComPort);
							if(resp == 0)
							{
								_channelError = false;
							}
						}
						_racsSubsystem.OpenChannel();
					}
					catch (RACSControllersSDK.RACS4CommunicationChannelCreationError)
					{
						_channelError = true;
					}
				}
				return (resp == 0);
			}
		}


		/// <summary>
		/// Closes communication channel to controllers.
		/// </summary>
		/// <returns>Returns "True" if channel is successfully closed.</returns>
		public bool CloseCommunicationChannel()
		{
			// Closes only when the status is not already CLOSE, then returns true only if the
			// status reads CLOSE afterwards.
			if(_racsSubsystem.ChannelStatus != RACSControllersSDK.RACSChannelStatus.CLOSE)
			{
				_racsSubsystem.CloseChannel();
			}
			return (_racsSubsystem.ChannelStatus == RACSControllersSDK.RACSChannelStatus.CLOSE);
		}


		#endregion


		#region Control point / controller-related methods

		/// <summary>
		/// Detects all controllers on subsystem.
		/// </summary>
		/// <returns>Returns list of RACSController objects.</returns>
		public List<RACSControllersSDK.RACSController> DetectControllers()
		{
			// Tries to open the channel, ignoring any exception, and runs a search only if the
			// status then reads OPEN; otherwise it returns null.
			if(_racsSubsystem.CommunicationChannel.Status != RACSControllersSDK.RACSChannelStatus.OPEN)
			{
				try
				{
					OpenCommunicationChannel();
					if(_racsSubsystem.CommunicationChannel.Status == RACSControllersSDK.RACSChannelStatus.CLOSE_ON_ERROR)
					{
					}
				}
				catch (Exception e)
				{
				}
			}

			if(_racsSubsystem.ChannelStatus == RACSControllersSDK.RACSChannelStatus.OPEN)
			{
				try
				{
					// The flag is set before the search starts so that handlers raised during
					// FindAllControllers can clear it.
					_controllerSearchInProgress = true;
					_racsSubsystem.FindAllControllers();
					// Spins on the calling thread, with no timeout, until the progress handler
					// sees 100, the cancel handler fires or the subsystem reports CancelSearch.
					while (_controllerSearchInProgress)
					{
						if (_racsSubsystem.CancelSearch)
						{
							_controllerSearchInProgress = false;
						}
					}
					return _racsSubsystem.Controllers;
				}
				catch 
				{
					// Any exception from the search closes the channel and returns null, the same
					// result as a channel that did not open.
					CloseCommunicationChannel();
					return null;
				}
			}
			else return null;
		}


		/// <summary>
		/// Sends configuration to all active controllers in specified subsystem.
		/// </summary>
		/// <param name="dbcon">Connection to database.</param>
		public void SendConfigurationToAllControllers(OleDbConnection dbcon)
		{
			// Opens the channel if needed, ignoring failure, then walks the sorted controller list
			// once per distinct address. The first distinct controller gets RTC synchronization
			// turned on, and every later one off. Active controllers get a full configuration
			// rebuilt from the database; inactive ones get the dummy configuration call.
			if(_racsSubsystem.CommunicationChannel.Status != RACSControllersSDK.RACSChannelStatus.OPEN)
			{
				try
				{
					_racsSubsystem.OpenChannel();
				}
				catch
				{

				}
			}


			// One record object is refilled for every controller. When no ControlPoints row
			// matches an address, its control point settings stay those of the previous
			// controller.
			RACSControllersSDK.RacsConfigRecord cfgr = _racsSubsystem.ConfigRecord;


			if(_racsSubsystem.Controllers != null)
			{
				_racsSubsystem.Controllers.Sort();
				if(_racsSubsystem.Controllers.Count > 0)
				{

				}


				// Starting at -1 makes the first controller count as new. A repeat is skipped only
				// when it directly follows the same address in the sorted list.
				int prevaddr = -1;
				bool rtc_synchro = true;
				foreach (RACSControllersSDK.RACSController ctrl in _racsSubsystem.Controllers)
				{
					try
					{
						_racsSubsystem.SetActiveController(ctrl.Address);

						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);

							if(rtc_synchro)
							{
								// Only the first distinct address handled gets true. If an
								// exception hits that controller before this line, the next
								// controller takes its place.
								cfgr.SetRtcSynchro(true);
								rtc_synchro = false;
							}
							else
							{
								cfgr.SetRtcSynchro(false);
							}


							if(ctrl.IsActive)
							{
								// The order is: close the channel and reset ConfigCreated, rebuild
								// the record, hand it back, select the controller again, then
								// reopen the channel and send.
								_racsSubsystem.CloseChannel();
								_racsSubsystem.ConfigCreated = false;
								ReadControllerConfiguration(_racsSubsystem.SubsystemID, ctrl.Address, ref cfgr, dbcon);

								// Set before ReadTaTypesFromDb, which chooses short or long names
								// from it.
								cfgr.ReaderType = ctrl.ControllerType;
								ReadTaTypesFromDb(ref cfgr, dbcon);
								cfgr.ReaderId = ctrl.Address;
								ReadUsersFromDb(dbcon, ref cfgr);

								_racsSubsystem.ConfigRecord = cfgr;
								_racsSubsystem.SetActiveController(ctrl.Address);
								_racsSubsystem.SetConfigurationForActiveController(cfgr);
								_racsSubsystem.ConfigRecord.ConfString();
								_racsSubsystem.UpdateConfigRecord(string.Empty);
								_racsSubsystem.OpenChannel();
								_racsSubsystem.SendConfigurationToActiveController();
								// Pauses 500 ms after each configuration is sent, before moving to
								// the next controller.
								System.Threading.Thread.Sleep(500);
							}
							else
							{
								_racsSubsystem.SendDummyConfigurationToInActiveController();
							}
						}

						// Processes pending window messages between controllers so the form keeps
						// responding during the loop.
						Application.DoEvents();
						
						// Updated only after a controller completes. When an exception skips this
						// line, a repeated entry with the same address is tried again.
						prevaddr = ctrl.Address;
				
					}
					catch
					{
						
					}
				}
			}

		}


		/// <summary>
		/// Sends configuration to one particular controller.
		/// </summary>
		/// <param name="con">Database connection.</param>
		/// <param name="subsystemId">Subsystem identifier.</param>
		/// <param name="address">Controller address.</param>
		/// <param name="dbcon">Database connection.</param>
		public void SendConfigurationToOneController(OleDbConnection con, int subsystemId, int address, OleDbConnection dbcon)
		{
			// Sends a rebuilt configuration to the controller at address. With no controller list,
			// the list is loaded from the database, and the method returns without sending if it
			// is still null. Users are read through con, everything else through dbcon.
			RACSControllersSDK.RacsConfigRecord cfgr = _racsSubsystem.ConfigRecord;


			// This read uses the controller that was active before address is selected below. The
			// read after CloseChannel repeats it for the selected controller.
			ReadControllerConfiguration(_racsSubsystem.SubsystemID, _racsSubsystem.ActiveController, ref cfgr, dbcon);


			// Get first controller in subsystem.
			if(_racsSubsystem.Controllers != null)
			{
				_racsSubsystem.Controllers.Sort();
			}
			else
			{
				FillControllersFromDb(dbcon);
				if(_racsSubsystem.Controllers != null)
				{
					_racsSubsystem.Controllers.Sort();
				}
				else
				{
					return;
				}
			}

			// Holds the address of the first entry after sorting. With an empty list it stays 0,
			// so address 0 is then treated as first.
			int firstctrl = 0;
			if(_racsSubsystem.Controllers.Count > 0)
			{
				firstctrl = _racsSubsystem.Controllers[0].Address;
			}


			_racsSubsystem.SetActiveController(address);
			string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
			FireOnControllerChanged(controllername);

			// Set RTC control flag if it's first controller.
			bool rtcset = (_racsSubsystem.ActiveController == firstctrl);
			// Turns RTC synchronization on for the first controller only. No false value is
			// written here, so for any other controller the record keeps its existing setting.
			if(rtcset)
			{
				cfgr.SetRtcSynchro(true);
			}


			if (_racsSubsystem.ConfigRecord != null)
			{
				_racsSubsystem.ConfigRecord.ConfString();
			}

			_racsSubsystem.CloseChannel();
			_racsSubsystem.ConfigCreated = false;
			ReadControllerConfiguration(_racsSubsystem.SubsystemID, _racsSubsystem.ActiveController, ref cfgr, dbcon);

			// ReaderType is set before ReadTaTypesFromDb for the same reason as in the
			// all-controller send.
			cfgr.ReaderType = _racsSubsystem.GetActiveController().ControllerType;
			ReadTaTypesFromDb(ref cfgr, dbcon);
			cfgr.ReaderId = _racsSubsystem.ActiveController;
			ReadUsersFromDb(con, ref cfgr);

			_racsSubsystem.ConfigRecord = cfgr;
			_racsSubsystem.SetActiveController(_racsSubsystem.ActiveController);
			_racsSubsystem.SetConfigurationForActiveController(cfgr);
			_racsSubsystem.ConfigRecord.ConfString();
			_racsSubsystem.UpdateConfigRecord(string.Empty);
			_racsSubsystem.OpenChannel();
			_racsSubsystem.SendConfigurationToActiveController();
		}


		/// <summary>
		/// Downloads events from subsystem.
		/// </summary>
		/// <returns>Returns list of downloaded events.</returns>
		public List<RACSControllersSDK.RACSEvent>DownloadEventsFromSubsystem(OleDbConnection dbcon)
		{
			// Collects events from every distinct controller address into rettes and returns them;
			// it returns null only when the subsystem has no controller list. Controllers that are
			// active or of type PR738 are read for real, and the rest get the dummy read. The file
			// path a read reports is passed to OnEventsInFileReady when that read returned events.
			List<RACSControllersSDK.RACSEvent> ret = new List<RACSControllersSDK.RACSEvent>();
			List<RACSControllersSDK.RACSEvent> rettes = new List<RACSControllersSDK.RACSEvent>();
			int startProgr = 0;

			if(_racsSubsystem.CommunicationChannel.Status != RACSControllersSDK.RACSChannelStatus.OPEN)
			{
				try
				{
					_racsSubsystem.OpenChannel();
				}
				catch
				{
				}
			}
            
			if(_racsSubsystem.Controllers == null) return null;

			// Add controller to subsystem if none exist.
			if(_racsSubsystem.Controllers.Count == 0)
			{
				// With an empty list, one controller is added per control point address in the
				// database, with ATTypeID cast directly to the controller type.
				ControlPointsDataSet.ControlPointsDataTable addrtable = ControlPointsDataSet.GetControlPointsTableAdapter(dbcon).GetAdressesTable();
				foreach (ControlPointsDataSet.ControlPointsRow cp in addrtable)
				{
					RACSControllersSDK.RACSControllerType rtt = (RACSControllersSDK.RACSControllerType)cp.ATTypeID;
					_racsSubsystem.AddController(cp.Address, rtt);
				}
			}


			// Ok, let's go through all controllers.
			if(_racsSubsystem.Controllers.Count > 0)
			{
				// Integer division spreads progress over the list: 3 controllers step by 33 and
				// end at 99, and 7 step by 14 and end at 98. Skipped repeat addresses add no step,
				// so the final value can be lower.
				int progrincrem = 100 / _racsSubsystem.Controllers.Count;
				int prevaddr = -1;

				_racsSubsystem.Controllers.Sort();

				foreach (RACSControllersSDK.RACSController ctrl in _racsSubsystem.Controllers)
				{
					try
					{	
						if(ctrl.Address != prevaddr)
						{
							// Unlike the other loops, the name is looked up by the loop's own
							// address before SetActiveController.
							string controllername = GetControllerNameById(ctrl.Address);
							_racsSubsystem.SetActiveController(ctrl.Address);
							FireOnControllerChanged(controllername);

							// Active TAK OR PR738.
							if(ctrl.IsActive | ctrl.ControllerType == RACSControllersSDK.RACSControllerType.PR738)
							{
								RACSControllersSDK.RacsConfigRecord cfgr =  _racsSubsystem.ConfigRecord;
								// The record is rebuilt and applied to the selected controller,
								// and ConfigCreated is reset before UpdateConfigRecord, as in the
								// send paths, before events are fetched.
								ReadControllerConfiguration(_racsSubsystem.SubsystemID, ctrl.Address, ref cfgr, dbcon);

								_racsSubsystem.SetConfigurationForActiveController(cfgr);
								_racsSubsystem.ConfigCreated = false;
								_racsSubsystem.UpdateConfigRecord(string.Empty);

								string filepath = string.Empty;
								// Reset to an empty list first. After a failed read, whose message
								// is shown in a message box, AddRange adds nothing,
								// OnEventsInFileReady is not raised and the loop goes on.
								ret = new List<RACSControllersSDK.RACSEvent>();
                                
								try
								{
									ret = _racsSubsystem.GetEventsFromActiveController(ref filepath);
								}
								catch (Exception e)
								{
									MessageBox.Show(e.Message);
								}

								if(ret.Count > 0) FireOnEventsInFileReady(filepath);
								rettes.AddRange(ret);
							}
							else
							{
								// Inactive TAK
								_racsSubsystem.ReadDummyEventsFromInActiveController();
							}
              
							// Progress bar part.
							startProgr += progrincrem;
							FireOnEventsDownloadInChannelProgress(startProgr);
						}
						// Same repeat-skipping rule as in SendConfigurationToAllControllers, and
						// likewise updated only when no exception occurred.
						prevaddr = ctrl.Address;
					}
					catch(Exception e)
					{
					}
				} // foreach
			}
            
			return (rettes);
		}

		#endregion


		#region Quick user update
        
        /// <summary>
		/// Sends information about user (key, add-on) to all active controllers 
		/// in specified subsystem and do it faster than normal configuration sending
		/// process.
		/// </summary>
		/// <param name="uid">User identifier.</param>
		/// <param name="card">Code of new key or 0 if no key is to be sent.</param>
		public void QuickUserUpdateInAllControllers(int uid, long card)
		{
			// Sends one user's data to each distinct controller address through QuickUserUpdate,
			// without rebuilding configurations; inactive controllers get the dummy update
			// instead. A null list sends nothing, and an exception for one controller is ignored
			// so the loop goes on. SetActiveController runs for every entry, repeats included,
			// while the event and the update run once per address.
			if(_racsSubsystem.Controllers == null) return;
			_racsSubsystem.Controllers.Sort();

			int prevaddr = -1;

			foreach (RACSControllersSDK.RACSController ctrl in _racsSubsystem.Controllers)
			{
				try
				{
					_racsSubsystem.SetActiveController(ctrl.Address);

					if(ctrl.IsActive)
					{
						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);
							_racsSubsystem.QuickUserUpdate(uid, card);
						}
					}
					else
					{
						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);
							_racsSubsystem.DummyQuickUserUpdateForInactiveController();
						}
					}
					Application.DoEvents();
					prevaddr = ctrl.Address;
				}
				catch
				{
				}
			}
		}
		#endregion


		#region Online monitoring

		/// <summary>
		/// Sets up all ative controllers for online monitoring.
		/// </summary>
		public void SetMonitoringOnlineForAllControllers(RACSControllersSDK.EventOccuredOnTerminal onEvent)
		{
			// Returns before monitoring is enabled when there is no controller list. Otherwise
			// monitoring is enabled on the subsystem first, then started for each distinct active
			// controller with its address, the subsystem id, its IP address and port, the onEvent
			// callback and the formatted name; inactive controllers get the dummy monitoring call.
			if(_racsSubsystem.Controllers == null) return;
			_racsSubsystem.Controllers.Sort();
			_racsSubsystem.EnableOnlineMonitoring();

			int prevaddr = -1;

			foreach (RACSControllersSDK.RACSController ctrl in _racsSubsystem.Controllers)
			{
				try
				{
					_racsSubsystem.SetActiveController(ctrl.Address);
					if(ctrl.IsActive)
					{
						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);
							_racsSubsystem.DoOnlineMonitoring(
								ctrl.Address,
								_racsSubsystem.SubsystemID, 
								ctrl.IPAddress, 
								ctrl.IpPort, 
								onEvent, controllername);
						}
					}
					else
					{
						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);
							_racsSubsystem.DummyOnlineMonitoring();
						}
					}
					Application.DoEvents();
					prevaddr = ctrl.Address;
				}
				catch
				{
				}
			}
		}


		/// <summary>
		/// Stops online monitoring on all controllers in specified subsystem.
		/// </summary>
		public void StopMonitoringOnlineForAllControllers()
		{
			// Mirrors the start method: monitoring is disabled on the subsystem first, then
			// stopped for each distinct active controller with the same address, subsystem id, IP
			// address and port. Inactive controllers get the same dummy call used when starting.
			if(_racsSubsystem.Controllers == null) return;
			_racsSubsystem.Controllers.Sort();
			_racsSubsystem.DisableOnlineMonitoring();

			int prevaddr = -1;

			foreach (RACSControllersSDK.RACSController ctrl in _racsSubsystem.Controllers)
			{
				try
				{
					_racsSubsystem.SetActiveController(ctrl.Address);

					if(ctrl.IsActive)
					{
						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);
							_racsSubsystem.StopOnlineMonitoring(ctrl.Address,
								_racsSubsystem.SubsystemID, 
								ctrl.IPAddress, 
								ctrl.IpPort);
						}
					}
					else
					{
						if(ctrl.Address != prevaddr)
						{
							string controllername = GetControllerNameById(_racsSubsystem.ActiveController);
							FireOnControllerChanged(controllername);
							_racsSubsystem.DummyOnlineMonitoring();
						}
					}
					Application.DoEvents();
					prevaddr = ctrl.Address;
				}
				catch
				{
				}
			}
		}
		#endregion


	}
}
