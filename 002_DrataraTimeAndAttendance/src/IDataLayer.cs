/*
 * Declares the common data-layer contract, a settable IDbConnection, and UtilityCommands, whose
 * members name event insert and duplicate-check operations.
 */
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerClasses;

namespace Dratara.TimeAndAttendance
{
    public interface IDataLayer
    {
        // Db-specific methods

        IDbConnection DBCon { get; set; }
    }

    public enum UtilityCommands
    {
        /// <summary>
        /// DbqNone is 0, the default value of a UtilityCommands variable.
        /// </summary>
        DbqNone,
       
        DbqInsertHistoryEvent,

        DbqInsertSystemEvent,

        CheckIfSameEventExist,

        CheckIfSameSystemEvtExist,
    }
}
