/*
 * Bundles a begin and end date, a group-id string, operator name and id, a generation timestamp, a
 * database path and an external flag as plain get/set properties. It has no logic, so any checks
 * on these values must happen in the code that fills or reads it.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
public class TaWorkHistoryMetric
  {
    private DateTime _beginDate;
    private DateTime _endDate;
    /// <summary>
    /// The group ids share one string rather than a list, and nothing here defines their separator.
    /// </summary>
    private string _groupIds;
    private string _operatorName;
    private DateTime _generationDate;
    private string _databasePath;
    private bool _isExternal;
    private int _operatorId;
    
    public DateTime BeginDate
      {
      get { return this._beginDate; }
      set { this._beginDate = value; }
      }
    
    /// <summary>
    /// Nothing keeps EndDate on or after BeginDate, and dates that are never set stay at
    /// DateTime.MinValue.
    /// </summary>
    public DateTime EndDate
      {
      get { return this._endDate; }
      set { this._endDate = value; }
      }
    
    public string GroupIds
      {
      get { return this._groupIds; }
      set { this._groupIds = value; }
      }
    
    public string OperatorName
      {
      get { return this._operatorName; }
      set { this._operatorName = value; }
      }
    
    public DateTime GenerationDate
      {
      get { return this._generationDate; }
      set { this._generationDate = value; }
      }
    
    public string DatabasePath
      {
      get { return this._databasePath; }
      set { this._databasePath = value; }
      }
    
    public bool IsExternal
      {
      get { return this._isExternal; }
      set { this._isExternal = value; }
      }
    
    public int OperatorId
      {
      get { return this._operatorId; }
      set { this._operatorId = value; }
      }
  }
}
