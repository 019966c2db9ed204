/*
 * Maps an overtime type id to its rank among five configured overtime ids. The constructor loads
 * these ids once through the queries table adapter, in order from OT1 to OT5.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance
{
    public class OvertimesManager
    {
        private string _connectionstring;
        private List<int> _ovtimesList = new List<int>();

        public OvertimesManager(OleDbConnection dbcon)
        {
            _ovtimesList.Clear();
            _connectionstring = dbcon.ConnectionString;

            _ovtimesList.Add(SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon).GetOT1ID().Value);
            _ovtimesList.Add(SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon).GetOT2ID().Value);
            _ovtimesList.Add(SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon).GetOT3ID().Value);
            _ovtimesList.Add(SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon).GetOT4ID().Value);
            _ovtimesList.Add(SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon).GetOT5ID().Value);
        }

        public int WhatOvtimeType(int p)
        {
            // Returns the 1-based position of the first match. For example, with ids 7, 9, 4, 11
            // and 2 and p = 4, the counter reaches 3. An id that is not in the list gives -1.
            if (_ovtimesList.Contains(p))
            {
                var out_type = 0;
                foreach ( var o in _ovtimesList)
                {
                    out_type ++;
                    if (o == p)
                        return out_type;
                }
                return out_type;
            }
            else
            {
                return -1;
            }
        }
    }
}
