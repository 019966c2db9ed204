/*
 * Builds an in-memory list that maps each employee to the movement user ids linked to it.
 * FillEmployeeTransponderFromCurrentDB must run first, because it sets the connection and fills
 * the list. The find methods only search what that call loaded. Transponders whose TAID has no
 * matching employee are deleted from the database during the fill.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.DataSets;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance
{
    public class EmployeeTranspondersHandler
    {
        private OleDbConnection _dbcon;
        /// <summary>
        /// Transponder of movement user along with its assigned employee
        /// </summary>
        List<EmployeeTransponder> _emplList = new List<EmployeeTransponder>();
        List<EmployeeGroupDescription> _grplist = new List<EmployeeGroupDescription>();
        /// <summary>
        /// Employee count from the last fill, or 0 when the employee query returned null.
        /// </summary>
        int _hmanyEmployees = 0;

        private void FillGroups()
        {
            _grplist.Clear();
            DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter eg = new DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
            eg.Connection = _dbcon;
            EmplGroupsDataSet.EmployeeGroupsDataTable _emplgroups = eg.GetData();
            EmployeeGroupDescription emplgrpdescr;
            foreach (EmplGroupsDataSet.EmployeeGroupsRow emgroup in _emplgroups)
            {
                emplgrpdescr = new EmployeeGroupDescription(emgroup.EmployeeGroupID, emgroup.Name);
                _grplist.Add(emplgrpdescr);
            }
        }

        /// <summary>
        /// Runs one group query per call and returns an empty string when the group is not found.
        /// </summary>
        private string GetGroupNameByGroupId(int val)
        {
            DataLayerClasses.GroupDataLayer dlayer = new DataLayerClasses.GroupDataLayer { DbCon = _dbcon };
            BusinessLogic.BusinessObjects.TaGroup grp = dlayer.GetGroup(val);
            if (grp != null)
            {
                return grp.Name;
            }

            return string.Empty;

        }

        /// <summary>
        /// Clears the list and rebuilds it from all transponders. Several transponders with the
        /// same TAID are merged into one entry, which collects all their user ids.
        /// </summary>
        public void FillEmployeeTransponderFromCurrentDB(OleDbConnection con)
        {
            _dbcon = con;
            //employees.

            DataLayerClasses.EmployeeDataLayer elayer = new DataLayerClasses.EmployeeDataLayer { DbCon = _dbcon };
            _emplList.Clear();

            List<BusinessLogic.BusinessObjects.TaEmployee> emplList = elayer.GetEmployees();
            _hmanyEmployees = (emplList != null) ? emplList.Count() : 0;
            //movement users.
            DataLayerClasses.EmployeeTransponderDataLayer emplTransponderDataLayer = new DataLayerClasses.EmployeeTransponderDataLayer();

            emplTransponderDataLayer.DbCon = con;
            List<RACSUser> emplTransponderList = emplTransponderDataLayer.GetAllTransponders();
            int i = 0;
            try
            {
                foreach (RACSUser usr in emplTransponderList)
                {
                    i++;
                    long taid = 0L;
                    // A TAID that cannot be converted falls back to 0, so all such transponders
                    // share the key 0.
                    try
                    {
                        taid = Convert.ToInt64(usr.EmployeeTAID);
                    }
                    catch { taid = 0L; }
                    // The employee lookup uses the raw EmployeeTAID, not the converted value.
                    BusinessLogic.BusinessObjects.TaEmployee empl = elayer.GetEmployeeByTaid(usr.EmployeeTAID);
                    if (empl == null)
                    {
                        // This is a side effect: the transponder rows of an unknown employee are
                        // removed from the database, and the fill moves on.
                        emplTransponderDataLayer.DeleteByTaid(usr.EmployeeTAID);
                        continue;
                    }

                    int emplid = empl.EmployeeId;

                    // Looks for an existing entry, which is what makes the grouping by TAID work.
                    EmployeeTransponder empltransp = FindEmployeeOnList(taid);
                    if (empltransp == null)
                    {
                        empltransp = new EmployeeTransponder(taid, emplid, new List<long>());
                        if (empl != null)
                        {
                            empltransp.FirstName = empl.FirstName;
                            empltransp.LastName = empl.LastName;
                            // Each new entry costs one group lookup, and the name is empty when
                            // the group is missing.
                            empltransp.GroupName = GetGroupNameByGroupId(empl.Groupid);
                        }

                        empltransp.AddUserId(usr.ID);
                        _emplList.Add(empltransp);
                        continue;
                    }
                    else
                    {
                        // This list is the entry's own list, so adding to it updates the stored
                        // employee.
                        List<long> ids = empltransp.ListTransponders;
                        ids.Add(usr.ID);
                        continue;
                    }

                }
            }
            catch { throw; }

        }

        public int HowManyEmployees { get { return _hmanyEmployees; } }

        /// <summary>
        /// Returns the first entry with that TAID, or null.
        /// </summary>
        public EmployeeTransponder FindEmployeeOnList(long taid)
        {
            return _emplList.Find(e => e.TAID == taid);
        }

        public EmployeeTransponder FindUserIdOnList(int uid)
        {
            // The int id is widened to long for Contains. The result is the first employee holding
            // that user id, or null.
            return _emplList.Find(e => e.ListTransponders.Contains(uid));
        }


    }
}
