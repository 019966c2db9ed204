/*
 * Copies a list of RACS events into a new BindingList, whose ListChanged notifications data-bound
 * controls can use.
 */
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance
{
    static class BindingListConverter
    {
        /// <summary>
        /// Items are added in source order; an empty list yields an empty BindingList, and a null
        /// list throws NullReferenceException at the foreach.
        /// </summary>
        public static System.ComponentModel.BindingList<RACSControllersSDK.RACSEvent> ConvertToBindingList(List<RACSControllersSDK.RACSEvent> list)
        {
            System.ComponentModel.BindingList<RACSControllersSDK.RACSEvent> retlist = new System.ComponentModel.BindingList<RACSControllersSDK.RACSEvent>();
            foreach (RACSControllersSDK.RACSEvent rcev in list)
            {
                retlist.Add(rcev);
            }
               return retlist;
        }
    }
}
