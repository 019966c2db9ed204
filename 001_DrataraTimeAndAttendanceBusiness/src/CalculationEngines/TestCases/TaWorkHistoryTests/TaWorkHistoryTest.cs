/*
 * NUnit tests for TaWorkHistory's counts of missing entries and missing exits. Each test gives the
 * shared TaWorkHistory a fresh WorkDaysEventsAssigneDictionary whose TaWorkDay keys carry
 * ListStandardErrors and whose values are empty event lists. It then calls
 * GetHowManyMissingEntries or GetHowManyMissingExits and checks the returned number. Only the
 * error lists differ between cases, so the tests check counts that come from those errors alone.
 */
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestCases.TaWorkHistoryTests
{
    [TestFixture]
    public class TaWorkHistoryTest
    {
        /// <summary>
        /// Created once in the constructor and reused by every test in the fixture, so each test
        /// must replace WorkDaysEventsAssigneDictionary before it calls a counting method, or it
        /// would see days left by an earlier test.
        /// </summary>
        private TaWorkHistory _wh;

    public TaWorkHistoryTest()
        {
            _wh = new TaWorkHistory();
        }
        #region Setup Methods
        /// <summary>
        /// Builds the baseline case: one work day with an empty error list and no events. Both
        /// "zero" tests use it.
        /// </summary>
        private void SetupTest()
        {
            _wh.WorkDaysEventsAssigneDictionary = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            // ListStandardErrors is set to an empty list rather than left unset, so the counting
            // methods always have a list to read.
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = new List<TaError>() }, new List<TaAttendancePeriodItem>());
        }

        #endregion



        #region GetHowManyMissingEntries Method Tests
        /// <summary>
        /// "Empty list" here means an empty error list on one day, not an empty dictionary. With no
        /// errors on that day, the expected count is 0.
        /// </summary>
        [Test]
        public void DoesGetHowManyMissingEntriesReturnsZeroForEmptyList()
        {
            //setup            
            SetupTest();
            //actions
            var result= _wh.GetHowManyMissingEntries();
            //asserts
            Assert.AreEqual(0,result);

        }
        [Test]
        public void DoesGetHowManyMissingEntriesReturnsOneForOneDayWithOneMissingEntry()
        {
            //setup
            _wh.WorkDaysEventsAssigneDictionary = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
                // A single TaMissingEntry error on the only day gives the expected count of 1.
                List<TaError> e = new List<TaError>() ;
                e.Add(new TaError(){ErrorCode = TaErrorCode.TaMissingEntry});
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors =e }, new List<TaAttendancePeriodItem>());
            //actions
            var result = _wh.GetHowManyMissingEntries();
            //asserts
            Assert.AreEqual(1, result);

        }

        [Test]
        public void DoesGetHowManyMissingEntriesReturnsFiveForFiveDaysWithOneMissingEntry()
        {
            //setup            
            _wh.WorkDaysEventsAssigneDictionary = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            // The same list instance, holding one TaMissingEntry, is shared by all five days. Each
            // Add uses a new TaWorkDay key. The expected total is 5, one per day carrying the
            // error.
            List<TaError> e = new List<TaError>();
            e.Add(new TaError() { ErrorCode = TaErrorCode.TaMissingEntry });
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());

            //actions
            var result = _wh.GetHowManyMissingEntries();
            //asserts
            Assert.AreEqual(5, result);

        }
        #endregion

        #region GetHowManyMissingExits Method Tests
        /// <summary>
        /// Uses the same baseline as the missing-entry zero test. A day with no errors is expected
        /// to give 0 missing exits.
        /// </summary>
        [Test]
        public void DoesGetHowManyMissingExitsReturnsZeroForEmptyList()
        {
            //setup
            SetupTest();
            //actions
            var result = _wh.GetHowManyMissingExits();
            //asserts
            Assert.AreEqual(0, result);

        }
        [Test]
        public void DoesGetHowManyMissingExitsReturnsOneForOneDayWithOneMissingExit()
        {
            //setup
            _wh.WorkDaysEventsAssigneDictionary = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            // A single TaMissingExit error on the only day gives the expected count of 1.
            List<TaError> e = new List<TaError>();
            e.Add(new TaError() { ErrorCode = TaErrorCode.TaMissingExit });
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            //actions
            var result = _wh.GetHowManyMissingExits();
            //asserts
            Assert.AreEqual(1, result);

        }

        [Test]
        public void DoesGetHowManyMissingExitsReturnsFiveForFiveDaysWithOneMissingExit()
        {
            //setup
            _wh.WorkDaysEventsAssigneDictionary = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            // As in the missing-entry case, five new days share one list holding a single
            // TaMissingExit. The test expects 5, that is 5 days × 1 error.
            List<TaError> e = new List<TaError>();
            e.Add(new TaError() { ErrorCode = TaErrorCode.TaMissingExit });
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());
            _wh.WorkDaysEventsAssigneDictionary.Add(new TaWorkDay() { ListStandardErrors = e }, new List<TaAttendancePeriodItem>());

            //actions
            var result = _wh.GetHowManyMissingExits();
            //asserts
            Assert.AreEqual(5, result);

        }
        #endregion
    }
}
