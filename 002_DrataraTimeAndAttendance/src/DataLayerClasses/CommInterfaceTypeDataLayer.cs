/*
 * Inserts, updates and checks for rows of CommInterfaceTypes keyed by CommPortTypeID, through the
 * connection in DbCon. Insert and update each bind positional parameters, attach DbCon and call
 * TryOpenConnection before executing. The existence check hands the backtick-quoted column and
 * table names to the inherited ExistsIntIdInTable.
 */
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class CommInterfaceTypeDataLayer : AbcDataLayer, ICommInterfaceTypesDataLayer
    {
        private OleDbConnection mDBCon;
        public override OleDbConnection DbCon
        {
            get { return mDBCon; }
            set { mDBCon = value; }
        }        

        public void InsertCommInterfaceType(int commPortTypeId, string comportName)
        {
            using (OleDbCommand dbcom = new OleDbCommand("INSERT INTO CommInterfaceTypes(`CommPortTypeID`, `ComPortName`)  VALUES(?, ?)"))
            {
                dbcom.Parameters.Add("@CPTID", OleDbType.Integer).Value = commPortTypeId;
                dbcom.Parameters.Add("@CPNAME", OleDbType.Char).Value = comportName;
                dbcom.Connection = DbCon;
                this.TryOpenConnection();
                dbcom.ExecuteNonQuery();               
            }
        }

        public void UpdateCommInterfaceType(int commPortTypeId, string comportName)
        {
            using (OleDbCommand dbcom = new OleDbCommand("UPDATE CommInterfaceTypes SET `ComPortName`=? WHERE `CommPortTypeID`=?"))
            {
                // The SET value comes before the WHERE key in the SQL text, so the name is bound
                // first and the id second; swapping these Adds would match rows by the name and
                // write the id.
                dbcom.Parameters.Add("@CPNAME", OleDbType.Char).Value = comportName;
                dbcom.Parameters.Add("@CPTID", OleDbType.Integer).Value = commPortTypeId;
                dbcom.Connection = DbCon;
                this.TryOpenConnection();
                dbcom.ExecuteNonQuery();                
            }
        }

        public bool CheckIfCommIFaceTypeExist(int comPortTypeId)
        {
            return ExistsIntIdInTable(comPortTypeId, "`CommPortTypeID`", "`CommInterfaceTypes`");
        }
    }

}
