/*
 * Holds the work record for one processed date. The constructor stores that date and builds one
 * ExtraorAdvanceEngine for it. Both are exposed read-only, so every caller shares the same engine
 * instance.
 */
using System;

using Dratara.TimeAndAttendance.SDKAdapters.Adapter.SICK;

using Dratara.TimeAndAttendance.BusinessLogic.UtilityClasses;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.DataContracts;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        private ExtraorAdvanceEngine exeng = null;
        private decimal huweek1 = 0M;

        public SingleDayWorkHistory(DateTime processedDate)
        {
            ProccesedDate = processedDate;
            // The engine is created from the same constructor argument as ProccesedDate, so both
            // refer to the same day.
            exeng = new ExtraorAdvanceEngine(processedDate);
            huweek1 = 0M;
        }
        public ExtraorAdvanceEngine ExtraAdvEng
        {
            get { return this.exeng; }
        }
        public DateTime ProccesedDate
        {
            get;
            private set;
        }
    }
}
