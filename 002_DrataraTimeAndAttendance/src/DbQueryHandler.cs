/*
 * Stores time-and-attendance data in an OleDb database and keeps its schema current. Controller
 * records are read from and written to ControlPoints and ControlPointsConfiguration. Incoming
 * controller events are resolved to an employee, control point and event type, then routed by
 * AddEventsFoundToBD into Events or SystemEvents after a duplicate check; pictures and online
 * events go to a separate SQLite picture database found through DatabaseInfo. Every query shares
 * the one connection in _dbcon, which TryOpenConnection opens on demand.
 * MakeCompliantWithNewestDBVersion upgrades a file in place, and RefreshDataLayer loads the lookup
 * handlers and prepares the reusable commands that the event insert path depends on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.Properties;

namespace Dratara.TimeAndAttendance
{
  public partial class DbQueryHandler
  {
    /// <summary>
    /// The single connection every query in the class runs on. It can be replaced through
    /// DatabaseConnection, and CloseDataLayer disposes it and sets it to null, after which no query
    /// in this class can run.
    /// </summary>
    OleDbConnection _dbcon;
    /// <summary>
    /// Key of this database, passed to SQLiteUtils.GetDBKey to find the matching entry in the
    /// picture database. It is set after the constructor has opened the connection.
    /// </summary>
    string _dbguid;

    // aktualnie używana kultura
    CultureInfo _culture; 

    // handler aktualnych uzytkownikow
    EmployeeTranspondersHandler _etrH=new EmployeeTranspondersHandler();
    
    // handler unikalnych nazw sterowników
    ControlPointsHandler _cpointsH=new ControlPointsHandler();
    
    // handler unikalnych rodzajów zdarzeń
    EventTypesHandler _evTypeH=new EventTypesHandler();

    // handler rodzajów zdarzeń systemowych
    SystemEventTypesHandler _sevTypeH = new SystemEventTypesHandler();
    /// <summary>
    /// Descriptors loaded from SystemEventTypes by FillSystemEventsDescriptorList. AddEventToBD
    /// looks up an incoming system event here by comparing its EventCode with SystemEventCode, so
    /// the list must be loaded before system events can be stored.
    /// </summary>
    List<SystemEventDescriptor> _listSystemEvtsTypes = new List<SystemEventDescriptor>();

    // komendy do baz danych
    OleDbCommand _cmd = new OleDbCommand();

    // zestaw komend utilitarnych z bazy danych
    List<DBQUtilityCommand> UtilityCommandsList = new List<DBQUtilityCommand>();

    /// <summary>
    /// Stores the connection and culture, then opens the connection unless its connection string is
    /// empty. No lookup data is loaded and no command is prepared here; that happens in
    /// RefreshDataLayer.
    /// </summary>
    public DbQueryHandler(OleDbConnection dbcon, string dbguid, CultureInfo clt)
    {
      _dbcon = dbcon;
      _culture = clt;
      TryOpenConnection();
      _dbguid = dbguid;
    }

    /// <summary>
    /// Each method reads _dbcon when it runs, so a new connection set here is used by later queries
    /// at once. The prepared utility commands are re-pointed at _dbcon before every execution, so
    /// they follow the change too.
    /// </summary>
    public OleDbConnection DatabaseConnection
    {
      get
      {
        return _dbcon;
      }
      set
      {
        _dbcon = value;
      }
    }

    /// <summary>
    /// Builds four parameterised commands once so event storage can reuse them: duplicate counts
    /// for Events and SystemEvents, and inserts into both tables. OleDb binds parameters by
    /// position, so the order of the Add calls must follow the order of the question marks. An
    /// exception at any step silently stops the rest, leaving only the commands added so far, and
    /// the lookups in FindUtilityCommand then return null for the others.
    /// </summary>
    private void PrepareUtilityCommands()
    {
      OleDbCommand newcmd = null;
      string command = "";

      try
      {
        command = "SELECT COUNT(*) AS HMany FROM Events WHERE Events.[DateTime] = ?  AND "+
                                                            " EmployeeID=? AND " + 
                                                            "ControlPointID=? AND "+
                                                            "EventTypeID=?";
        newcmd = new OleDbCommand(command);
        newcmd.Connection = _dbcon;
        TryOpenConnection();
        // Parameter order follows the WHERE clause: date, employee, control point, event type.
        // CheckIfSameEventAlreadyExist fills them by index 0 to 3 in this order.
        newcmd.Parameters.Add("@EVTDT", OleDbType.Date);
        newcmd.Parameters.Add("@EMPLID", OleDbType.Integer);
        newcmd.Parameters.Add("@CPID", OleDbType.Integer);
        newcmd.Parameters.Add("@EVTID", OleDbType.Integer);
        // Prepare needs an open connection and typed parameters, which is why TryOpenConnection
        // runs and all parameters are added before it.
        newcmd.Prepare();

        DBQUtilityCommand dbq = new DBQUtilityCommand { Command = newcmd, CommandType = UtilityCommands.CheckIfSameEventExist };
        UtilityCommandsList.Add(dbq);

        // SystemEvents rows have no employee, so this count takes three parameters: date, control
        // point and system event code.
        command = "SELECT COUNT(*) AS HMany FROM SystemEvents WHERE SystEvDateTime=?  AND "+ 
                                                            " ControlPointID=? AND "+
                                                            "SystEvTypeID=?";
        newcmd = new OleDbCommand(command);
        newcmd.Connection = _dbcon;
        TryOpenConnection();
        newcmd.Parameters.Clear();
        newcmd.Parameters.Add("@EVTDT", OleDbType.Date);
        newcmd.Parameters.Add("@CPID", OleDbType.Integer);
        newcmd.Parameters.Add("@EVTID", OleDbType.Integer);
        newcmd.Prepare();

        dbq = new DBQUtilityCommand { Command = newcmd, CommandType = UtilityCommands.CheckIfSameSystemEvtExist };
        UtilityCommandsList.Add(dbq);

        // Same column order as the Events duplicate count; DBQInsertEvent issues the same
        // statement as an unprepared command.
        command = "INSERT INTO `Events`([DateTime],`EmployeeID`,`ControlPointID`,`EventTypeID`) "+
                  "VALUES (?, ?, ?, ?)";
        newcmd = new OleDbCommand(command);
        newcmd.Connection = _dbcon;
        TryOpenConnection();
        newcmd.Parameters.Clear();
        newcmd.Parameters.Add("@EVDT", OleDbType.Date);
        newcmd.Parameters.Add("@EMPLID", OleDbType.Integer);
        newcmd.Parameters.Add("@CTRPID", OleDbType.Integer);
        newcmd.Parameters.Add("@EVTID", OleDbType.Integer);
        newcmd.Prepare();

        dbq = new DBQUtilityCommand { Command = newcmd, CommandType = UtilityCommands.DbqInsertHistoryEvent };
        UtilityCommandsList.Add(dbq);

        // DBQInsertSystemEvent fills these three parameters by index 0 to 2, so their order here
        // is binding.
        command = "INSERT INTO `SystemEvents`(`SystEvDateTime`,`ControlPointID`,`SystEvTypeID`) "+
                  "VALUES (?, ?, ?)";

        newcmd = new OleDbCommand(command);
        newcmd.Connection = _dbcon;
        TryOpenConnection();
        newcmd.Parameters.Add("@SYSTEVDT", OleDbType.Date);
        newcmd.Parameters.Add("@CTRPID", OleDbType.Integer);
        newcmd.Parameters.Add("@EVTID", OleDbType.Integer);
        newcmd.Prepare();

        dbq = new DBQUtilityCommand { Command = newcmd, CommandType = UtilityCommands.DbqInsertSystemEvent };
        UtilityCommandsList.Add(dbq);

      }
      catch
      { }
    }

    /// <summary>
    /// Returns the command of the given type, or null when PrepareUtilityCommands has not run or
    /// stopped before adding it. Callers decide what null means: DBQInsertSystemEvent and
    /// CheckIfSameSystemEventAlreadyExist throw, CheckIfSameEventAlreadyExist builds the command
    /// itself.
    /// </summary>
    private OleDbCommand FindUtilityCommand(UtilityCommands cmdType)
    {
      DBQUtilityCommand cmd = UtilityCommandsList.Find(dbc => dbc.CommandType == cmdType);
      if (cmd != null)
        return cmd.Command;
      else
        return null;
    }

    /// <summary>
    /// Reloads the system event descriptors, clearing the list first so repeated calls do not
    /// duplicate entries. A code that cannot be read as an integer, such as a null, is stored as -1
    /// so no event code from a controller matches it.
    /// </summary>
    private void FillSystemEventsDescriptorList()
    {
      _listSystemEvtsTypes.Clear();
      SystemEventDescriptor std = null;
      string cmdstring = "SELECT SystemEventCode, SystemEventName, Predefined, PredefinedCode  "+
                         "FROM SystemEventTypes";
      using (OleDbCommand cmd = new OleDbCommand(cmdstring))
      {
        cmd.Connection = _dbcon;
        TryOpenConnection();
        try
        {
          using (var rdr = cmd.ExecuteReader())
          {
            while (rdr.Read())
            {
              int _sevcode=0;
              try
              {
                _sevcode = rdr.GetInt32(0);
              }
              catch { _sevcode = -1; }

              // Name, Predefined and PredefinedCode have no fallback: a null in any of them
              // throws, and the outer catch ends the load silently, keeping the rows read so far.
              string _sevName = rdr.GetString(1);
              bool _pred = rdr.GetBoolean(2);
              string _predCode = rdr.GetString(3);

              std = new SystemEventDescriptor
              {
                SystemEventCode = _sevcode,
                SystemEventName = _sevName,
                Predefined = _pred,
                PredefinedCode = _predCode,
              };

              _listSystemEvtsTypes.Add(std);
            }
          }
        }
        catch
        { }
      }

    }

    // jezeli potrzebnie to otwieramy polączenie bazodanowe
    private void TryOpenConnection()
    {
      // With an empty connection string nothing is opened, and the shared command is not touched
      // either.
      if (_dbcon.ConnectionString == "")
        return;
        // Every caller still sets its own command's Connection; this assignment affects only the
        // shared _cmd.
        _cmd.Connection = _dbcon;
        // Only a closed connection is opened and an open one is left as it is, so calling this
        // before every query costs a state check.
        if (_dbcon.State == System.Data.ConnectionState.Open);
        else
            _dbcon.Open();
    }

    // Pobierz ilość wkładków parametryzujących terminale
    public int GetHowManyAttendanceTerminalCustomOptions()
    {
        // COUNT(*) comes back as a 32-bit integer, which the cast to int relies on.
        // GetConfigRecordForControlPointId uses the result as the number of CustOption columns to
        // read, so it must not exceed the four CustOption columns of ControlPointsConfiguration.
        string cmdstring = "SELECT COUNT(*) AS HMany FROM AttTerminalCustomOptions";
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Connection = _dbcon;
            TryOpenConnection();
            var obj = (int)cmd.ExecuteScalar();
            return obj;
        }
    }

    // Pobierz nazwę konfiguracyjną wkładki
    public string GetCustomOptionName(int cntOpt)
    {
        // Looks up the configuration name by option number; when no row has that number,
        // ExecuteScalar returns null and "NA" is returned in its place.
        string cmdstring = "SELECT CustOptionConfName FROM AttTerminalCustomOptions WHERE CustOptionNumber=?";
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Parameters.Add("@CSTOPTNO", OleDbType.Char).Value = cntOpt;
            cmd.Connection = _dbcon;
            TryOpenConnection();
            var obj = (string)cmd.ExecuteScalar();
            if (obj == null)
                obj = "NA";
            return obj;
        }
    }

    // Pobierz wyświetlaną nazwę wkładki
    public string GetCustomOptionDisplayName(int cntOpt)
    {
        // Same lookup as GetCustomOptionName on the display column, but returns null when no row
        // matches.
        string cmdstring = "SELECT CustOptionDisplayName FROM AttTerminalCustomOptions WHERE CustOptionNumber=?";
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Parameters.Add("@CSTOPTNO", OleDbType.Char).Value = cntOpt;
            cmd.Connection = _dbcon;
            TryOpenConnection();
            var obj = (string)cmd.ExecuteScalar();
            return obj;
        }
    }

    // Pobierz stan wkładki dla sterwonika
    public bool GetCustomOptionState(int ctrlId, int k)
    {
        // The column name is built from k, so k = 2 reads CustOption2; only 1 to 4 name existing
        // columns. The cast to bool throws when no configuration row exists for ctrlId or the
        // value is null.
        string cstopt = string.Format("CustOption{0}", k);
        string cmdstring = string.Format("SELECT {0} FROM ControlPointsConfiguration WHERE ControlPointID=?", cstopt);
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Parameters.Add("@CTRPIDE", OleDbType.Integer).Value = ctrlId;
            cmd.Connection = _dbcon;
            TryOpenConnection();
            var obj = (bool)cmd.ExecuteScalar();
            return obj;
        }
    }

    // pobierz dane o sterowniku o podanym id
    public RACSControllersSDK.RACSController GetRacsControllerById(int ctrlId)
    {
    
        // Returns null when no ControlPoints row has the id. If several rows share it, each is
        // built in turn and the last one read is returned, each time together with a configuration
        // loaded by a separate query.
        RACSControllersSDK.RACSController ctr = null;
        // The select order fixes the reader indices below: 0 Address, 1 ControlPointTAID, 2 Name,
        // 3 IPAddress, 4 IPPort, 5 ATTypeID, 6 IsActive. The named marker @CTRPID is still bound
        // by position to the single parameter.
        string cmdstring = "SELECT Address, ControlPointTAID, Name, IPAddress, IPPort, ATTypeID, IsActive  FROM ControlPoints WHERE ControlPointID=@CTRPID";

       using (OleDbCommand cmd = new OleDbCommand(cmdstring))
       {
           cmd.Parameters.Add("@CTRPID", OleDbType.Integer).Value = ctrlId;
           cmd.Connection = _dbcon;
           TryOpenConnection();
            
            using (var rdr=cmd.ExecuteReader())
            { 
             
              while (rdr!=null && rdr.Read())
              {
                
                // A null or non-integer Address becomes -1, and a controller with that address is
                // marked inactive further down whatever IsActive says.
                int addr;
                try
                {
                    addr = rdr.GetInt32(0);
                }
                catch { addr = -1; }

                string sh_descr = rdr.GetString(2);
                string ipaddr = "127.0.0.1";
                try
                {
                    ipaddr = rdr.GetString(3);
                }
                catch (Exception)
                {
                }
                
                int ipport = 23456;
                try
                {
                    ipport = rdr.GetInt32(4);
                }
                catch
                {
                }

                int cttype = 1;
                try
                {
                    cttype = rdr.GetInt32(5);
                }
                catch
                {
                }

                Boolean isact = rdr.GetBoolean(6);
                if (addr == -1)
                    isact = false;

                // An ATTypeID of 2 selects controller type 2; every other value, including the
                // fallback 1 for a null, selects type 1.
                RACSControllersSDK.RACSControllerType ctrtype = (RACSControllersSDK.RACSControllerType)1;
                if (cttype == 2)
                    ctrtype = (RACSControllersSDK.RACSControllerType)2;

              ctr = new RACSControllersSDK.RACSController(sh_descr, ctrtype, addr, ipaddr, ipport);
              ctr.IsActive = isact;
              // The configuration is read by a second command while this reader is still open. It
              // is null when ControlPointsConfiguration has no row for the id, and the controller
              // is returned with a null configuration.
              RACSControllersSDK.RacsConfigRecord rec = GetConfigRecordForControlPointId(ctrlId);
              ctr.Configuration = rec;
             
              }
              return ctr;
            }
       }

    }

    // pobierz dane o sterowniku po jego TAID
    public RACSControllersSDK.RACSController GetRacsControllerByTaid(String taid)
    {
        // Returns null when no TAID matches; with several matches the controller from the last row
        // read is returned.
        RACSControllersSDK.RACSController ctr = null;
        // LIKE without wildcards compares the whole TAID, so "3/12/1" finds only that TAID unless
        // the value itself contains a wildcard character. Indices differ from
        // GetRacsControllerById: Name is column 1 here, and Custom1 and Custom2 are columns 6 and
        // 7.
        string cmdstring = "SELECT Address, Name, IPAddress, IPPort, ATTypeID, IsActive, Custom1, Custom2  FROM ControlPoints WHERE ControlPointTAID LIKE ?";
     
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Parameters.Add("@TAID", OleDbType.Char).Value = taid;
            cmd.Connection = _dbcon;
            TryOpenConnection();
          
            using(var rdr=cmd.ExecuteReader())
            { 
                while (rdr!=null && rdr.Read())
                {
                    
                    
                    int addr;
                    try{
                        addr=rdr.GetInt32(0);
                    }catch{addr=-1;}

                    // Name has no fallback; a null Name throws out of the method, unlike the
                    // address, IP and type columns.
                    string sh_descr=rdr.GetString(1);
                    string ipaddr = "127.0.0.1";
                    try
                    {
                        ipaddr = rdr.GetString(2);
                    }
                    catch
                    { }
                    int ipport = 23456;
                    try
                    {
                        ipport = rdr.GetInt32(3);
                     }
                     catch{}
                    int cttype = 1;
                    try
                    {
                        // ATTypeID is read as a 32-bit integer. A stored 2 gives controller type
                        // 2 and any other value gives type 1.
                        cttype = rdr.GetInt32(4);
                    }
                    catch{}

                    Boolean isact=rdr.GetBoolean(5);
                    if (addr == -1)
                        isact = false;

                    RACSControllersSDK.RACSControllerType ctrtype = (RACSControllersSDK.RACSControllerType)1;
                    if(cttype==2)
                        ctrtype = (RACSControllersSDK.RACSControllerType)2;

                    ctr=new RACSControllersSDK.RACSController(sh_descr,ctrtype,addr,ipaddr,ipport);
                    // Unlike the other readers, this one sets the two custom comments. Null
                    // comments become empty strings.
                    ctr.IsActive = isact;
                    // AddControllerToBD takes the TAID from the controller found here.
                    ctr.TAID = taid;
                    try
                    {
                        ctr.CustComment1 = rdr.GetString(6);
                    }
                    catch
                    {
                        ctr.CustComment1 = string.Empty;
                    }
                    try
                    {
                        ctr.CustComment2 = rdr.GetString(7);
                    }
                    catch
                    {
                        ctr.CustComment2 = string.Empty;
                    }

                    
                   
                }
            
             
            }
            return ctr;
        }
    }

    /// <summary>
    /// dodaj dany sterownik do bazy danych
    /// </summary>
    private void InsertRACSControllerToBD(ref RACSControllersSDK.RACSController ctr)
    {
        // Writes a new ControlPoints row from ctr and reads the generated autonumber back into
        // ctr.ControlPointId, which AddControllerToBD then uses to find or create the
        // configuration row. The row is stored as active whatever ctr.IsActive was, and ctr is set
        // to match. Any failure is swallowed, so ControlPointId keeps its previous value and the
        // caller is not told.
        try
        {
            string cmdstring = "INSERT INTO `ControlPoints` (`Address`,`Name`, `Custom1`, `Custom2`, `ControlPointTAID`, `IsActive`, `ATTypeID`, `IpPort`, `IpAddress`) VALUES (@ADDR, @CTRNAME, @CUST1, @CUST2, @TAID, @ISACT, @ATTYPE, @IPPORT, @IPADDR)";
            string cmdgetid = "Select @@Identity";
           
            using (OleDbCommand cmd = new OleDbCommand(cmdstring))
            {
                // The nine parameters are bound in Add order, so this order must follow the column
                // list; the @ names in VALUES only label them.
                cmd.Parameters.Add("@ADDR", OleDbType.Integer).Value = ctr.Address;
                cmd.Parameters.Add("@CTRNAME", OleDbType.Char).Value = ctr.Name;
                cmd.Parameters.Add("@CUST1", OleDbType.Char).Value = ctr.CustComment1;
                cmd.Parameters.Add("@CUST2", OleDbType.Char).Value = ctr.CustComment2;
                cmd.Parameters.Add("@TAID", OleDbType.Char).Value = ctr.TAID;
                cmd.Parameters.Add("@ISACT", OleDbType.Boolean).Value = true;
                cmd.Parameters.Add("@ATTYPE", OleDbType.Integer).Value =  (int)ctr.ControllerType;
                cmd.Parameters.Add("@IPPORT", OleDbType.Integer).Value = ctr.IpPort;
                cmd.Parameters.Add("@IPADDR", OleDbType.Char).Value = ctr.IPAddress;
              
                cmd.Connection=_dbcon;
                TryOpenConnection();
                cmd.ExecuteNonQuery();

                // The same command and connection run SELECT @@Identity, which returns the
                // autonumber generated by the insert just made on this connection; the cast
                // assumes it arrives as a 32-bit integer, as an autonumber does.
                cmd.CommandText = cmdgetid;

                ctr.ControlPointId = (int)cmd.ExecuteScalar();
                ctr.IsActive = true;
                
            }

        }
        catch (Exception)
        {
        }
    }
  
    // pobiera konfigurację sterownika dla podanego ControllerId
    public RACSControllersSDK.RacsConfigRecord GetConfigRecordForControlPointId(int ctrlId)
    {
        // Maps ControlPointsConfiguration rows onto one config record by column position, so the
        // select list and every index below must change together.
        RACSControllersSDK.RacsConfigRecord rec = null;
        string cmdstring = "SELECT AndModeID0, AndNormalMode, ControlPointAddress, CustOption1, CustOption2, CustOption3, CustOption4, DefaultTaType, EnbOpenTmMin,[External], F1Function, F1PassType, F2Function, F2PassType, F3Function, F3PassType, F4Function, F4PassType, FDTestRTC, FdRel1Cancel, ForbidDuress, In1Type, In1Function, SelIn1DT, In2Type, In2Function, SelIn2DT, In3Type, In3Function, SelIn3DT, LockAfterClosing, NoEntryOnclosed, OpenDoorDelay,OpenTime, Rel1FunID, Rel2FunId, Rel3FunID, TermExitType, TimeLock, TimeToClose, WiegTermType, WinterSummerTime FROM  ControlPointsConfiguration  WHERE (ControlPointID = @CTRLPID)";
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Parameters.Add("@CTRLPID", OleDbType.Integer).Value = ctrlId;
            
            cmd.Connection = _dbcon;
           
            TryOpenConnection();

            using (var rdr = cmd.ExecuteReader())
            {
              // If several configuration rows share the ControlPointID, later rows overwrite the
              // scalar fields but keep appending options, keys, inputs and outputs to the same
              // record. If no row matches, null is returned.
              while (rdr.Read())
              {
                if (rec == null) rec = new RACSControllersSDK.RacsConfigRecord();

                rec.AndModeId0 = rdr.GetInt32(0);
                rec.AndNormalMode = rdr.GetInt32(1);
                rec.ReaderId = rdr.GetInt32(2);

                // The option count, and then each option's name, are read with further queries on
                // every row while this reader is open. With the two options
                // MakeCompliantWithNewestDBVersion inserts, i = 1 and 2 read columns 3 and 4,
                // CustOption1 and CustOption2.
                int maxCntOpt = GetHowManyAttendanceTerminalCustomOptions();

                for (int i = 1; i <= maxCntOpt; i++)
                {
                    RACSControllersSDK.RACSCustomOption custopt = new RACSControllersSDK.RACSCustomOption(i, GetCustomOptionName(i), rdr.GetBoolean(2 + i));
                    rec.AddCustomOption(custopt);
                }
                
                rec.Type = rdr.GetInt32(7);
                rec.EnbOpenTmMin = rdr.GetBoolean(8);
                rec.IsExternal = rdr.GetBoolean(9);

                // Key i reads its function and pass type at columns 10 + 2(i-1) and 11 + 2(i-1):
                // F1 uses 10 and 11, F4 uses 16 and 17, and FDTestRTC follows at 18. Each key also
                // receives IsExternal, so that field must be read before this loop.
                for (int i = 1; i <= 4; i++)
                {
                    RACSControllersSDK.RACSFunctionKey fk = new RACSControllersSDK.RACSFunctionKey(i, i, rec.IsExternal, rdr.GetInt32(10 + (2*(i-1))), rdr.GetInt32(11 + (2*(i-1))));
                    rec.AddFunctionKey(fk);
                }

                rec.FdTestRtc = rdr.GetBoolean(18);
                rec.FdRel1Cancel = rdr.GetBoolean(19);
                rec.ForbidDuress = rdr.GetBoolean(20);

                // Input i reads its type, function and SelIn column at 21 + 3(i-1) to 23 + 3(i-1):
                // input 1 uses 21 to 23 and input 3 uses 27 to 29, with LockAfterClosing next at
                // 30.
                for (int i = 1; i <= 3; i++)
                {
                    RACSControllersSDK.RACSInput inl = new RACSControllersSDK.RACSInput(i, rdr.GetBoolean(21 + (3*(i-1))), rdr.GetInt32(22 + (3*(i-1))), rdr.GetInt32(23 + (3*(i-1))));
                    rec.AddInputLine(inl);
                }

                rec.LockAfterClosing = rdr.GetBoolean(30);
                rec.NoEntryOnClosed = rdr.GetBoolean(31);
                rec.OpenDoorDelay = rdr.GetInt32(32);
                rec.OpenTime = rdr.GetInt32(33);

                // The three outputs read Rel1FunID to Rel3FunID at columns 34 to 36, directly
                // after OpenTime at 33.
                for (int i = 1; i <= 3; i++)
                {
                    RACSControllersSDK.RACSOutput oul = new RACSControllersSDK.RACSOutput(i, rdr.GetInt32(33 + i));
                    rec.AddOutputLine(oul);
                }
                
                // Columns 37 to 41 follow the select order. A null in any column read without a
                // try block makes its Get call throw, and the exception leaves the method.
                rec.TermExitType = rdr.GetInt32(37);
                rec.TimeLock = rdr.GetBoolean(38);
                rec.TimeToClose = rdr.GetInt32(39);
                rec.WiegTermType = rdr.GetInt32(40);
                rec.WinterSummerTime = rdr.GetBoolean(41);

              }
            }
        }

        return rec;
    }

    // The plainest configuration row of the controller: the defaults of the SDK's record for its
    // address, function keys, inputs and outputs without a function, no custom option.
    private void InsertDefaultControllerConfiguration(ref RACSControllersSDK.RACSController ctr,bool isextrn)
    {
        // ctr.ControlPointId must already hold the id of the controller's ControlPoints row,
        // because it is the key written here. The scalar settings come from a fresh config record
        // built for the controller's address, so they are that record's own defaults.
        RACSControllersSDK.RacsConfigRecord d = new RACSControllersSDK.RacsConfigRecord(ctr.Address);
        string cmdstring = "INSERT INTO ControlPointsConfiguration (ControlPointID, ControlPointAddress, DefaultTaType, `External`, F1Function, F1PassType, F2Function, F2PassType, F3Function, F3PassType, F4Function, F4PassType, In1Function, In1Type, SelIn1DT, In2Function, In2Type, SelIn2DT, In3Function, In3Type, SelIn3DT, Rel1FunID, Rel2FunID, Rel3FunID, FDTestRTC, WinterSummerTime, TermExitType, AndNormalMode, WiegTermType, AndModeID0, EnbOpenTmMin, OpenTime, OpenDoorDelay, TimeToClose, FdRel1Cancel, LockAfterClosing, NoEntryOnclosed, TimeLock, ForbidDuress, CustOption1, CustOption2, CustOption3, CustOption4) " +
            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
        // The 43 values follow the column list one for one: id, address, type, external flag,
        // eight zeros for the four function keys, three 0/false/0 triples for the inputs, three
        // zeros for the outputs, ten record fields, then five more record fields and four false
        // custom options.
        object[] values = { ctr.ControlPointId, ctr.Address, d.Type, isextrn, 0, 0, 0, 0, 0, 0, 0, 0, 0, false, 0, 0, false, 0, 0, false, 0, 0, 0, 0,
            d.FdTestRtc, d.WinterSummerTime, d.TermExitType, d.AndNormalMode, d.WiegTermType, d.AndModeId0, d.EnbOpenTmMin, d.OpenTime, d.OpenDoorDelay, d.TimeToClose,
            d.FdRel1Cancel, d.LockAfterClosing, d.NoEntryOnClosed, d.TimeLock, d.ForbidDuress, false, false, false, false };
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            // Names come out as @P0 to @P42 from the running count; they only label the
            // parameters, which are bound by position. AddWithValue infers each type from the
            // boxed value, so ints become integer and bools boolean parameters.
            foreach (object v in values)
                cmd.Parameters.AddWithValue("@P" + cmd.Parameters.Count, v);
            cmd.Connection = _dbcon;
            TryOpenConnection();
            cmd.ExecuteNonQuery();
        }
    }

    // Pobierz dane wszystkich sterowników
    // w wyniku przeszukania istniejącej bazy
    public List<RACSControllersSDK.RACSController> GetControlPointsFromDB()
    {
        // Reads every ControlPoints row into a controller without its configuration, with the same
        // fallbacks as GetRacsControllerById. An empty table gives an empty list.
        List<RACSControllersSDK.RACSController> clst=new List<RACSControllersSDK.RACSController>();
        RACSControllersSDK.RACSController ctr = null;
        string cmdstring = "SELECT Address, ControlPointTAID, Name, IPAddress, IPPort, ATTypeID, IsActive  FROM ControlPoints";
         
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Connection = _dbcon;
            TryOpenConnection();
            using (var rdr = cmd.ExecuteReader())
            { 
            
                while ((rdr != null) && rdr.Read())
                {

                    int addr;
                    try
                    {
                        addr = rdr.GetInt32(0);
                    }
                    catch
                    {
                        addr = -1;
                    }

                    string sh_descr = rdr.GetString(2);
                    string ipaddr = "127.0.0.1";
                    try
                    {
                        ipaddr = rdr.GetString(3);
                    }
                    catch (Exception)
                    {
                    }
                   
                    int ipport = 23456;
                    try
                    {
                        ipport = rdr.GetInt32(4);
                    }
                    catch
                    {
                    }

                    int cttype = 1;
                    try
                    {
                        // The stored type is read as a 32-bit integer, so a stored 2 gives
                        // controller type 2 here.
                        cttype = rdr.GetInt32(5);
                    }
                    catch
                    {
                    }
                    Boolean isact = rdr.GetBoolean(6);
                    if (addr == -1)
                        isact = false;

                    RACSControllersSDK.RACSControllerType ctrtype = (RACSControllersSDK.RACSControllerType)1;
                    if (cttype == 2)
                        ctrtype = (RACSControllersSDK.RACSControllerType)2;

                    ctr = new RACSControllersSDK.RACSController(sh_descr, ctrtype, addr, ipaddr, ipport);
                    ctr.IsActive = isact;
                    // The TAID is read by column name; a null TAID becomes an empty string through
                    // DBNull's ToString, which RepairCommChannelControlPointsIntegrity then skips
                    // because it does not parse as a number.
                    ctr.TAID = rdr["ControlPointTAID"].ToString();
                    clst.Add(ctr);

                }


            }
            return clst;
        }

    }
    
    /// <summary>
    /// metoda dodaje kontroler do bazy danych, 
    /// jeżeli istnieje taki kontroler podniesiony do wyższego poziomu, to aktualizuje go w bazie
    /// </summary>
    /// <param name="ctr">instancja kontrolera</param>
    /// <param name="isextrn">czy zewnetrzna czytnik?</param>
    public void AddControllerToBD(ref RACSControllersSDK.RACSController ctr, bool isextrn)
    {
        // 1 marks the internal reader and 0 the external one; the value becomes the last TAID
        // segment and the digit after T in a new name.
        int em_in=1;
        string s_em_in = string.Empty;
        TryOpenConnection();
       
        try
        {
            // A controller whose name contains this marker is never stored or updated.
            if (ctr.Name.Contains("ControllerAddressConflict"))
                return;

            List<RACSControllersSDK.RACSController> ctrlst = GetControlPointsFromDB();
            // An external reader is only registered for controllers whose type is not 2; for type
            // 2 the call returns without writing anything.
            if (isextrn)
            {
                if (ctr.ControllerType == (RACSControllersSDK.RACSControllerType)2)
                    return;
                em_in = 0;
            }
            // The TAID has the shape subsystem/address/reader: subsystem 3, address 12, internal
            // reader gives "3/12/1". AddEventToBD builds the same shape from an event, so both
            // must change together.
            string tSearched = string.Format("{2}/{0}/{1}",ctr.Address,em_in,ctr.Subsystem);
            RACSControllersSDK.RACSController ctrReceived = GetRacsControllerByTaid(tSearched);
            
            // A found row keeps its stored TAID and is updated through UpdateRACSController;
            // otherwise the controller gets a new name and TAID and is inserted.
            if (ctrReceived!=null)
            {
                ctr.TAID = ctrReceived.TAID;
                UpdateRACSController(ctr);
            }
            else
            {

                // The address is padded to four digits, so name "Gate", address 12, internal
                // reader becomes "Gate/0012/T1".
                ctr.Name = string.Format("{0}/{1}/T{2}", ctr.Name, ctr.Address.ToString().PadLeft(4, '0'),em_in);
                ctr.TAID = tSearched;
                InsertRACSControllerToBD(ref ctr);
            }

            // For an existing controller the id is whatever the caller set on ctr; for a new one
            // it is the identity read after the insert. A control point without a configuration
            // row gets its default one.
            RACSControllersSDK.RacsConfigRecord cc = GetConfigRecordForControlPointId(ctr.ControlPointId);
         

            if(cc==null)
            {
               InsertDefaultControllerConfiguration(ref ctr,isextrn);
            }

        }
        finally
        {
        }
    }
    
    /// <summary>
    /// Resolves the employee, control point and event type for the event from the lookup handlers
    /// and passes them to AddEventsFoundToBD. Events from any source other than SystemEvent are
    /// kept only when EventCode is 1. The reader segment is 0 for attendance events and 1
    /// otherwise, so an attendance event from controller 12 of subsystem 3 is looked up as
    /// "3/12/0".
    /// </summary>
    public void AddEventToBD(RACSControllersSDK.RACSEvent evt)
    {
        // find epmloyee id correlated with userId
        EmployeeTransponder emplTr = _etrH.FindUserIdOnList(evt.UserID);
        int em_in=1;
        if(evt.EventPlace!=RACSControllersSDK.RACSEventSource.SystemEvent)
        {
            if (evt.EventCode != 1)
                return;
        }
       
        if (evt.EventPlace == RACSControllersSDK.RACSEventSource.AttendanceEvent)
            em_in = 0;

        string ctrlPsrc=string.Format("{0}/{1}/{2}",evt.SubsystemID, evt.ControllerID, em_in); 
        // get controlpoints
        ControlPointDescr cpDescr = _cpointsH.FindControlPointTAIDOnList(ctrlPsrc);
        EventTypeDescr evDescr = null;
        SystemEventDescriptor systEventDescriptor = null;
        // Regular events are typed by TACode through the event type handler, system events by
        // EventCode in the list loaded by FillSystemEventsDescriptorList. A lookup that finds
        // nothing gives null, and the event is then not stored by the insert path.
        if (evt.EventPlace != RACSControllersSDK.RACSEventSource.SystemEvent)
            evDescr = _evTypeH.FindEventTypeTACodeOnList(evt.TACode);
        else
            systEventDescriptor = _listSystemEvtsTypes.Find(se => se.SystemEventCode == evt.EventCode);

        AddEventsFoundToBD(evt, emplTr, cpDescr, evDescr,systEventDescriptor);
        
    }
    
    // fill all local data in every journal direction
    public void FillDataForEvents()
    {
        // Loads every lookup the event path needs from the current connection: the system event
        // list here, then the employee transponder, control point, event type and system event
        // type handlers. The lookups reflect the tables as they were at this call.
        FillSystemEventsDescriptorList();
        _etrH.FillEmployeeTransponderFromCurrentDB(_dbcon);
        _cpointsH.FillControlPointsFromCurrentDB(_dbcon);
        _evTypeH.FillEventTypesFromCurrentDB(_dbcon);
        _sevTypeH.FillSystemEventTypesFromCurrentDB(_dbcon);
    }

    // add an employee event to Events in dbase
    private void DBQInsertEvent(DateTime dt, int emplID, int cpID, int evtID)
    {
        // Inserts one Events row with a command built on each call; any failure is swallowed, so
        // the caller cannot tell whether a row was written.
        try
        {
            string cmdstring = "INSERT INTO `Events`([DateTime],`EmployeeID`,`ControlPointID`,`EventTypeID`) VALUES (?, ?, ?, ?)";
            using (OleDbCommand cmd = new OleDbCommand(cmdstring))
            {
                cmd.Parameters.Add("@EVDT", OleDbType.Date).Value = dt;
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = emplID;
                cmd.Parameters.Add("@CTRPID", OleDbType.Integer).Value = cpID;
                cmd.Parameters.Add("@EVTID", OleDbType.Integer).Value = evtID;
                cmd.Connection = _dbcon;
                TryOpenConnection();
                cmd.ExecuteNonQuery();
            }
        }
        catch (Exception)
        {
        }
    }

    private void DBQInsertEventDAO(DateTime dt, int emplID, int cpID, int evtID)
    {
        try
        {
        }
        catch (Exception)
        {
        }
    }
 
    // the 'decision' tree, which type of event to add
    public void AddEventsFoundToBD(RACSControllersSDK.RACSEvent evt,EmployeeTransponder empltr, ControlPointDescr cpDescr,EventTypeDescr evtype,SystemEventDescriptor systEvtType)
    {
        // System events go to SystemEvents; input and attendance events go to Events through
        // AddHistoryEventToBD; every other source is ignored. Both insert methods catch their own
        // exceptions, so these message boxes only see exceptions raised outside them.
        try
        {
             switch (evt.EventPlace)
            {
                  case RACSControllersSDK.RACSEventSource.SystemEvent:
                           AddSystemEventToBD(evt, cpDescr, systEvtType);
                      break;
                  case RACSControllersSDK.RACSEventSource.InputEvent:
                  case RACSControllersSDK.RACSEventSource.AttendanceEvent:
                           AddHistoryEventToBD(evt, empltr, cpDescr, evtype);
                      break;
                  default:
                      break;

            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
            if(ex.InnerException!=null)
                MessageBox.Show(ex.InnerException.Message);
        }
    }

    // add a history event to dbase
    private void AddHistoryEventToBD(RACSControllersSDK.RACSEvent evt, EmployeeTransponder empltr, ControlPointDescr cpDescr, EventTypeDescr evtype)
    {
        // The picture database is opened and its key read before anything else, so a picture
        // database that cannot be reached stops the event from being stored even when it carries
        // no picture. Only events with a known employee and EventCode 1 go further.
        try
        {
            // obtain sqlite connection
            DatabaseInfoDataLayer di = new DatabaseInfoDataLayer {DbCon=_dbcon};
            System.Data.SQLite.SQLiteConnection sqcon = SQLiteUtils.GetConnection(di.GetPictureDataBasePath());
 
            // get dbkey
            int dbkey = SQLiteUtils.GetDBKey(_dbguid, sqcon);
            TryOpenConnection();

            bool isEmplEvent = (empltr!=null);

            if (isEmplEvent)
            {
                if (evt.EventCode == 1)
                {
                    DateTime dt = evt.EventDate;
                    // check if any events found was already inserted
                    if (_cpointsH != null && evtype != null && cpDescr != null && empltr != null)
                        if (!CheckIfSameEventAlreadyExist(ref dt, empltr.EmployeeID, cpDescr.ControlPointId, evtype.EventTypeID))
                        {

                            // add event to database
                            DBQInsertEvent(dt, empltr.EmployeeID, cpDescr.ControlPointId, evtype.EventTypeID);

                            if (evt.Picture != null)
                            {
                                // SelIdentity right after the insert returns the new Events id on
                                // the same connection, and that id keys the picture in the picture
                                // repository.
                                int evid = SelIdentity();
                                SQLiteUtils.AddPictureToRepository(dbkey, evid, evt.Picture, sqcon);
                            }
                        }
                }
            }
        }
        catch (Exception ex)
        {
            // Failures reach only the console, and the event is dropped.
            Console.WriteLine(ex.Message);
            return;
        }
    }

    // add a system event to database
    private void AddSystemEventToBD(RACSControllersSDK.RACSEvent evt, ControlPointDescr cpDescr, SystemEventDescriptor evtype)
    {

        // Stores a system event once per timestamp, control point and system event code. A null
        // system event type skips it; a null control point throws on cpDescr, and the catch drops
        // the event silently, as it does when DBQInsertSystemEvent finds no prepared command.
        try
        {
            TryOpenConnection();
            DateTime dt = evt.EventDate;
            // check if any events found was already inserted
            if (_cpointsH != null && evtype!=null)
                if (!CheckIfSameSystemEventAlreadyExist(ref dt, cpDescr.ControlPointId, evtype.SystemEventCode))
                {

                    // add event to database
                    DBQInsertSystemEvent(dt, cpDescr.ControlPointId, evtype.SystemEventCode);
                }

        }
        catch (Exception)
        {
          
        }

    }

    /// <summary>
    /// dodaj komendę systemową do bazy danych
    /// używa zapytania przygotowanego
    /// </summary>
    /// <param name="dt">data zdarzenia systemowego</param>
    /// <param name="cpID">id sterownika</param>
    /// <param name="evtID">code zdarzenia - wg racs4x code</param>
    private void DBQInsertSystemEvent(DateTime dt, int cpID, int evtID)
    {
        // Depends on the prepared insert from PrepareUtilityCommands and throws when it is
        // missing; there is no fallback as in CheckIfSameEventAlreadyExist.
        OleDbCommand cmd = FindUtilityCommand(UtilityCommands.DbqInsertSystemEvent);

      
        if (cmd == null)
            throw new Exception("Brak komendy");

        cmd.Connection = _dbcon;
        TryOpenConnection();
        cmd.Parameters[0].Value = dt;
        cmd.Parameters[1].Value = cpID;
        cmd.Parameters[2].Value = evtID;

        cmd.ExecuteNonQuery();


    }

    // find if pointed systEventCode or controller id had already exist
    // and inserted in database
    private bool CheckIfSameSystemEventAlreadyExist(ref DateTime dt, int cpid, int evtid)
    {
 
        // Uses the prepared count and throws without it. A count above zero means an identical row
        // exists; dt is passed by reference but left unchanged.
        var cmd = FindUtilityCommand(UtilityCommands.CheckIfSameSystemEvtExist);
        if (cmd == null)
            throw new Exception("Brak komendy sprawdzającej");

        cmd.Connection = _dbcon;
        TryOpenConnection();
        cmd.Parameters[0].Value = dt;
        cmd.Parameters[1].Value = cpid;
        cmd.Parameters[2].Value = evtid;

        int howMany;
        howMany = (int)cmd.ExecuteScalar();

        return (howMany > 0);

    }

    // choose command - if emloyee event was already inserted
    // checks if any of parameter are unique 
    public bool CheckIfSameEventAlreadyExist(ref DateTime dt, int emplid, int cpid, int evtid)
    {

        // Unlike the system event check, a missing prepared command is built here with the same
        // SQL and parameters as in PrepareUtilityCommands and added to the list, so later calls
        // find it through FindUtilityCommand.
        var cmd = FindUtilityCommand(UtilityCommands.CheckIfSameEventExist);
        if (cmd == null)
        {
            string HMANY = String.Empty;
            HMANY = "SELECT COUNT(*) AS HMany FROM Events WHERE Events.[DateTime] = ?  AND " +
                                                                " EmployeeID=? AND " +
                                                                "ControlPointID=? AND " +
                                                                "EventTypeID=?";
            cmd = new OleDbCommand(HMANY, _dbcon);
            TryOpenConnection();
            cmd.Parameters.Add("@EVTDT", OleDbType.Date);
            cmd.Parameters.Add("@EMPLID", OleDbType.Integer);
            cmd.Parameters.Add("@CPID", OleDbType.Integer);
            cmd.Parameters.Add("@EVTID", OleDbType.Integer);
            cmd.Prepare();

            var dbq = new DBQUtilityCommand { Command = cmd, CommandType = UtilityCommands.CheckIfSameEventExist };
            UtilityCommandsList.Add(dbq);

        }
        cmd.Connection = _dbcon;
        TryOpenConnection();
        cmd.Parameters[0].Value = dt;
        cmd.Parameters[1].Value = emplid;
        cmd.Parameters[2].Value = cpid;
        cmd.Parameters[3].Value = evtid;

        int howMany;
       
         // COUNT(*) comes back as a 32-bit integer, which the cast relies on.
         howMany = (int)cmd.ExecuteScalar();
         return (howMany > 0);
    }

    // Complete all differencies made during the database modification
    public void MakeCompliantWithNewestDBVersion()
    {
        // Brings an older database to the current schema on the open connection, step by step in
        // this order. Most steps are guarded by a check for their table, column or key and do
        // nothing when the change is present; the terminal type, interface type, terminal option
        // and system event type tables are rebuilt on every run, and the predefined event codes
        // and the absence cleanup run each time. An exception in any step not wrapped in try ends
        // the upgrade there.
        if (_dbcon.State == System.Data.ConnectionState.Open);
        else
            _dbcon.Open();


        if (!ExistsTable("EmployeeTransponders", _dbcon))
        {
          // Tables are created with Access DDL; AUTOINCREMENT(1,1) makes the first column an
          // autonumber that starts at 1 and grows by 1.
          using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE EmployeeTransponders(TransponderID AUTOINCREMENT(1,1),UserID INTEGER,EmployeeTAID TEXT(50),TransponderNo TEXT(50),DescriptiveName TEXT(50),Comment1 TEXT(50),Comment2 TEXT(50))", _dbcon))
          {
            cmd.Connection = _dbcon;
            cmd.ExecuteNonQuery();
          }
        }

        // ================= do not delete !!! ==========================
      
        if (!ExistsTable("OutputLinesFunctionTypes", _dbcon))
        {
          using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE OutputLinesFunctionTypes(FunctionID AUTOINCREMENT(1,1),FunctionNo INTEGER,FunctionName TEXT(50))", _dbcon))
          {
            cmd.Connection = _dbcon;
            cmd.ExecuteNonQuery();
          }
        }
         

        // ================= do not delete !!! ==========================

        if (!ExistsTable("NO_NC", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE NO_NC(ID AUTOINCREMENT(1,1),NO_NC TEXT(50),NoValue YESNO)", _dbcon))
            {
                cmd.Connection = _dbcon;
                cmd.ExecuteNonQuery();
            }
        }

        // A column added with ALTER TABLE is null in every existing row until a fill step sets it.
        if (!ExistsFieldInDb("EarliestEventStillInDef", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN EarliestEventStillInDef DATETIME", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("LatestEventStillInDef", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN LatestEventStillInDef DATETIME", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        // zwiekszenia rozmiaru pola w indeksie EmployeeTaid z 25 na 30 zankaków w poprzedniej starej wersji
        // wystepuje akcja na bazie danych, ponieważ później mieliśmy juz 30 znaków w taid w bazie a "constraint" na Employeetaid odnosił się do 25 znaków
        // w "employees". Nowe wersje oprogramowania maja stały rozmiar indeksu 30 znaków
        if (!EmployeeTaidHas30CharacterWidth(_dbcon))
        {
            // EmployeeTaidHas30CharacterWidth also returns false when the width cannot be read, so
            // this ALTER runs in that case as well.
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE Employees ALTER COLUMN EmployeeTAID TEXT(30)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsOperatorsGroupsTable(_dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE OperatorsGroupsPrivileges(OperatorGroupRecId AUTOINCREMENT(1,1), OperatorID INTEGER, GroupID INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }


        if (!ExistsFieldInDb("isActive", "ControlPoints", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPoints ADD COLUMN isActive YESNO", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("CommunicationChannel", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE CommunicationChannel(CommChannelId AUTOINCREMENT(1,1), `CommChannel#` INTEGER, CommChannelType INTEGER, ParamStr TEXT(50), SerialPortNo INTEGER, IPAddr TEXT(20), IpPort INTEGER, IsActive YESNO)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("isActive", "CommunicationChannel", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE CommunicationChannel ADD COLUMN isActive YESNO", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsWorkHistoryGenerationAllowed(_dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistoryGenerationAllowed(GenerationIsEnabled YESNO)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        // domyślna wartość to true
        if (!ExistsAnyRecordsInWorkHistoryGenerationAllowed(_dbcon))
        {
            // The count check keeps this table at one row no matter how often the upgrade runs.
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO WorkHistoryGenerationAllowed VALUES(True)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("WorkHistory_Results", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistory_Results(WorkHistResltIntervalID AUTOINCREMENT(1,1), EmployeeID INTEGER, TimePeriod INTEGER, BeginHour DATETIME, EndHour DATETIME, ProposedBeginHour DATETIME, ProposedEndHour DATETIME, CalcTimePeriod DOUBLE, AttendanceTypeID INTEGER, IntervalTypeId INTEGER, ControlPointID INTEGER, Edited YESNO, OT1_Total DOUBLE, OT1_ToWorkTime DOUBLE, OT2_Total DOUBLE, OT2_ToWorkTime DOUBLE, OT3_Total DOUBLE, OT3_ToWorkTime DOUBLE, OT4_Total DOUBLE, OT4_ToWorkTime DOUBLE, OT5_Total DOUBLE, OT5_ToWorkTime DOUBLE, LateComing DOUBLE, EarlyExit DOUBLE, NightPeriod_Total DOUBLE, NightPeriod_ToWorkTime DOUBLE, SunAndHolidayPeriod_Total DOUBLE,  SunAndHolidayPeriod_ToWorkTime DOUBLE, BreakfastPeriod_Total DOUBLE, BreakfastPeriod_ToWorkTime DOUBLE, LeaveAllowance INTEGER, AbsenceWithoutExcuse INTEGER, LeaveOnDemand INTEGER, SumCalendarWorkTime DOUBLE, SumCalcWorkTime DOUBLE, VacationLeave INTEGER, OtherLeave INTEGER, Duty_Total DOUBLE, Duty_ToWorkTime DOUBLE, WorkOnDayOff_Total DOUBLE, WorkOnDayOff_ToWorkTime DOUBLE, SickLeave INTEGER, User1_Total DOUBLE, User1_ToWorkTime DOUBLE, User2_Total DOUBLE, User2_ToWorkTime DOUBLE, User3_Total DOUBLE, User3_ToWorkTime DOUBLE, User4_Total DOUBLE, User4_ToWorkTime DOUBLE, User5_Total DOUBLE, User5_ToWorkTime DOUBLE, OperatorId INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("WorkHistoryCustomFieldsNames", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistoryCustomFieldsNames(WHCustomFieldID AUTOINCREMENT(1,1),Cust1Name TEXT(50), Cust2Name TEXT(50), Cust3Name TEXT(50), Cust4Name TEXT(50), Cust5Name TEXT(50), OperatorId INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("WorkHistoryEmployeeData", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistoryEmployeeData(WHEmployeeID AUTOINCREMENT(1,1), EmployeeID INTEGER, GroupID INTEGER, TAID TEXT(50), FirstName TEXT(50), LastName TEXT(50), OperatorId INTEGER, WHArchiveAutonumer INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("WorkHistoryGenerationAllowed", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistoryGenerationAllowed(GenerationIsEnabled YESNO)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("WorkHistoryMetric", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistoryMetric(WorkHistoryMetricId AUTOINCREMENT(1,1),BeginDate DATETIME,EndDate DATETIME,GroupIds TEXT(255),OperatorName TEXT(255),GenerationDate DATETIME,DatabasePath TEXT(255),IsExternal YESNO,OperatorID INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("WorkHistoryTxt_GroupNames", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE WorkHistoryTxt_GroupNames(GroupUniqueId AUTOINCREMENT(1,1),GroupID INTEGER,GroupName TEXT(50),OperatorID INTEGER,GRArchiveAutonumer INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "WorkHistory_Results", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistory_Results ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "WorkHistoryMetric", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistoryMetric ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "WorkHistoryTxt_GroupNames", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistoryTxt_GroupNames ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("GRArchiveAutonumer", "WorkHistoryTxt_GroupNames", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistoryTxt_GroupNames ADD COLUMN GRArchiveAutonumer INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "WorkHistoryEmployeeData", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistoryEmployeeData ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("WHArchiveAutonumer", "WorkHistoryEmployeeData", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistoryEmployeeData ADD COLUMN WHArchiveAutonumer INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "WorkHistoryCustomFieldsNames", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE WorkHistoryCustomFieldsNames ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("UniversalReportColumns", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE UniversalReportColumns(UnivRepColumnID AUTOINCREMENT(1,1),HeaderTitle TEXT(50),DefaultHeaderTitle TEXT(50),WorkHistoryResultColumnName TEXT(50),DataGridIdx INTEGER,IsChecked YESNO,OperatorID INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "UniversalReportColumns", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE UniversalReportColumns ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("UniversalReportHeaders", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE UniversalReportHeaders(UnivReportHeadersID AUTOINCREMENT(1,1),HeaderTitle TEXT(50),DefaultHeaderTitle TEXT(50),WorkHistoryResultColumnName TEXT(50),DataGridIdx INTEGER,IsChecked YESNO,OperatorID INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "UniversalReportHeaders", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE UniversalReportHeaders ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("IndividualWorkRecordCardColumns", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE IndividualWorkRecordCardColumns(UnivRepColumnID AUTOINCREMENT(1,1),ReportSignature TEXT(4),ReportTitle TEXT(255),PageTitle TEXT(255),ReportSubtitle1 TEXT(255),ReportSubtitle2 TEXT(255),ReportSubtitle3 TEXT(255),PageFooter TEXT(255),OperatorID INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("OperatorID", "IndividualWorkRecordCardColumns", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE IndividualWorkRecordCardColumns ADD COLUMN OperatorID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

       
        if (!ExistsFieldInDb("ATTypeID", "ControlPoints", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPoints ADD COLUMN ATTypeID INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }
        
        if (!ExistsFieldInDb("IPAddress", "ControlPoints", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPoints ADD COLUMN IPAddress TEXT(50)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }
        
        if (!ExistsFieldInDb("IPPort", "ControlPoints", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPoints ADD COLUMN IPPort INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("AttendanceTerminalTypes", _dbcon))
        {
            // nowa tabela dostepnych typow terminali pomiarowo-rejestrujacych
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE AttendanceTerminalTypes(ATTypeID INTEGER, ATTypeName TEXT)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttendanceTerminalTypes(ATTypeID, ATTypeName) VALUES(1,'PR602LCD')", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttendanceTerminalTypes(ATTypeID, ATTypeName) VALUES(2,'EGTP')", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

           // domyślna wartość ustawiona na 1 == PR602LCD - stare wersje
            using (OleDbCommand cmd = new OleDbCommand("UPDATE ControlPoints SET ATTypeID=1", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

        }
        else // aktualizuj dane
        {
            // An existing terminal type table is dropped and recreated with the same two rows; any
            // error is ignored and the upgrade continues.
            try
            {
                InsertSupportedTerminalTypes();
            }
            catch
            { }
        }

        // nowa tabela interfejsów komunikacyjnych dla terminali pomiarowo-rejestrujących

        if (!ExistsTable("CommInterfaceTypes",_dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE CommInterfaceTypes(CommPortTypeID INTEGER, ComPortName TEXT(30))", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
           
        }
        // Interface types are cleared and reinserted on every run, whether the table was just
        // created or not; errors are ignored.
        try
        {
            InsertSupportedInterfaceTypes();
        }
        catch
        { }

        // klucz dla kazdego .rdb

        if (!ExistsKey("DBGUID",_dbcon))
        {
            string keyvalue = Guid.NewGuid().ToString();
            // A new random GUID is written only when the key is absent, so the value stays the
            // same across later upgrades. The INSERT has no column list, so the two values fill
            // DatabaseInfo's columns in table order, key name first.
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO DatabaseInfo VALUES('DBGUID', ?)", _dbcon))
            {
                cmd.Parameters.Add("@NEWGUID", OleDbType.Char).Value = keyvalue;
                cmd.ExecuteNonQuery();
            }
        }

        // klucz na podanie bazy danych ze zdjęciami
        if (!ExistsKey("PictureDatabasePath", _dbcon))
        {
            // The picture database path starts as an empty string.
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO DatabaseInfo VALUES('PictureDatabasePath', @NEWDatabasePath)", _dbcon))
            {
                cmd.Parameters.Add("@NEWDatabasePath", OleDbType.Char).Value = "";
                cmd.ExecuteNonQuery();
            }
        }

        // klucz na zapisywanie zdjęć - opcja globalna
        if (!ExistsKey("SavePicturesOption", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO DatabaseInfo VALUES('SavePicturesOption', @NEWPOPTION)", _dbcon))
            {
                cmd.Parameters.Add("@NEWOPTION", OleDbType.Boolean).Value = false;
                cmd.ExecuteNonQuery();
            }
        }

        // Created with every column that GetConfigRecordForControlPointId reads and
        // InsertDefaultControllerConfiguration writes, including the four CustOption columns.
        if (!ExistsTable("ControlPointsConfiguration", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE ControlPointsConfiguration(ControlPointID INTEGER,ControlPointAddress INTEGER,DefaultTaType INTEGER,`External` YESNO,F1Function INTEGER,F1PassType INTEGER,F2Function INTEGER,F2PassType INTEGER,F3Function INTEGER,F3PassType INTEGER,F4Function INTEGER,F4PassType INTEGER,In1Function INTEGER,In1Type YESNO,SelIn1DT INTEGER,In2Function INTEGER,In2Type YESNO,SelIn2DT INTEGER,In3Function INTEGER,In3Type YESNO,SelIn3DT INTEGER,Rel1FunID INTEGER,Rel2FunID INTEGER,Rel3FunID INTEGER,FDTestRTC YESNO,WinterSummerTime YESNO,TermExitType INTEGER,AndNormalMode INTEGER,WiegTermType INTEGER,AndModeID0 INTEGER,EnbOpenTmMin YESNO,OpenTime INTEGER,OpenDoorDelay INTEGER,TimeToClose INTEGER,FdRel1Cancel YESNO,LockAfterClosing YESNO,NoEntryOnclosed YESNO,TimeLock YESNO,ForbidDuress YESNO,CustOption1 YESNO,CustOption2 YESNO,CustOption3 YESNO,CustOption4 YESNO)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        // nowa tabela właściwości konfigurowalnych terminali
        if (!ExistsTable("AttTerminalCustomOptions",_dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE AttTerminalCustomOptions(Identyfikator AUTOINCREMENT(1,1), CustOptionNumber INTEGER, CustOptionConfName TEXT(50), CustOptionDisplayName TEXT(50))", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

            // The culture is set before the localized display names are read, so they are stored
            // in the language of _culture.
            Strings.Misc.Culture = _culture;

            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttTerminalCustomOptions(CustOptionNumber, CustOptionConfName, CustOptionDisplayName) VALUES(1,'EyesRecogn', @EYESRECOGNNAME)", _dbcon))
            {
                cmd.Parameters.Add("@EYESRECOGNNAME", OleDbType.Char).Value = Strings.Misc.m789;
                cmd.ExecuteNonQuery();
            }

            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttTerminalCustomOptions(CustOptionNumber, CustOptionConfName, CustOptionDisplayName) VALUES(2,'SavePictures', @SAVEPICTURESNAME)", _dbcon))
            {
                cmd.Parameters.Add("@SAVEPICTURESNAME", OleDbType.Char).Value = Strings.Misc.m800;
                cmd.ExecuteNonQuery();
            }

            // When the options table is new, the four CustOption columns are added to a
            // configuration table that lacks them; a configuration table created just above
            // already has them, so these steps do nothing then.
            if (!ExistsFieldInDb("CustOption1", "ControlPointsConfiguration", _dbcon))
            {
                using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPointsConfiguration ADD COLUMN CustOption1 YESNO", _dbcon))
                {
                    cmd.ExecuteNonQuery();
                }
            }

            if (!ExistsFieldInDb("CustOption2", "ControlPointsConfiguration", _dbcon))
            {
                using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPointsConfiguration ADD COLUMN CustOption2 YESNO", _dbcon))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            if (!ExistsFieldInDb("CustOption3", "ControlPointsConfiguration", _dbcon))
            {
                using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPointsConfiguration ADD COLUMN CustOption3 YESNO", _dbcon))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            if (!ExistsFieldInDb("CustOption4", "ControlPointsConfiguration", _dbcon))
            {
                using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE ControlPointsConfiguration ADD COLUMN CustOption4 YESNO", _dbcon))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
        else
        {
            // aktualizacja danych w tabeli
            InsertSupportedTerminalOptions();

        }
        // Only when ShortName is new are short names copied from the predefined codes, so short
        // names edited afterwards survive later runs; the codes themselves are rewritten every
        // time.
        if (!ExistsFieldInDb("ShortName", "EventTypes", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE EventTypes ADD COLUMN ShortName TEXT(16)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
            
            SetDefaultPredefinedEvtypeCodes();
            FillShortNamesForEventTypes();
        }
        else
        {
            SetDefaultPredefinedEvtypeCodes();
        }

        // SystemEventTypes is dropped and recreated on every run, so its rows are always exactly
        // the ten predefined types with names in the current culture.
        if(ExistsTable("SystemEventTypes",_dbcon))
        {
            using(OleDbCommand cmd=new OleDbCommand("DROP TABLE SystemEventTypes",_dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE SystemEventTypes(SystemEventTypeID AUTOINCREMENT(1,1), SystemEventCode INTEGER, SystemEventName TEXT(50), Predefined YESNO, PredefinedCode TEXT(3))", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
        
        // Set here as well because it is only set above when the options table was new.
        Strings.Misc.Culture = _culture;

        // One prepared insert is reused for ten rows with codes 1 to 10, each with a localized
        // name and a three-letter code; only the parameter values change between executions.
        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO SystemEventTypes(SystemEventCode, SystemEventName, Predefined, PredefinedCode) VALUES(?, ?, ?, ?)", _dbcon))
        {
            cmd.Parameters.Add("@SYSTEVCODE", OleDbType.Integer);
            cmd.Parameters.Add("@SYSTEVNAME", OleDbType.Char, 50);
            cmd.Parameters.Add("@PREDEF", OleDbType.Integer);
            cmd.Parameters.Add("@PREDEFCODE", OleDbType.Char, 3);
            cmd.Prepare();

            cmd.Parameters[0].Value = 1;
            cmd.Parameters[1].Value = Strings.Misc.m790;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "STP";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 2;
            cmd.Parameters[1].Value = Strings.Misc.m791;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "END";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 3;
            cmd.Parameters[1].Value = Strings.Misc.m792;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "TCR";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 4;
            cmd.Parameters[1].Value = Strings.Misc.m793;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "TCS";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 5;
            cmd.Parameters[1].Value = Strings.Misc.m794;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "PWA";
            cmd.ExecuteNonQuery();


            cmd.Parameters[0].Value = 6;
            cmd.Parameters[1].Value = Strings.Misc.m795;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "PWZ";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 7;
            cmd.Parameters[1].Value = Strings.Misc.m796;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "BTA";
            cmd.ExecuteNonQuery();


            cmd.Parameters[0].Value = 8;
            cmd.Parameters[1].Value = Strings.Misc.m797;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "BTZ";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 9;
            cmd.Parameters[1].Value = Strings.Misc.m798;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "TCF";
            cmd.ExecuteNonQuery();

            cmd.Parameters[0].Value = 10;
            cmd.Parameters[1].Value = Strings.Misc.m799;
            cmd.Parameters[2].Value = true;
            cmd.Parameters[3].Value = "TCO";
            cmd.ExecuteNonQuery();
           

        }

        // Created only when missing, so stored system events survive the rebuild of their type
        // table above.
        if (!ExistsTable("SystemEvents", _dbcon))
        {
            using (OleDbCommand cmd=new OleDbCommand("CREATE TABLE SystemEvents(SystEventId AUTOINCREMENT(1,1), SystEvDateTime DATETIME, ControlPointID INTEGER, SystEvTypeID INTEGER)",_dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsTable("ControlPointsExtraTaModes", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE ControlPointsExtraTaModes(ControlPointId INTEGER, FunctionKeyId INTEGER, FunctionId INTEGER, EventTypeId INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

        }

        if (!ExistsTable("AttendanceTypesPairs", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE AttendanceTypesPairs(Identifier AUTOINCREMENT(1,1), BeginAttTypeId INTEGER, EndAttTypeId INTEGER)", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

        }

        if (!ExistsFieldInDb("TimeForExit", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN TimeForExit INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        // Each fill runs only right after its column is added, so values set later are not
        // overwritten by the next upgrade.
        if (!ExistsFieldInDb("EndUnlimitedDay", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN EndUnlimitedDay DATETIME", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
            FillEndUnlimitedDayAccordingly();
        }

        if (!ExistsFieldInDb("EndUnlimitedDayOffset", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN EndUnlimitedDayOffset INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
            FillEndUnlimitedDayOffset();
        }

        if (!ExistsFieldInDb("BeginUnlimitedDayOffset", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN BeginUnlimitedDayOffset INTEGER", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
            FillBeginUnlimitedDayOffset();
        }

        if (!ExistsFieldInDb("SunAndHolidayCountBegin", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN SunAndHolidayCountBegin DATETIME", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
            FillSunAndHolidayCountBegin();
        }

        if (!ExistsFieldInDb("DayDefinitionBeginHour", "EmployeeCalendarDays", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE EmployeeCalendarDays ADD COLUMN DayDefinitionBeginHour DATETIME", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("DayDefinitionEndHour", "EmployeeCalendarDays", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE EmployeeCalendarDays ADD COLUMN DayDefinitionEndHour DATETIME", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        if (!ExistsFieldInDb("NightZeroOption", "DayDefinitions", _dbcon))
        {
            using (OleDbCommand cmd = new OleDbCommand("ALTER TABLE DayDefinitions ADD COLUMN NightZeroOption YESNO", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
        }

        // naprawa zaległości w tabeli EmployeeAbsences
        // musi byc na spdole zmiany, bo sie na starych bazchach rypnie
        RepairFakeEmployeeAbsences();
    }

    // Repair any fake absences in dbase - such absences are useless, they waste some database space
    private void RepairFakeEmployeeAbsences()
    {
      // Deletes every absence row missing its employee, attendance type or date; this runs on
      // every upgrade.
      using (var cmd = new OleDbCommand("Delete From EmployeeAbsences WHERE EmployeeID Is Null OR AttendanceTypeId Is Null OR AbsenceDate Is Null", _dbcon))
      {
         cmd.ExecuteNonQuery();
      }
    }

    // Fill begin unlimitedday with empty date
     private void FillBeginUnlimitedDayOffset()
     {
         // Sets the offset to 0 in every day definition; it is only called right after the column
         // is added.
         using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET BeginUnlimitedDayOffset=0", _dbcon))
         {
             cmd.ExecuteNonQuery();
         }

     }

     // Fill sun and holiday count begin field
    private void FillSunAndHolidayCountBegin()
    {
        // Copies BeginEndUnlimitedDay into the new column in every row.
        using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET SunAndHolidayCountBegin=BeginendUnlimitedDay", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }

    }

    // Fill enddayunlimitedoffset field with value appropriate for each day definition type in the database
    // by default all OWU-1 days must have end of day limited to 1
    // also all OWU-2 and OWU-3 days
    // all others must be full 24 hours
    private void FillEndUnlimitedDayOffset()
    {
        // Rows with a null or negative WorkingTimeType match neither update and keep a null
        // offset.
        using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET EndUnlimitedDayOffset=1 WHERE WorkingTimeType>0", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }

        using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET EndUnlimitedDayOffset=0 WHERE WorkingTimeType=0", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }

    }

    // Fills end hour endday unlimited day according to day definition type
    private void FillEndUnlimitedDayAccordingly()
    {
            // For WorkingTimeType 0 the event window is the work time widened by three hours each
            // side: work from 08:00 to 16:00 gives an earliest event of 05:00 and a latest of
            // 19:00. For types above 0 both bounds are set to BeginEndUnlimitedDay unchanged.
            using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET EarliestEventStillInDef=DATEADD('h',-3, BeginWorkTime) WHERE WorkingTimeType=0 ", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
            using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET LatestEventStillInDef=DATEADD('h',3,EndWorkTime) WHERE WorkingTimeType=0 ", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

            using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET EarliestEventStillInDef=DATEADD('h',0,BeginEndUnlimitedDay) WHERE WorkingTimeType>0 ", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }

            using (OleDbCommand cmd = new OleDbCommand("Update DayDefinitions SET LatestEventStillInDef=DATEADD('h',0,BeginEndUnlimitedDay) WHERE WorkingTimeType>0 ", _dbcon))
            {
                cmd.ExecuteNonQuery();
            }
    }

    // fill shortnames for event types where need be
    private void FillShortNamesForEventTypes()
    {
        // Copies each event type's predefined code into ShortName; it runs after
        // SetDefaultPredefinedEvtypeCodes so the codes are already set.
        using (OleDbCommand cmd = new OleDbCommand("Update EventTypes SET ShortName=PredeFinedCode", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
    }

    // Fill predefined codes of event types - days in week, days with work, offset variables etc
    private void SetDefaultPredefinedEvtypeCodes()
    {
        // One command is reused by swapping CommandText; eighteen updates give fixed codes to
        // EventCode 0, 16 to 26, 101 to 105 and 150. Rows with other codes keep their
        // PredefinedCode.
        using (OleDbCommand cmd = new OleDbCommand("Update EventTypes SET PredeFinedCode='WE' WHERE EventCode=0", _dbcon))
        {
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='WY' WHERE EventCode=16";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='WS' WHERE EventCode=17";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='SN' WHERE EventCode=18";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='OBD' WHERE EventCode=19";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='ND1' WHERE EventCode=20";
            cmd.ExecuteNonQuery();


            cmd.CommandText = "Update EventTypes SET PredeFinedCode='ND2' WHERE EventCode=21";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='ND3' WHERE EventCode=22";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='ND4' WHERE EventCode=23";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='ND5' WHERE EventCode=24";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='ZW' WHERE EventCode=25";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='DYŻ' WHERE EventCode=26";
            cmd.ExecuteNonQuery();


            cmd.CommandText = "Update EventTypes SET PredeFinedCode='US1' WHERE EventCode=101";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='US2' WHERE EventCode=102";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='US3' WHERE EventCode=103";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='US4' WHERE EventCode=104";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='US5' WHERE EventCode=105";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "Update EventTypes SET PredeFinedCode='WSZ' WHERE EventCode=150";
            cmd.ExecuteNonQuery();
        }

    }

    // Insert real, supported communication interface types with real names
    private void InsertSupportedInterfaceTypes()
    {
        // The table is emptied first so repeated runs leave exactly these four rows with ids 1 to
        // 4.
        DeleteAllValuesInTable("CommInterfaceTypes");
        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO CommInterfaceTypes(CommPortTypeId, ComPortName) VALUES(1, 'USB(UT-2USB)')", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO CommInterfaceTypes(CommPortTypeId, ComPortName) VALUES(2, 'LAN(UT-4DR TCP)')", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO CommInterfaceTypes(CommPortTypeId, ComPortName) VALUES(3, 'LAN(RACS4.NET)')", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO CommInterfaceTypes(CommPortTypeId, ComPortName) VALUES(4, 'LAN(UT-4DR UDP)')", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
    }

    // Insert real, supported terminal types with real names
    private void InsertSupportedTerminalTypes()
    {
      // The table is dropped and recreated rather than emptied, leaving exactly two types with ids
      // 1 and 2. If the drop fails, nothing else runs and the caller ignores the exception.
      using (OleDbCommand cmd = new OleDbCommand("DROP TABLE AttendanceTerminalTypes", _dbcon))
      {
         cmd.ExecuteNonQuery();
      }
      // nowa tabela dostepnych typow terminali pomiarowo-rejestrujacych
      using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE AttendanceTerminalTypes(ATTypeID INTEGER, ATTypeName TEXT)", _dbcon))
      {
        cmd.ExecuteNonQuery();
      }

      using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttendanceTerminalTypes(ATTypeID, ATTypeName) VALUES(1,'PR602LCD')", _dbcon))
      {
        cmd.ExecuteNonQuery();
      }

      using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttendanceTerminalTypes(ATTypeID, ATTypeName) VALUES(2,'EGTP')", _dbcon))
      {
        cmd.ExecuteNonQuery();
      }
    }

    // Delete all values in a table - used only in insert operations
    private void DeleteAllValuesInTable(string table)
    {
        // The name is placed into the SQL text as given, so it must be a plain table name.
        using (OleDbCommand cmd = new OleDbCommand(string.Format("DELETE FROM {0}",table), _dbcon))
        {
            cmd.ExecuteNonQuery();
        }
    }

    // Insert real terminal custom options with real names
    private void InsertSupportedTerminalOptions()
    {
        // Replaces the options with numbers 1 and 2; the display names come from Strings.Misc in
        // whatever culture it has at that moment.
        using (OleDbCommand cmd = new OleDbCommand("DELETE FROM AttTerminalCustomOptions", _dbcon))
        {
            cmd.ExecuteNonQuery();
        }

        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttTerminalCustomOptions(CustOptionNumber, CustOptionConfName, CustOptionDisplayName) VALUES(1,'EyesRecogn', ?)", _dbcon))
        {
            cmd.Parameters.Add("@EYESRECOGNNAME", OleDbType.Char).Value = Strings.Misc.m789;
            cmd.ExecuteNonQuery();
        }

        using (OleDbCommand cmd = new OleDbCommand("INSERT INTO AttTerminalCustomOptions(CustOptionNumber, CustOptionConfName, CustOptionDisplayName) VALUES(2,'SavePictures', ?)", _dbcon))
        {
            cmd.Parameters.Add("@SAVEPICTURESNAME", OleDbType.Char).Value = Strings.Misc.m800;
            cmd.ExecuteNonQuery();
        }
    }


    // Checks if any table exists in .rdb file
    // Ognółem zapomnieliśmy w pierwszej wersji oprogramowania stworzyć tabeli z wersją programu
    // więc powstały te wszystkie dziwne procedury
    private bool ExistsTable(string tableName, OleDbConnection con)
    {
        // The restrictions filter catalog, schema, table name and type; the two nulls leave
        // catalog and schema open, and "TABLE" leaves out views and system tables.
        DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, tableName, "TABLE" });
        return (dt!=null && dt.Rows.Count>0);
    }

    // checks if any key exists in .rdb file
    private bool ExistsKey(string key,OleDbConnection con)
    {
        // Counts DatabaseInfo rows with the given key; the count is read by its alias and parsed
        // from its text form, so an empty table gives false.
        using (OleDbCommand cmd = new OleDbCommand("SELECT Count(*) As hmany FROM DatabaseInfo WHERE `key`=?", con))
        {
            cmd.Parameters.Add("@DBKEY", OleDbType.Char).Value = key;
            int howmany = 0;
            using (OleDbDataReader rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    howmany = int.Parse(rdr["hmany"].ToString());
                }

                return (howmany > 0);
            }
        }
    }

    // Checks if any field value exists in dedicated field
    // Classical example - CommChannelNumber
    private bool ExistsFieldValueInTable(string table, string fieldname, string fieldvalue, OleDbConnection con)
    {
        using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT Count(*) FROM {0} WHERE {1}=?", table,fieldname), con))
        {
            cmd.Parameters.Add("@DBKEY", OleDbType.Char).Value = fieldvalue;
            int howmanyRows = (int)cmd.ExecuteScalar();
            return (howmanyRows> 0);
        }
    }

    // Checks if workhistorygenerationallowed table exists
    private bool ExistsWorkHistoryGenerationAllowed(OleDbConnection con)
    {
        // Same schema query as ExistsTable with the table name fixed.
        DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, "WorkHistoryGenerationAllowed", "TABLE" });
        return (dt!=null && dt.Rows.Count>0);
    }

    // checks if any records exist in workhistorygenerationallowed table
    private bool ExistsAnyRecordsInWorkHistoryGenerationAllowed(OleDbConnection con)
    {
        using (OleDbCommand cmd = new OleDbCommand("SELECT Count(*) FROM WorkHistoryGenerationAllowed", con))
        {
            int howmanyRows = (int)cmd.ExecuteScalar();

            return (howmanyRows>0);
        }
    }

    // checks if any field exists in given table
    private bool ExistsFieldInDb(string fldName,string tableName, OleDbConnection con)
    {
        // Probes by running a SELECT of the column; any exception, whether from a missing column
        // or a missing table, returns false. ExecuteNonQuery needs only the statement to run, no
        // rows are read.
        try
        {
            string cmdstring = string.Format("SELECT {0} From {1}",fldName,tableName);
            using(var cmd=new OleDbCommand(cmdstring,con))
            {
                cmd.ExecuteNonQuery();
            }
        }
        catch
        {
            return false;
        }
        return true;
    }

    private bool EmployeeTaidHas30CharacterWidth(OleDbConnection con)
    {
        // Reads the column width from the reader's schema table, so it works even when Employees
        // has no rows. It is true only for a width of exactly 30, and any failure returns false.
        using (OleDbCommand cmd = new OleDbCommand("SELECT TOP 1 EmployeeTAID FROM Employees", con))
        {
            using (var r = cmd.ExecuteReader())
            {
                try
                {
                    if (con.State == System.Data.ConnectionState.Open);
                    else con.Open();

                    Debug.Assert(r != null, "r != null");
                    DataTable schemaTable = r.GetSchemaTable();

                    if (schemaTable != null)
                    {
                        // Row 0 of the schema table describes the single selected column,
                        // EmployeeTAID.
                        int oversize = (int)schemaTable.Rows[0]["ColumnSize"];
                        r.Close();
                        return (oversize == 30);
                    }
                    return false;
                }
                catch
                {
                    if(r!=null)
                      r.Close();
                    return false;
                }
              
            }
           
        }
        
    }

    // check if tabble for operators groups exists
    private bool ExistsOperatorsGroupsTable(OleDbConnection con)
    {
        DataTable dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, "OperatorsGroupsPrivileges", "TABLE" });
        return (dt!=null && dt.Rows.Count>0);
    }

    // select identity from last insert operation, used in a very few places
    public int SelIdentity()
    {
        // Must be called right after the insert whose id is wanted and on the same connection,
        // since @@IDENTITY reports the last autonumber generated on that connection.
        string cmdstring = "SELECT @@IDENTITY";
        using (OleDbCommand cmd = new OleDbCommand(cmdstring, _dbcon))
        {
            TryOpenConnection();
            return (int)cmd.ExecuteScalar();
        }

    }

    /// <summary>
    /// Adds missing comm channels for the stored controllers first, then fills the lookup handlers;
    /// FillDataForEvents fills them again together with the system event list, and the reusable
    /// commands are prepared last.
    /// </summary>
    public void RefreshDataLayer()
    {
        RepairCommChannelControlPointsIntegrity();
        _etrH.FillEmployeeTransponderFromCurrentDB(_dbcon);
        _cpointsH.FillControlPointsFromCurrentDB(_dbcon);
        _evTypeH.FillEventTypesFromCurrentDB(_dbcon);
        _sevTypeH.FillSystemEventTypesFromCurrentDB(_dbcon);
        FillDataForEvents();
        PrepareUtilityCommands();
    }

    // bywa tak, ze sa sterowniki, dla ktorych z jakiegos powodu nie istnieje
    // przypisany kanal komunikacyjny. Ta metoda dodaje wszystkie kanały,
    // dla których istnieją pasujące sterowniki
    public void RepairCommChannelControlPointsIntegrity()
    {
        // pobierz wszystkie sterowniki
        List<RACSControllersSDK.RACSController> racsControllers = GetControlPointsFromDB();

        // dla każdego sterownika
        DataLayerClasses.CommChannelDataLayer cdtLayer = new DataLayerClasses.CommChannelDataLayer { DbCon=_dbcon};

        // Each controller's TAID prefix gives a channel id; when some controller matches that
        // prefix and no channel with the id exists, one is inserted with fixed default settings. A
        // channel shared by several controllers is checked once per controller, and the existence
        // check stops it from being inserted twice.
        string[] rslt;
        Int32 commChannelId;
        List<RACSControllersSDK.RACSController> controllersFoundForChannel;
        foreach (RACSControllersSDK.RACSController rc in racsControllers)
        {
            // The first segment of the TAID is taken as the comm channel id. For example, "3/12/0"
            // gives channel 3. A TAID without a numeric first segment is skipped.
            rslt = rc.TAID.Split('/');
            if (!Int32.TryParse(rslt[0], out commChannelId))
                continue;
            // pobierz wszystkie kontrolery dla kanału komunikacyjnego id=commChannelId
            controllersFoundForChannel = GetListControllersForChannel(commChannelId);
            // The count is above zero when some stored TAID begins with the channel id followed by
            // a slash.
            if (controllersFoundForChannel.Count > 0)
            {
                // sprawdz czy taki kanał istnieje
                if (!cdtLayer.CheckIfCommChannelExist(commChannelId))
                    cdtLayer.InsertCommChannel(commChannelId, 1, "1", 1, "", 1, false);
            }
        }

    }

    // Pobierz kontroler dla danego commchannel id
    public List<RACSControllersSDK.RACSController> GetListControllersForChannel(int commchanId)
    {
         // Builds a controller for every ControlPoints row of one channel, with the same fallbacks
         // as GetControlPointsFromDB but without TAID or configuration. It opens the connection
         // itself instead of through TryOpenConnection.
         List<RACSControllersSDK.RACSController> clst=new List<RACSControllersSDK.RACSController>();
        // The TAID match is a text prefix on the channel id and its slash ("3/12/1" is channel 3's,
        // "30/12/1" is not). The value is formatted into the SQL rather than passed as a parameter.
        string wildcard = string.Format("'{0}/%'", commchanId);
        string cmdstring = string.Format("SELECT Address, Name, IPAddress, IPPort, ATTypeID, IsActive  FROM ControlPoints WHERE ControlPointTAID LIKE {0}",wildcard);
         
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Connection = _dbcon;

            if (_dbcon.State == System.Data.ConnectionState.Open)
            {

            }
            else
            {
                _dbcon.Open();

            }
            
            using (var rdr = cmd.ExecuteReader())
            { 
            
                while ((rdr != null) && rdr.Read())
                {

                    int addr;
                    try
                    {
                        addr = rdr.GetInt32(0);
                    }
                    catch
                    {
                        addr = -1;
                    }

                    string sh_descr = rdr.GetString(1);
                    string ipaddr = "127.0.0.1";
                    try
                    {
                        ipaddr = rdr.GetString(2);
                    }
                    catch
                    {
                    }

                    int ipport = 23456;
                    try
                    {
                        ipport = rdr.GetInt32(3);
                    }
                    catch
                    {
                    }
                    int cttype = 1;
                    try
                    {
                        // ATTypeID is read through its text form; a null gives an empty string,
                        // the parse fails and the type stays 1.
                        cttype = short.Parse(rdr["ATTypeID"].ToString());
                    }
                    catch
                    {
                    }
                    Boolean isact = rdr.GetBoolean(5);
                    if (addr == -1)
                        isact = false;

                    RACSControllersSDK.RACSControllerType ctrtype = (RACSControllersSDK.RACSControllerType)1;

                    if (cttype == 2)
                        ctrtype = (RACSControllersSDK.RACSControllerType)2;

                    RACSControllersSDK.RACSController ctr = new RACSControllersSDK.RACSController(sh_descr, ctrtype, addr, ipaddr, ipport);
                    try
                    {
                        clst.Add(ctr);
                        ctr.IsActive = isact;
                    }
                    catch
                    {
                    }

                }


            }
            return clst;
        }

    }

    /// <summary>
    /// The handlers are the same instances that FillDataForEvents and RefreshDataLayer fill, so a
    /// reload through those methods acts on the instance callers already hold.
    /// </summary>
    public EmployeeTranspondersHandler EmployeeTransponders
    {
      get
      {
        return _etrH;
      }
    }

    public ControlPointsHandler ControlPoints
    {
      get 
      { 
          return _cpointsH; 
      }
    }

    public EventTypesHandler EventTypes
    {
       get
       {
         return _evTypeH;
       }
    }

    public SystemEventTypesHandler SystemEventTypes
    {
        get
        {
            return _sevTypeH;
        }
    }
    
    /// <summary>
    /// Disposes the connection and clears the field; TryOpenConnection then dereferences a null
    /// _dbcon, so the instance cannot run queries afterwards.
    /// </summary>
    public void CloseDataLayer()
    {
        if (_dbcon != null)
        {
            _dbcon.Dispose();
            _dbcon = null;
        }
    }

    // dodaj kolejne zdarzenie online do picturebase
    // i oddaj id wew zdarzenia onlinowego do przydatku
    public Int32 AddOnlineEventToPictureDb(RACSControllersSDK.RACSEvent evt)
    {
        // Opens the picture database at the path stored in DatabaseInfo, looks up this database's
        // key in it from _dbguid, and returns the id SQLiteUtils assigns to the stored event;
        // GetOnlineEventById takes that id to read it back.
        DatabaseInfoDataLayer di = new DatabaseInfoDataLayer { DbCon = _dbcon };
        SQLiteConnection sqcon = SQLiteUtils.GetConnection(di.GetPictureDataBasePath());

        // get dbkey
        int dbkey = SQLiteUtils.GetDBKey(_dbguid, sqcon);

        return(SQLiteUtils.AddOnlineEventToRepository(dbkey, evt, sqcon));
    }

    // pobiera obiekt racsevent z picturedb jezeli jest w bazie --® jesli nie to null
    public RACSControllersSDK.RACSEvent GetOnlineEventById(Int32 onlineEventIdt)
    {
        // Same path and key lookup as AddOnlineEventToPictureDb, then reads the event with that
        // key and id through SQLiteUtils.
        DatabaseInfoDataLayer di = new DatabaseInfoDataLayer { DbCon = _dbcon };
        SQLiteConnection sqcon = SQLiteUtils.GetConnection(di.GetPictureDataBasePath());

        // get dbkey
        int dbkey = SQLiteUtils.GetDBKey(_dbguid, sqcon);

        return(SQLiteUtils.GetOnlineEventById(dbkey, onlineEventIdt, sqcon));
    }
  }
}
