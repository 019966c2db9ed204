/*
 * Turns one in-memory work period into the C# source text of an NUnit fixture that rebuilds that
 * period and runs the calculation engine over it. Each Generate method returns one piece of that
 * source as a string. GenerateAll joins the pieces in the only order that balances the braces: the
 * header with the namespace, class, fields, constructor and SetupTest; then setupAttendanceTypes;
 * then SetupEmployee; then the test methods; then the footer that closes the class and namespace.
 * All pieces read the shared WorkPeriod property and return an empty or skeleton piece when it is
 * null. SaveToFile writes the assembled text to the temp folder and reports the outcome in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestGenerator
{
    /// <summary>
    /// Holds no state besides the WorkPeriod to dump and the last saved file name, and nothing is
    /// cached between calls, so WorkPeriod can be swapped and the generators called again.
    /// </summary>
    public class WorkPeriodTestGenerator : IWorkPeriodTestGenerator
    {
        /// <summary>
        /// Source data for every generator, so it must be set before they are called. Once it is
        /// non-null, its Employee, the employee's names, Employee.Calendar and its list properties
        /// are read without null checks.
        /// </summary>
        public TaWorkPeriod WorkPeriod 
        { 
            get;
            set; 
        }

        /// <summary>
        /// The short date as part of a generated name: the culture's separators '-', '/' and '.',
        /// and spaces, become underscores, so "05/03/14" gives "05_03_14".
        /// </summary>
        private static string DateForName(DateTime date)
        {
            // Feeds both the class name and every test method name, so under one culture a date
            // always gives the same fragment, while another culture's short date format gives
            // different names.
            return date.ToShortDateString().Replace('-', '_').Replace('/', '_').Replace('.', '_').Replace(' ', '_');
        }

        /// <summary>
        /// Backing field for Filename; only SaveToFile assigns it, and only after a successful
        /// write.
        /// </summary>
        private string filename;
        /// <summary>
        /// After SaveToFile succeeds, holds the temp-folder path with the base name and a ".rt2"
        /// extension, not the ".cs" path that was actually written.
        /// </summary>
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// The date parameter only shapes the class name; the work period's own dates are not used
        /// here. The returned text opens the namespace and the class but closes neither, so it
        /// compiles only once GenerateFooter's braces are appended. Returns "" when WorkPeriod is
        /// null.
        /// </summary>
        public string GenerateHeader(DateTime date)
        {
            // Stays empty when WorkPeriod is null, so the concatenation of result inside the
            // branch below adds nothing in front of the class declaration.
            string result = "";

            if (WorkPeriod != null)
            {
                // The class name must be a valid identifier. Spaces in names and hyphens in the last
                // name become underscores, and the culture-dependent date separators '-', '/' and '.',
                // spaces in the date, the time separators ':' and '.', and spaces in the time become
                // underscores too.
                // For example, a short date "05/03/14" and a time "08:15"
                // turn into "05_03_14" and "08_15" and are appended with no gap between them.
                // Separators other than these are not replaced.
                string className = string.Format("{0}{1}_AcceptanceTest{2}{3}", 
                                            WorkPeriod.Employee.FirstName.Replace(' ', '_'),
                                            WorkPeriod.Employee.LastName.Replace(' ', '_').Replace('-', '_'),
                                            DateForName(date),
                                            date.ToShortTimeString().Replace(':', '_').Replace(' ', '_').Replace('.', '_'));

                // The generated fixture keeps the period's parts in private fields. SetupEmployee
                // fills them and SetupTest then copies them into a fresh WorkPeriod, so a
                // generated test must call SetupEmployee first. SetupTest also widens the range by
                // one day on each side: fields from 5 March to 7 March give a period from 4 March
                // to 8 March. The constructor gives each fixture instance a new
                // RmDrataraTaCalculationEngine.
                result = "using System;" + Environment.NewLine +
                "using System.Collections.Generic;" + Environment.NewLine +
                "using NUnit.Framework;" + Environment.NewLine +
                "using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;" + Environment.NewLine +
                "using Dratara.TimeAndAttendance.BusinessLogicEngine;" + Environment.NewLine +
                "using Dratara.TimeAndAttendance.BusinessObjects;" + Environment.NewLine + Environment.NewLine +
                "namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests" + Environment.NewLine + "{"+ Environment.NewLine+
                "[TestFixture]" + Environment.NewLine + Environment.NewLine +
                result + string.Format("public class {0}", className) + Environment.NewLine + "{" + Environment.NewLine + 
                 "     public ICalculationEngine CalculationEngine { get; set; }" + Environment.NewLine +
                "public TaWorkPeriod WorkPeriod { get; set; }" + Environment.NewLine +
                "private TaEmployee _employee;" + Environment.NewLine +
                "private DateTime _fromDateTime;" + Environment.NewLine +
                "private DateTime _toDateTime;" + Environment.NewLine +
                "private List<TaHoliday> _holidays;" + Environment.NewLine +
                "private List<TaEvent> _events;" + Environment.NewLine +
                "private List<TAAbsence> _absences;" + Environment.NewLine +
                "private List<TaAttendancePeriod> _attendancetypes;" + Environment.NewLine +
                "private List<TaAttendanceTypesPair> _attendanceTypesPairs;" + Environment.NewLine + Environment.NewLine +
                string.Format("public {0}()", className) + Environment.NewLine +
                "{" + Environment.NewLine +
                "     CalculationEngine = new RmDrataraTaCalculationEngine();" + Environment.NewLine+
                "}" + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                "private void SetupTest()" + Environment.NewLine +
                "{" + Environment.NewLine +
                " if (WorkPeriod != null) WorkPeriod = null;" + Environment.NewLine +
                "    WorkPeriod = new TaWorkPeriod" + Environment.NewLine +
                "    {" + Environment.NewLine +
                "       Employee = _employee," + Environment.NewLine +
                "       FromDateTime = _fromDateTime.AddDays(-1)," + Environment.NewLine +
                "       ToDateTime = _toDateTime.AddDays(1)," + Environment.NewLine +
                "       Holidays = _holidays," + Environment.NewLine +
                "       EventsList = _events," + Environment.NewLine +
                "       Absences = _absences," + Environment.NewLine + 
                "       AttendanceTypes = _attendancetypes," + Environment.NewLine + 
                "       AttendanceTypesPairs = _attendanceTypesPairs" + Environment.NewLine +
                "    };" + Environment.NewLine +
                "  }" + Environment.NewLine;
            }

            // Either "" or the full header text; GenerateAll concatenates it with the next piece
            // without any separator.
            return result;
        }

        /// <summary>
        /// Emits the setupAttendanceTypes method that the generated SetupEmployee calls. It takes
        /// no arguments and only rebuilds the _attendancetypes field.
        /// </summary>
        public string GenerateSetupAttendancesType()
        {
            // The method head and the new empty list are emitted even when WorkPeriod is null, so
            // the result is always a complete method that may simply add nothing.
            string result = "private void setupAttendanceTypes()" + Environment.NewLine +
                             "{" + Environment.NewLine +
                             " _attendancetypes = new List<TaAttendancePeriod>();" + Environment.NewLine;

            if (WorkPeriod != null)
            {
                // Emits one Add line per attendance type, in list order;
                // WorkPeriod.AttendanceTypes must be non-null here.
                foreach (TaAttendancePeriod item in WorkPeriod.AttendanceTypes)
                {
                    // DumpToCode's text is placed between "_attendancetypes.Add(" and ");", so it
                    // has to be a single C# expression of the list's element type.
                    result = string.Format("{0}{1}{2});{3}", result, "_attendancetypes.Add(", item.DumpToCode(), Environment.NewLine);
                }
            }

            // In a format string "}}" is an escaped single brace, so this appends a line break and
            // then the closing brace of the emitted method.
            result = string.Format("{0}{1}}}", result, Environment.NewLine);
            return result;
        }

        /// <summary>
        /// Emits SetupEmployee, which sets the generated fields _fromDateTime, _toDateTime and
        /// _employee, the employee's calendar days, and the event, absence, holiday and pair lists,
        /// and which also calls setupAttendanceTypes. GenerateAll passes the work period's own From
        /// and To dates. With a null WorkPeriod, only the two date assignments are emitted.
        /// </summary>
        public string GenerateSetupEmployee(DateTime fromdate, DateTime todate)
        {
            string result = "private void SetupEmployee()" + Environment.NewLine + "{" + Environment.NewLine;
            // ToCSharpCode's output becomes the right side of an assignment, so it must be a C#
            // expression of type DateTime.
            result = string.Format("{0}_fromDateTime = {1};{2}", result, fromdate.ToCSharpCode(), Environment.NewLine);
            result = string.Format("{0}_toDateTime = {1};{2}", result, todate.ToCSharpCode(), Environment.NewLine);
            if (WorkPeriod != null)
            {
                // The employee is assigned before any calendar day because every day below is
                // added to _employee.Calendar.CalendarDays. The emitted code dereferences that
                // calendar without a null check.
                result = string.Format("{0}_employee = {1};{2}", result, WorkPeriod.Employee.DumpToCode(), Environment.NewLine);
                // A single variable, calendDay, is declared once and reassigned for each day, so
                // each day's Add lines below refer to the day assigned just before them.
                result = string.Format("{0}{1};{2}", result, 
                                                     "TaCalendarWorkDayDef calendDay",
                                                     Environment.NewLine);

                // For each calendar day, in this order: assign calendDay, add its overtimes,
                // shifts, breaks, and max and min constraints, then add calendDay to the
                // employee's calendar. This way each day is complete before it is added.
                foreach (TaCalendarWorkDayDef calitem in WorkPeriod.Employee.Calendar.CalendarDays)
                {
                    result = string.Format("{0}{1}{2};{3}", result, "calendDay=",
                       calitem.DumpToCode(), Environment.NewLine);
                    
                    // Overtimes, Shifts and Breaks are skipped when null, and then no Add lines
                    // appear for them. The emitted calendDay.Overtimes.Add and similar lines only
                    // run if the dumped day already has those lists.
                    if (calitem.Overtimes != null)
                    {
                        foreach (TaAttendanceInterval overtime in calitem.Overtimes)
                        {
                            TaAttendanceInterval item = overtime;
                            result = string.Format("{0}{1}{2});{3}", result, "calendDay.Overtimes.Add(",
                                item.DumpToCode(), Environment.NewLine);
                        }
                    }

                    if (calitem.Shifts != null)
                    {
                        foreach (TaAttendanceInterval shift in calitem.Shifts)
                        {
                            TaAttendanceInterval item = shift;
                            result = string.Format("{0}{1}{2});{3}", result, "calendDay.Shifts.Add(",
                                item.DumpToCode(), Environment.NewLine);
                        }
                    }
                    
                    if (calitem.Breaks != null)
                    {
                        foreach (TaAttendanceInterval breakitem in calitem.Breaks)
                        {
                            TaAttendanceInterval item = breakitem;
                            result = string.Format("{0}{1}{2});{3}", result, "calendDay.Breaks.Add(",
                                item.DumpToCode(), Environment.NewLine);
                         }
                    }

                    // Unlike the interval lists, both constraint lists are iterated without a null
                    // check, so they must be non-null on every calendar day.
                    foreach (TaConstraint maxconstraint in calitem.ListNormativeMaxConstraints)
                    {
                        TaConstraint item = maxconstraint;
                        result = string.Format("{0}{1}{2});{3}", result, "calendDay.ListNormativeMaxConstraints.Add(",
                            item.DumpToCode(), Environment.NewLine);
                    }
                    foreach (TaConstraint minconstraint in calitem.ListNormativeMinConstraints)
                    {
                        TaConstraint item = minconstraint;
                        result = string.Format("{0}{1}{2});{3}", result, "calendDay.ListNormativeMinConstraints.Add(",
                            item.DumpToCode(), Environment.NewLine);
                    }
                        

                    // Closes the day's block in the emitted code: after this line calendDay is
                    // reassigned for the next day, so the added object keeps the items listed
                    // above it.
                    result = string.Format("{0}{1});{2}", result, 
                             "_employee.Calendar.CalendarDays.Add(calendDay", 
                              Environment.NewLine);
                }
                
                
                // Attendance types are built from inside SetupEmployee, so a generated test never
                // has to call setupAttendanceTypes itself.
                result = string.Format("{0} setupAttendanceTypes();{1}", result, Environment.NewLine);

                // Each list below is created fresh before its items are added, so running
                // SetupEmployee twice does not duplicate entries. EventsList, Absences, Holidays
                // and AttendanceTypesPairs must all be non-null here.
                result = string.Format("{0} _events = new List<TaEvent>();{1}", result, Environment.NewLine);

                foreach (TaEvent eventitem in WorkPeriod.EventsList)
                {
                    result = string.Format("{0}{1}{2});{3}", result, "_events.Add(",
                        eventitem.DumpToCode(), Environment.NewLine);
                }

                result = string.Format("{0} _absences = new List<TAAbsence>();{1}", result, Environment.NewLine);

                foreach (TAAbsence absenceitem in WorkPeriod.Absences)
                {
                    result = string.Format("{0}{1}{2});{3}", result, "_absences.Add(",
                        absenceitem.DumpToCode(), Environment.NewLine);
                }

                result = string.Format("{0}  _holidays = new List<TaHoliday>();{1}", result, Environment.NewLine);

                foreach (TaHoliday holidayitem in WorkPeriod.Holidays)
                {
                    result = string.Format("{0}{1}{2});{3}", result, "_holidays.Add(",
                        holidayitem.DumpToCode(), Environment.NewLine);
                }
                // The pair list is built last, and SetupTest later hands it to the new work period
                // together with the other lists.
                result = string.Format("{0}  _attendanceTypesPairs = new List<TaAttendanceTypesPair>();{1}",
                                                                           result, Environment.NewLine);
                foreach (TaAttendanceTypesPair pairitem in WorkPeriod.AttendanceTypesPairs)
                {
                    result = string.Format("{0}{1}{2});{3}", result, "_attendanceTypesPairs.Add(",
                        pairitem.DumpToCode(), Environment.NewLine);
                }
            }  
            // Closes SetupEmployee with the same escaped-brace pattern used for
            // setupAttendanceTypes.
            result = string.Format("{0}{1}}}", result, Environment.NewLine);
            return result;
        }

        /// <summary>
        /// Emits thirteen [Test] methods, each preceded by a Polish heading comment: work time,
        /// total time, attendance of type "PR", night time, overtime sum, overtime codes N1 to N5,
        /// Sundays and holidays, delays, and earlier exits. Each method runs SetupEmployee,
        /// SetupTest and CalculateWorkResults on WorkPeriod, then reads one value from
        /// WorkHistory(). Every assertion expects the same TimeSpan of 16 hours 30 minutes. Returns
        /// "" when WorkPeriod is null.
        /// </summary>
        public string GenerateTestCases()
        {
            string result = "";

            if (WorkPeriod != null)
            {
                // Same name rule as the class name: a first name "A B" and a last name "C-D" give
                // "A_BC_D", with no separator between the two names.
                string normalizedName = string.Format("{0}{1}", 
                                            WorkPeriod.Employee.FirstName.Replace(' ', '_'),
                                            WorkPeriod.Employee.LastName.Replace(' ', '_').Replace('-', '_'));

                // The second argument is empty, so methodname is "public void " followed by the
                // normalized name only; the dates and the measure suffix are added per test.
                string methodname = string.Format("public void {0}{1}", normalizedName,
                                                     "");

                // The first test sets the attribute directly; later tests pass "[Test]" as a
                // format argument, but every emitted method has the same shape: attribute,
                // signature, body.
                result = "[Test]" + Environment.NewLine;
                //czas pracy zaliczony
                result = string.Format("{0}{1}", result, "//CZAS PRACY - ZALICZONY" + Environment.NewLine);

                // A period from 05/03/14 to 07/03/14 in that short format gives a method name
                // ending in "05_03_14_07_03_14IsWorkTimeOK()". Only the suffix tells the thirteen
                // methods apart, so each suffix must stay unique within the fixture.
                result = result + methodname + string.Format("{0}_{1}IsWorkTimeOK()",
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) + 
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine + 
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan ctp = wh.GetCalcTimePeriod();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0) ,ctp);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;
                //czas pracy łączny
                result = string.Format("{0}{1}", result, "//CZAS PRACY - ŁĄCZNY" + Environment.NewLine);
                result = string.Format("{0}{1}{2}{3}_{4}IsTotalTimeOK()", result, "[Test]" + Environment.NewLine, 
                          methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan tp = wh.GetTimePeriod();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), tp);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;
                //czas pracy z okreislonym typem wys. 
                result = string.Format("{0}{1}", result, "//TYP OBECNOŚCI \"PRACA\"" + Environment.NewLine);
                result = string.Format("{0}{1}{2}{3}_{4}IsWorkTimeAttendanceOK()", result, "[Test]" + Environment.NewLine,
                          methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan prc = wh.GetAttendanceSumCalcTimePeriod(\"PR\");" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), prc);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;

                result = string.Format("{0}{1}", result, "//GODZINY NOCNE" + Environment.NewLine);
                result = string.Format("{0}{1}{2}{3}_{4}IsNightTimeOK()",
                          result, "[Test]" + Environment.NewLine, methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                                                    "    TimeSpan par = wh.GetNightTime();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;


                result = string.Format("{0}{1}", result, "//NADGODZINY" + Environment.NewLine);
                result = string.Format("{0}{1}{2}{3}_{4}IsOvertimeOK()", result, "[Test]" + Environment.NewLine, methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan prc = wh.GetOvertimesSum();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), prc);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;
                // Five overtime-code tests, N1 to N5, each named IsOvertimeN{i}OK and asking for
                // the attendance sum of code "N{i}". For example, i = 3 gives IsOvertimeN3OK and
                // GetAttendanceSumCalcTimePeriod("N3").
                for (int i = 1; i <= 5; i++)
                {
                    result = string.Format("{0}{1} N{2}", result, "//NADGODZINY", i.ToString()) +
                                                                       Environment.NewLine;
                    // The '"' character passed as argument 0 puts double quotes around the code
                    // inside the emitted call, so the format string needs no escaped quotes.
                    result = string.Format("{0}{1}{2}{3}_{4}IsOvertimeN{5}OK()", 
                              result, "[Test]" + Environment.NewLine, methodname, 
                              DateForName(WorkPeriod.FromDateTime),
                              DateForName(WorkPeriod.ToDateTime), i) +
                                                        Environment.NewLine + "{" + Environment.NewLine +
                                                        "    SetupEmployee();" + Environment.NewLine +
                                                        "    SetupTest();" + Environment.NewLine +
                                                        "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine +
                                                        "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine +
                                                        string.Format("    TimeSpan par = wh.GetAttendanceSumCalcTimePeriod({0}N{1}{0});", '"', i.ToString()) +                   Environment.NewLine +
                                                        "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                                                        "}" + Environment.NewLine + Environment.NewLine;
                }
                //Pracy w niedziele lub święta
                result = string.Format("{0}{1}", result, "//NIEDZIELE I ŚWIĘTA" + Environment.NewLine);
                // The remaining three tests read GetSunAndHolidays, GetDelays and GetEarlierExits
                // from the same work history, with the same setup sequence as the tests above.
                result = string.Format("{0}{1}{2}{3}_{4}IsSunAndholidayOK()", result, "[Test]" + Environment.NewLine, methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan par = wh.GetSunAndHolidays();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;
                //spóźnienia
                result = string.Format("{0}{1}", result, "//SPÓŹNIENIA" + Environment.NewLine);
                result = string.Format("{0}{1}{2}{3}_{4}IsDelaysOK()", result, "[Test]" + Environment.NewLine, methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan par = wh.GetDelays();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;
                 
                //wyjścia wcześniejsze
                result = string.Format("{0}{1}", result, "//WYJŚCIA WCZEŚNIEJSZE" + Environment.NewLine);
                result = string.Format("{0}{1}{2}{3}_{4}IsEarlierExitsOK()", result, "[Test]" + Environment.NewLine, methodname,
                          DateForName(WorkPeriod.FromDateTime),
                          DateForName(WorkPeriod.ToDateTime)) +
                                                    Environment.NewLine + "{" + Environment.NewLine +
                                                    "    SetupEmployee();" + Environment.NewLine +
                                                    "    SetupTest();" + Environment.NewLine +
                                                    "    CalculationEngine.CalculateWorkResults(WorkPeriod);" + Environment.NewLine+
                                                    "    TaWorkHistory wh = CalculationEngine.WorkHistory();" + Environment.NewLine+
                                                    "    TimeSpan par = wh.GetEarlierExits();" + Environment.NewLine +
                                                    "    Assert.AreEqual(new TimeSpan(16,30,0), par);" + Environment.NewLine +
                                                    "}" + Environment.NewLine + Environment.NewLine;

            }

            // Either "" or all thirteen methods joined, each followed by a blank line.
            return result;
        }

        /// <summary>
        /// Closes the generated class and then the namespace that GenerateHeader left open. It does
        /// not read WorkPeriod, so it returns the two braces even when WorkPeriod is null.
        /// </summary>
        public string GenerateFooter()
        {
            string result = "}" + Environment.NewLine + "}";
            return result;
        }

        /// <summary>
        /// The date argument names the class only; the setup dates come from WorkPeriod itself.
        /// Returns an empty string rather than a partial fixture when WorkPeriod is null.
        /// </summary>
        public string GenerateAll(DateTime date)
        {
            if (WorkPeriod!=null)
            {
                // The header must come before the setups and tests because it opens the class they
                // live in, and the footer must come last because it closes it.
                return GenerateHeader(date)
                      + GenerateSetupAttendancesType()
                      + GenerateSetupEmployee(WorkPeriod.FromDateTime, WorkPeriod.ToDateTime)
                      + GenerateTestCases()
                      + GenerateFooter();
            }
            else 
                return string.Empty;
        }

        /// <summary>
        /// Returns true after the file is written and the success box is shown. Any exception
        /// raised inside the try ends in an error box and a return of false.
        /// </summary>
        public bool SaveToFile(string srccode, string baseFilename)
        {
            try
            {
                // The file goes into the current user's temp folder. baseFilename is joined
                // unchanged, so it should be a plain file name with no folder and no extension.
                string path = System.IO.Path.GetTempPath();
               
                //zapis pliku z przypadkiem testowym
                string fname = string.Format("{0}\\{1}.cs", path, baseFilename);
                // A StreamWriter built from a path alone creates or overwrites the file, and the
                // using block closes it before the message box appears.
                using (StreamWriter outfile = new StreamWriter(fname))
                {
                    outfile.Write(srccode);
                }

                // Set only after the write succeeds. The stored name keeps the folder and base
                // name but ends in ".rt2".
                Filename = string.Format("{0}\\{1}.rt2", path, baseFilename);
                // The success message, in Polish, shows the full path of the written .cs file.
                MessageBox.Show(string.Format("Przypadek testowy zapisano w pliku {0}", fname));
               
                return true;
            }
            catch 
            {
                // The catch has no exception variable, so the error message carries no detail and
                // nothing is rethrown to the caller.
                MessageBox.Show(string.Format("Błąd zapisu pliku z przypadkiem testowym."));
                return false;
            }
        }
    }
}
