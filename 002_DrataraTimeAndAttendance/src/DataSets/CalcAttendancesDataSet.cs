/*
 * Loads one employee's attendance data for a date range, runs the time-and-attendance calculation
 * engine on it, and turns the results into rows of this typed DataSet. FillDataSet is the entry
 * point. It reads the employee, calendar, holidays, events, absences and attendance types through
 * the data layer classes on the caller's connection, then builds a TaWorkPeriod and hands it to
 * the engine. The engine's per-day results (_resultslist) and WorkPeriod's sums then feed the
 * private Fill… methods, which fill the AttendancePeriods, SumResult and EmployeeAbsences tables
 * and the GlobalSums totals. Those fill methods read the shared fields that FillDataSet sets, so
 * they only make sense after a FillDataSet call has produced results.
 */
namespace Dratara.TimeAndAttendance.DataSets
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using System.IO;
    using System.Windows.Forms;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;
    using Dratara.TimeAndAttendance.BusinessLogic;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
    using Dratara.TimeAndAttendance.DataLayerClasses;
    using Dratara.TimeAndAttendance.BusinessObjects;
    using Dratara.TimeAndAttendance.DTO;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CalcAttendancesDataSet : DataSet 
    {
        /// <summary>
        /// Maps an overtime value to an overtime type from 1 to 5 for HandleOvertimes, which
        /// dereferences it with no null check, so it must be set before that method runs.
        /// </summary>
        private OvertimesManager _ovtimesList;

        /// <summary>
        /// Adds the duration cor to one overtime bucket, chosen by the type that _ovtimesList gives
        /// for val. It adds to the period row at index i and to attitem, and it always adds to
        /// GlobalSums. A negative i skips the row and attitem but still updates the global totals.
        /// If val maps to no type from 1 to 5, nothing changes.
        /// </summary>
        private void HandleOvertimes(int val, int i, TimeSpan cor, ref TaAttendancePeriodItem attitem)
        {
            // Each flag compares the result of its own call to WhatOvtimeType, and each matching
            // flag adds cor once more to GlobalSums.SumOvertime.
            bool ov1 = _ovtimesList.WhatOvtimeType(val) == 1;
            bool ov2 = _ovtimesList.WhatOvtimeType(val) == 2;
            bool ov3 = _ovtimesList.WhatOvtimeType(val) == 3;
            bool ov4 = _ovtimesList.WhatOvtimeType(val) == 4;
            bool ov5 = _ovtimesList.WhatOvtimeType(val) == 5;

            if (ov1)
            {
                // i is a row index into AttendancePeriods; a negative value means there is no row
                // to update.
                if (i >= 0)
                {
                    // Example: N1_ToWorkTime holds 1:30 and cor is 0:45, so the row ends up with
                    // 2:15 and Overtime1 grows by the same 0:45.
                    try
                    {
                        AttendancePeriods[i].N1_ToWorkTime += cor;
                        AttendancePeriods[i].N1_Total += cor;
                        attitem.Overtime1 += cor;
                    }
                    catch
                    {
                        // If any of the three additions above throws, all three targets are
                        // overwritten with cor, so the bucket starts over at cor. A target that
                        // was already added to before the throw loses that sum.
                        AttendancePeriods[i].N1_ToWorkTime = cor;
                        AttendancePeriods[i].N1_Total = cor;
                        attitem.Overtime1 = cor;
                    }
                }
                // The global type-1 totals and the overall overtime sum grow even when i is
                // negative, so GlobalSums can hold more than the rows do.
                GlobalSums.AddToOT1_ToWorkTime(cor);
                GlobalSums.AddToOT1_Total(cor);
                GlobalSums.SumOvertime += cor;
            }

            // Types 2 to 5 repeat the type-1 pattern, each on its own N2…N5 columns,
            // Overtime2…Overtime5 and AddToOT2…AddToOT5 totals.
            if (ov2)
            {
                if (i >= 0)
                {
                    try
                    {
                        AttendancePeriods[i].N2_ToWorkTime += cor;
                        AttendancePeriods[i].N2_Total += cor;
                        attitem.Overtime2 += cor;
                    }
                    catch
                    {
                        AttendancePeriods[i].N2_ToWorkTime = cor;
                        AttendancePeriods[i].N2_Total = cor;
                        attitem.Overtime2 = cor;
                    }
                }
                GlobalSums.AddToOT2_ToWorkTime(cor);
                GlobalSums.AddToOT2_Total(cor);
                GlobalSums.SumOvertime += cor;
            }

            if (ov3)
            {
                if (i >= 0)
                {
                    try
                    {
                        AttendancePeriods[i].N3_ToWorkTime += cor;
                        AttendancePeriods[i].N3_Total += cor;
                        attitem.Overtime3 += cor;
                    }
                    catch
                    {
                        AttendancePeriods[i].N3_ToWorkTime = cor;
                        AttendancePeriods[i].N3_Total = cor;
                        attitem.Overtime3 = cor;
                    }
                }
                GlobalSums.AddToOT3_ToWorkTime(cor);
                GlobalSums.AddToOT3_Total(cor);
                GlobalSums.SumOvertime += cor;
            }

            if (ov4)
            {
                if (i >= 0)
                {
                    try
                    {
                        AttendancePeriods[i].N4_ToWorkTime += cor;
                        AttendancePeriods[i].N4_Total += cor;
                        attitem.Overtime4 += cor;
                    }
                    catch
                    {
                        AttendancePeriods[i].N4_ToWorkTime = cor;
                        AttendancePeriods[i].N4_Total = cor;
                        attitem.Overtime4 = cor;
                    }
                }
                GlobalSums.AddToOT4_ToWorkTime(cor);
                GlobalSums.AddToOT4_Total(cor);
                GlobalSums.SumOvertime += cor;
            }

            if (ov5)
            {
                if (i >= 0)
                {
                    try
                    {
                        AttendancePeriods[i].N5_ToWorkTime += cor;
                        AttendancePeriods[i].N5_Total += cor;
                        attitem.Overtime5 += cor;
                    }
                    catch
                    {
                        AttendancePeriods[i].N5_ToWorkTime = cor;
                        AttendancePeriods[i].N5_Total = cor;
                        attitem.Overtime5 = cor;
                    }
                }
                GlobalSums.AddToOT5_ToWorkTime(cor);
                GlobalSums.AddToOT5_Total(cor);
                GlobalSums.SumOvertime += cor;
            }
        }

        /// <summary>
        /// Hands back, through dbcon, a new open connection built from conIn's connection string.
        /// Any connection that dbcon held before is disposed first, so the caller must not keep
        /// using that earlier object. The caller owns the returned connection.
        /// </summary>
        private void TryOpenDBConnection(OleDbConnection conIn, ref OleDbConnection dbcon)
        {
            if (dbcon == null)
                dbcon = new OleDbConnection(conIn.ConnectionString);
            else
            {
                dbcon.Dispose();
                dbcon = new OleDbConnection(conIn.ConnectionString);
            }

            // A newly created OleDbConnection is closed, so this branch opens the connection that
            // was just built.
            if (dbcon.State == ConnectionState.Closed)
            {
                dbcon.ConnectionString = conIn.ConnectionString;
                dbcon.Open();
            }
        }

        /// <summary>
        /// Runs one calculation and fills the tables for the employee and range given. Every
        /// exception inside is caught and shown in a message box, so the caller gets no exception
        /// and the tables may be left partly filled. dbcon must be open, because every data layer
        /// below and the later table adapters use it.
        /// </summary>
        public void FillDataSet(ref bool flagSum, int month, DateTime fromDateTime, DateTime toDateTime, int employeeID, int calendarID, CalcViewType viewType, OleDbConnection dbcon)
        {
            try
            {
                _resultslist = null;
                // ViewType keeps the view as passed, before the mapping below turns the "without
                // undefined registrations" views into DaysDetails or PeriodTotal.
                ViewType = viewType;

                DateTime dt = DateTime.Now;

                CalculationEngine = new RmDrataraTaCalculationEngine();

                if (_resultslist == null || WorkPeriodHasChanged(fromDateTime, toDateTime, employeeID))
                {
                    // The requested range and employee are stored before any check, so they change
                    // even when the method returns early just below.
                    _employeeID = employeeID;
                    _fromDateTime = fromDateTime;
                    _toDateTime = toDateTime;

                    // An unset range ends the call without touching any table, so the tables keep
                    // the previous call's content.
                    if (_fromDateTime == DateTime.MinValue || _toDateTime == DateTime.MaxValue)
                        return;

                    _calendarId = calendarID;
                    // The "without undefined registrations" views are the details views with a
                    // hiding flag set. After this point only DaysDetails and PeriodTotal are passed
                    // on. Any other view leaves _hideUndefReg as it was from the previous call.
                    if (viewType == CalcViewType.DaysDetailsWithoutUndefReg)
                    {
                        _hideUndefReg = true;
                        viewType = CalcViewType.DaysDetails;
                    }
                    else if (viewType == CalcViewType.CommonWithoutUnreg)
                    {
                        _hideUndefReg = true;
                        viewType = CalcViewType.PeriodTotal;
                    }
                    else if (viewType == CalcViewType.DaysDetails || viewType == CalcViewType.PeriodTotal)
                    {
                        _hideUndefReg = false;
                    }
                    var employeeDataLayer = new EmployeeDataLayer { DbCon = dbcon };
                    TaEmployee employee = employeeDataLayer.GetEmployee(employeeID);

                    // A calendarID of 0 means "use the employee's own calendar". The local
                    // calendarID is updated too, because the calendar and holiday queries below
                    // read it.
                    if (_calendarId == 0)
                    {
                        _calendarId = employee.Calendar.CalendarId;
                        calendarID = _calendarId;
                    }
                    // DateTime.MinValue means the employment or dismissal date is unset. Otherwise
                    // the range is clipped to employment. Example: a request from day 1 to day 31
                    // for someone employed on day 10 and dismissed on day 20 is calculated for day
                    // 10 to day 20.
                    if (employee.EmploymentDate > DateTime.MinValue && fromDateTime < employee.EmploymentDate)
                        fromDateTime = employee.EmploymentDate;
                    if (employee.DismissDate > DateTime.MinValue && toDateTime > employee.DismissDate)
                        toDateTime = employee.DismissDate;
                    // The _…Calc fields hold the clipped range, while _fromDateTime and
                    // _toDateTime keep the range as requested.
                    _fromDateTimeCalc = fromDateTime;
                    _toDateTimeCalc = toDateTime;
                    _year = fromDateTime.Year;

                    var calendarDataLayer = new CalendarDataLayer { DbCon = dbcon };
                    // The loaded calendar replaces the employee's own, so the engine works with
                    // calendar data for this range.
                    TaCalendar cal = calendarDataLayer.GetCalendarData(calendarID, employeeID, fromDateTime, toDateTime);
                    employee.Calendar = cal;

                    var holidayDataLayer = new HolidayDataLayer { DBCon = dbcon };
                    // Holidays are read one day past each end, which matches the one-day margin
                    // that WorkPeriod gets below.
                    List<TaHoliday> holidays = holidayDataLayer.GetHolidaysForCalendar(calendarID, fromDateTime.AddDays(-1), toDateTime.AddDays(1));

                    List<TaEvent> eventslist = null;
                    if (month > 0)
                    {
                        var eventsDataLayer = new EventDataLayer { DbCon = dbcon };
                        // Events are read two days past each end of the clipped range, so
                        // registrations just outside it are also loaded. Both branches run the
                        // same query.
                        eventslist = eventsDataLayer.GetEventsForPeriod(employee,
                                                                        fromDateTime.AddDays(-2),
                                                                        toDateTime.AddDays(2));
                    }
                    else
                    {
                        var eventDataLayer = new EventDataLayer { DbCon = dbcon };
                        eventslist = eventDataLayer.GetEventsForPeriod(employee,
                                                                       fromDateTime.AddDays(-2),
                                                                       toDateTime.AddDays(2));
                    }
                    // List.Sort with no comparer uses TaEvent's own comparison, and it throws if
                    // TaEvent provides none.
                    eventslist.Sort();

                    var absenceDataLayer = new AbsenceDataLayer { DbCon = dbcon };
                    // Absences are read only for the clipped range, with no margin.
                    List<TAAbsence> absenceslist = absenceDataLayer.GetAbsencesForPeriod(employeeID, fromDateTime, toDateTime);

                    var attendanceTypeDataLayer = new AttendanceTypeDataLayer { DbCon = dbcon };
                    // attendancetypes is a field, so the attendance types stay available after
                    // this call as well as going into WorkPeriod.
                    attendancetypes = attendanceTypeDataLayer.GetAttendanceTypes();

                    string xmlString1 = "";
                    var attendanceTypePairDataLayer = new AttendanceTypePairDataLayer { DbCon = dbcon };
                    var attTypePairsList = attendanceTypePairDataLayer.GeTaAttendanceTypesPairs();

                    // The work period spans one extra day on each side of the clipped range.
                    // WorkPeriod is a member that the later fill methods read.
                    WorkPeriod = new TaWorkPeriod
                    {
                        Employee = employee,
                        FromDateTime = fromDateTime.AddDays(-1),
                        ToDateTime = toDateTime.AddDays(1),
                        Holidays = holidays,
                        EventsList = eventslist,
                        Absences = absenceslist,
                        AttendanceTypes = attendancetypes,
                        AttendanceTypesPairs = attTypePairsList
                    };

                    // With GenerateTestCase on, the loaded WorkPeriod is also written out as an
                    // XML test case before the calculation runs.
                    if (GenerateTestCase)
                    {
                        var testGenerator = new Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestGenerator.WorkPeriodTestGenerator { WorkPeriod = WorkPeriod };
                        xmlString1 = testGenerator.GenerateAll(DateTime.Now);
                        // The file name joins first and last name with no separator, followed by
                        // the period start, period end and today's date. Spaces in the names
                        // become '_', and so do the '-' and '/' of the current culture's short
                        // date.
                        testGenerator.SaveToFile(xmlString1, string.Format("{0}{1}{2}_{3}_Generated_On_{4}",
                                                                  WorkPeriod.Employee.FirstName.Replace(' ', '_'),
                                                                  WorkPeriod.Employee.LastName.Replace(' ', '_'),
                                                                  WorkPeriod.FromDateTime.ToShortDateString().Replace(
                                                                      '-',
                                                                      '_').Replace('/', '_'),
                                                                  WorkPeriod.ToDateTime.ToShortDateString().Replace('-',
                                                                                                               '_').Replace('/', '_'),
                                                                  DateTime.Now.ToShortDateString().Replace('-', '_').Replace('/', '_')));
                    }
                    // The result pairs each TaWorkDay with its list of attendance period items.
                    // The fill methods below walk these pairs in the order the engine returns
                    // them.
                    _resultslist = CalculationEngine.CalculateWorkResults(WorkPeriod);

                    // The list is created on first use and then grows by one work history on every
                    // calculation. It is not cleared here.
                    if (_listhistories == null)
                        _listhistories = new List<TaWorkHistory>();
                    _listhistories.Add(CalculationEngine.WorkHistory());
                }

                // Stored for the table adapters used here and by any later calls that read _dbcon.
                _dbcon = dbcon;
                if (_resultslist.Any())
                {
                    // The lookup tables are filled only when there are results.
                    GetAttendanceTypesTableAdapter(_dbcon).Fill(AttendanceTypes);
                    // The day rows written to XML give their day definition's code.
                    GetDayDefinitionsTableAdapter(_dbcon).FillAll(DayDefinitions);

                    // viewType is the mapped value here, not the one that ViewType holds.
                    FillAttendancePeriodsDataSetFromResultsList(viewType);
                    FillSumResultDataSetfromResultsList();
                    FillAbsencesDataSetFromResultsList();
                    // Runs last, so its values replace whatever the earlier steps left in the
                    // eight GlobalSums fields it sets.
                    FillGlobalSumsFromWorkPeriod();

                    // Processes pending Windows messages so the UI can repaint after a long fill.
                    Application.DoEvents();
                }
                else
                {
                    // An empty result only shows a message, and the tables are not cleared.
                    MessageBox.Show(string.Format(Dratara.TimeAndAttendance.Properties.Strings.Misc.m944));
                }
            }
            catch (Exception ex)
            {
                // The format receives a line break and the exception message as its two arguments.
                MessageBox.Show(string.Format(Dratara.TimeAndAttendance.Properties.Strings.Misc.m945,
                                              Environment.NewLine, ex.Message));
            }
        }

        /// <summary>
        /// Copies the Template.rt2 file from the "pl" folder next to the executable to filename,
        /// overwriting any file already there.
        /// </summary>
        private void FileNew(string filename)
        {
            string file = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "pl" +
                          Path.DirectorySeparatorChar + "Template.rt2";
            File.Copy(file, filename, true);
        }

        /// <summary>
        /// Writes the employee's calendar, day definitions, group and employee record from
        /// wrkPeriod into a new database file made from the template.
        /// </summary>
        private void DumpWorkPeriodToDataFile(string filename, TaWorkPeriod wrkPeriod)
        {
            FileNew(filename);
            // The connection points at the copied file, so the inserts below never touch the main
            // database.
            string xConnectionString =
                String.Format(
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;Jet OLEDB:Database Password={1}",
                    filename, "DATABASE_PASSWORD_PLACEHOLDER");

            var dbcon = new OleDbConnection(xConnectionString);
            dbcon.Open();


            var employeeDataLayer = new EmployeeDataLayer { DbCon = dbcon };
            var dayDefinitionDataLayer = new DayDefinitionDataLayer { DbCon = dbcon };
            var calendarDataLayer = new CalendarDataLayer { DbCon = dbcon };
            var groupDataLayer = new GroupDataLayer { DbCon = dbcon };

            // Inserts run in this order: the calendar's day definitions, then the calendar, a
            // group for the employee's group id, and last the employee.
            dayDefinitionDataLayer.InsertDayDefinitionsFromEmployeeCalendar(wrkPeriod.Employee.Calendar);
            calendarDataLayer.InsertCalendar(wrkPeriod.Employee.Calendar);
            groupDataLayer.InsertDummyGroup(wrkPeriod.Employee.Groupid);
            employeeDataLayer.InsertEmployee(wrkPeriod.Employee);
        }

        /// <summary>
        /// Rebuilds tableEmployeeAbsences from scratch, with one row for each absence in WorkPeriod
        /// that has an attendance type.
        /// </summary>
        private void FillAbsencesDataSetFromResultsList()
        {
            tableEmployeeAbsences.Clear();
            foreach (TAAbsence ab in WorkPeriod.Absences)
            {
                GenerateAbsenceRow(ab);
            }
        }

        private void GenerateAbsenceRow(TAAbsence ab)
        {
            // An absence with no attendance type gets no row, so it is left out of the table
            // without any message.
            if (ab.AttendanceType == null)
                return;

            CalcAttendancesDataSet.EmployeeAbsencesRow newAbsence = tableEmployeeAbsences.NewEmployeeAbsencesRow();
            newAbsence.AbsenceDate = ab.AbsenceDate;
            newAbsence.AttendanceTypeID = ab.AttendanceType.AttendanceTypeId;
            // Custom1 carries the absence's name field.
            newAbsence.Custom1 = ab.name;
            newAbsence.ToWorkTime = ab.AttendanceType.ToWorkTime;
            tableEmployeeAbsences.AddEmployeeAbsencesRow(newAbsence);
        }

        /// <summary>
        /// Copies the engine's period totals from WorkPeriod.GlobalSumRecord into GlobalSums, one
        /// field for each total.
        /// </summary>
        private void FillGlobalSumsFromWorkPeriod()
        {
            GlobalSums.SumCalendarWorkTime = WorkPeriod.GlobalSumRecord.CalendarTimePeriod;
            GlobalSums.SumCalcWorkTime = WorkPeriod.GlobalSumRecord.CalcTimePeriod;
            GlobalSums.SumDelay = WorkPeriod.GlobalSumRecord.Delays;
            GlobalSums.SumEarlierExits = WorkPeriod.GlobalSumRecord.EarlierExits;
            GlobalSums.SumNightTime_ToWorkTime = WorkPeriod.GlobalSumRecord.NightHours;
            GlobalSums.SumOvertime = WorkPeriod.GlobalSumRecord.Overtime;
            GlobalSums.SumSunAndHolidays_ToWorkTime = WorkPeriod.GlobalSumRecord.SunAndHolidaysToWorkTime;
            GlobalSums.SumSunAndHolidays_Total = WorkPeriod.GlobalSumRecord.SunAndHolidaysTotal;
        }

        /// <summary>
        /// Clears SumResult and adds one row for each per-attendance-type sum that the engine put
        /// in WorkPeriod.AttendancesSums.
        /// </summary>
        private void FillSumResultDataSetfromResultsList()
        {
            SumResult.Clear();
            foreach (TaSumResultRecord sr in WorkPeriod.AttendancesSums)
            {
                GenerateSumAttendanceRow(sr);
            }
        }

        private void GenerateSumAttendanceRow(TaSumResultRecord sr)
        {
            // A sum record with no attendance type gets no row, just like absences.
            if (sr.AttendanceType == null)
                return;


            CalcAttendancesDataSet.SumResultRow newSum = SumResult.NewSumResultRow();
            newSum.AttendanceCode = sr.AttendanceType.Code;
            newSum.AttendanceTypeID = sr.AttendanceType.AttendanceTypeId;
            newSum.AttendanceName = sr.AttendanceType.Name;
            // Sum holds the record's TimePeriod and CalcSum its CalcTimePeriod.
            newSum.Sum = sr.TimePeriod;
            newSum.CalcSum = sr.CalcTimePeriod;
            newSum.Color = sr.AttendanceType.Color;
            newSum.ToWorkTime = sr.AttendanceType.ToWorkTime;
            newSum.SumNights = sr.NightHours;
            // This column takes the "to work time" part of the Sundays-and-holidays sum, not
            // SunAndHolidaysTotal.
            newSum.SumSunAndHolidays = sr.SunAndHolidaysToWorkTime;
            SumResult.AddSumResultRow(newSum);
        }

        /// <summary>
        /// Returns true when the start, the end or the employee id differs from the current
        /// WorkPeriod. WorkPeriod must already be set, because it is read without a null check.
        /// </summary>
        private bool WorkPeriodHasChanged(DateTime fromDateTime, DateTime toDateTime, int employeeId)
        {
            if (WorkPeriod.FromDateTime != fromDateTime || WorkPeriod.ToDateTime != toDateTime ||
                WorkPeriod.Employee.EmployeeId != employeeId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds AttendancePeriods for one view. The wrapper rows for every shown day are first
        /// collected in dtoList and then appended in one pass. Any view not listed in the switch
        /// leaves the table empty.
        /// </summary>
        private void FillAttendancePeriodsDataSetFromResultsList(CalcViewType viewType)
        {
            AttendancePeriods.Clear();

            var dtoList = new List<AttendancePeriodsWrapper>();

            switch (viewType)
            {
                case CalcViewType.DaysSimple:
                    {
                        foreach (var singleDay in _resultslist)
                        {
                            // b is true for normal and shift working days.
                            bool b = singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.NormalWorkingDay ||
                                     singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.ShiftWorkingDay;
                            // A non-working day is shown when it has a result list, even an empty
                            // one, or an absence. A working day needs at least one item or an
                            // absence. Example: a normal working day with an empty list and no
                            // absence is skipped, while a day of another type with an empty list
                            // is shown.
                            if ((!b && (singleDay.Value != null || singleDay.Key.Absence != null)) ||
                                (b &&
                                 (singleDay.Value != null && singleDay.Value.Count > 0 || singleDay.Key.Absence != null))
                                )
                            {
                                GenerateDaySumRow(singleDay, ref dtoList, false);
                                GenerateErrorRows(singleDay, ref dtoList);
                            }
                        }
                        break;
                    }
                case CalcViewType.DaysDetails:
                case CalcViewType.PeriodTotal:
                    {
                        foreach (var singleDay in _resultslist)
                        {
                            bool b = singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.NormalWorkingDay ||
                                     singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.ShiftWorkingDay;

                            // Same day filter as the simple view. Each shown day adds its sum row,
                            // its details, its errors, its warnings and its entry or exit
                            // warnings.
                            if ((false == b && (singleDay.Value != null || singleDay.Key.Absence != null)) ||
                                (b &&
                                 (singleDay.Value != null && singleDay.Value.Count > 0 || singleDay.Key.Absence != null)))
                            {
                                GenerateDaySumRow(singleDay, ref dtoList, false);
                                GenerateDetailRows(singleDay.Key, singleDay.Value, ref dtoList);
                                GenerateErrorRows(singleDay, ref dtoList);
                                GenerateWarningRows(singleDay, ref dtoList);
                                GenerateEntryExitWarnings(singleDay, ref dtoList);

                                // Sorts the whole list gathered so far, not just this day's rows,
                                // using the wrapper's own comparison.
                                dtoList.Sort();
                            }
                        }
                        break;
                    }
                // These views add per-attendance sum rows instead of detail rows.
                case CalcViewType.DaysAttendanceSum:
                case CalcViewType.PeriodAgreeOfFact:
                    {
                        foreach (var singleDay in _resultslist)
                        {
                            bool b = singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.NormalWorkingDay ||
                                     singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.ShiftWorkingDay;
                            if ((!b && (singleDay.Value != null || singleDay.Key.Absence != null)) ||
                                (b &&
                                 (singleDay.Value != null && singleDay.Value.Count > 0 || singleDay.Key.Absence != null))
                                )
                            {
                                GenerateDaySumRow(singleDay, ref dtoList, false);
                                GenerateErrorRows(singleDay, ref dtoList);
                                GenerateAttendanceSumsRows(singleDay.Key, ref dtoList);
                            }
                        }
                        break;
                    }

                // Disagreement views pass true as GenerateDaySumRow's third argument and add
                // warnings rather than error rows.
                case CalcViewType.Disagreements:
                case CalcViewType.PeriodDisagree:
                    {
                        foreach (var singleDay in _resultslist)
                        {
                            bool b = singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.NormalWorkingDay ||
                                     singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.ShiftWorkingDay;
                            if ((!b && (singleDay.Value != null || singleDay.Key.Absence != null)) ||
                                (b &&
                                 (singleDay.Value != null && singleDay.Value.Count > 0 || singleDay.Key.Absence != null))
                                )
                            {
                                GenerateDaySumRow(singleDay, ref dtoList, true);
                                GenerateWarningRows(singleDay, ref dtoList);
                                GenerateEntryExitWarnings(singleDay, ref dtoList);
                            }
                        }
                        break;
                    }
                case CalcViewType.GlobalViewWithAllDays:
                    {
                        // Every day of the period, working days without registrations too.
                        foreach (var singleDay in _resultslist)
                        {
                            // Only the null test applies here, so a working day whose list is
                            // empty is still shown.
                            if (singleDay.Value != null || singleDay.Key.Absence != null)
                            {
                                GenerateDaySumRow(singleDay, ref dtoList, false);
                                GenerateErrorRows(singleDay, ref dtoList);
                            }
                        }
                        break;
                    }
                // Same filter as the other views. The day sum row gets true as its third argument,
                // and error rows follow.
                case CalcViewType.BreakingRules:
                    {
                        foreach (var singleDay in _resultslist)
                        {
                            bool b = singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.NormalWorkingDay ||
                                     singleDay.Key.WorkDayDef.WorkDayType == TaWorkDayType.ShiftWorkingDay;
                            if ((!b && (singleDay.Value != null || singleDay.Key.Absence != null)) ||
                                (b &&
                                 (singleDay.Value != null && singleDay.Value.Count > 0 || singleDay.Key.Absence != null))
                                )
                            {
                                GenerateDaySumRow(singleDay, ref dtoList, true);
                                GenerateErrorRows(singleDay, ref dtoList);
                            }
                        }
                        break;
                    }
            }

            // BeginLoadData turns off notifications, index upkeep and constraints while the rows
            // are appended, and EndLoadData turns them back on.
            AttendancePeriods.BeginLoadData();
            dtoList.AppendIlistToDataTable(AttendancePeriods);
            AttendancePeriods.EndLoadData();
        }

        /// <summary>
        /// Adds the day's missing-entry and missing-exit warnings to the end of listdto.
        /// </summary>
        private void GenerateEntryExitWarnings(KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay, ref List<AttendancePeriodsWrapper> listdto)
        {
            DateTime firstValidDate = DateTime.MinValue;
            // firstValidDate is one minute after the last row's InDateTime, so 08:00 gives 08:01.
            // It stays DateTime.MinValue when the list is empty or the last row has no InDateTime.
            if (listdto.Any())
                firstValidDate = listdto.Last().InDateTime.HasValue
                                     ? listdto.Last().InDateTime.Value.AddMinutes(1)
                                     : DateTime.MinValue;

            List<AttendancePeriodsWrapper> ret = CreateDtoEntryExitWarningRowsFromNormalDay(firstValidDate, singleDay.Key);
            listdto.AddRange(ret) ;
        }

        /// <summary>
        /// Builds one wrapper row for each entry or exit warning of the day and returns them
        /// sorted. A day with no warnings gives an empty list.
        /// </summary>
        private List<AttendancePeriodsWrapper> CreateDtoEntryExitWarningRowsFromNormalDay(DateTime firstValidDate, TaWorkDay taWorkDay) 
        {
            List<AttendancePeriodsWrapper> ret = new List<AttendancePeriodsWrapper>();
            if (taWorkDay.ListEntryExitWarnings.Any())
            {
                foreach (var warning in taWorkDay.ListEntryExitWarnings)
                {
                    var newWarning = new AttendancePeriodsWrapper();
                    // The message names the part of the pair that is missing, and the row takes
                    // the warning's InDateTime.
                    if (warning.ErrorCode == TaErrorCode.MissingExit)
                    {
                        newWarning.Flags = (int) Enums.AttendancePeriodFlags.Err_MissingExit;
                        newWarning.AttendanceName = string.Format(Dratara.TimeAndAttendance.Properties.Strings.Misc.m801,
                                                                  warning.MissingOppositePartOfPair.Name);
                        newWarning.InDateTime = warning.InDateTime;
                    }
                    else if (warning.ErrorCode == TaErrorCode.MissingEntry)
                    {
                        newWarning.Flags = (int) Enums.AttendancePeriodFlags.Err_MissingEntry;
                        newWarning.AttendanceName = string.Format(Dratara.TimeAndAttendance.Properties.Strings.Misc.m802,
                                                                  warning.MissingOppositePartOfPair.Name);
                        newWarning.InDateTime = warning.InDateTime;
                    }
                    // A warning with any other error code is still added, as a wrapper whose
                    // fields are all left at their defaults.
                    ret.Add(newWarning);
                }
            }
            ret.Sort();
            return ret;
        }

        /// <summary>
        /// Adds the rows that CreateDtoErrorRowsFromNormalDay builds for the day to the end of
        /// listdto.
        /// </summary>
        private void GenerateErrorRows(KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay, ref List<AttendancePeriodsWrapper> listdto)
        {
            DateTime firstValidDate = DateTime.MinValue;
            // Same rule as in GenerateEntryExitWarnings: one minute after the last row's
            // InDateTime, or DateTime.MinValue.
            if (listdto.Any())
                firstValidDate = listdto.Last().InDateTime.HasValue
                                     ? listdto.Last().InDateTime.Value.AddMinutes(1)
                                     : DateTime.MinValue;

            var ret = CreateDtoErrorRowsFromNormalDay(firstValidDate, singleDay.Key);
            listdto.AddRange(ret);
        }

        /// <summary>
        /// Adds the day's warning rows, as converted by ConvertAttendancePeriodWarningItemsToDto,
        /// to the end of listdto.
        /// </summary>
        private void GenerateWarningRows(KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay, ref List<AttendancePeriodsWrapper> listdto)
        {
            List<AttendancePeriodsWrapper> ret = ConvertAttendancePeriodWarningItemsToDto(singleDay);
            // An empty result leaves listdto unchanged.
            if (ret.Count > 0)
                listdto.AddRange(ret);
        }
    }
}
