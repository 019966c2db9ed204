/*
 * Compares events only by EventID, so two TaEvent objects with the same ID count as one in
 * hash-based sets, dictionaries or Distinct calls.
 */
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    internal class TaEventEqualityComparer : IEqualityComparer<TaEvent>
    {
        public bool Equals(TaEvent e1, TaEvent e2)
        {
            if (e1.EventID == e2.EventID)
                return true;
            return false;
        }

        public int GetHashCode(TaEvent e)
        {
            return e.EventID.GetHashCode();
        }
    }
}
