using System;
using System.Linq;

namespace Dratara.TimeAndAttendance.DataSets {

    #pragma warning disable 1591

        public partial class CalcAttendancesDataSet : global::System.Data.DataSet {

        #region DataSetConvertions


            private global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> ConvertAttendancePeriodWarningItemsToDto(
                global::System.Collections.Generic.KeyValuePair<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay, System.Collections.Generic.List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem>> singleDay)
            {
                // Builds warning rows from the work day alone.
                var listWarningDto = CreateDtoWarningRowsFromNormalDay(singleDay.Key);
                return listWarningDto;

            }

            private void GenerateAttendanceSumsRows(global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay, ref global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> listDto)
            {
                var sums = this.ConvertAttendanceSumsToDto(tAWorkDay.StartDateTime, tAWorkDay.AttendancesSums);
                listDto.AddRange(sums);
            }


            private void GenerateDetailRows(global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay, global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem> list, ref System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> listdto)
            {
                // Day-off days never produce detail rows.
                if (tAWorkDay.WorkDayDef.WorkDayType != Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDayType.DayOff)
                {
                    var track = this.ConvertAttendancePeriodItemsToDto(tAWorkDay, list);
                    listdto.AddRange(track);
                }
            }

            /// <summary>
            /// Uses the first attendance period whose BeginEventId equals the event's type ID.
            /// Returns null when there is none. It also returns null when any step throws, for
            /// example when ControlPointTaid is not an integer.
            /// </summary>
            private global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem ConvertEventIntoAttendancePeriodItem(global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent evt, int daydefid)
            {
                try
                {

                    global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriod type = null;
                    int evtid = evt.TaType.EventTypeId;
                    type = attendancetypes.Find(delegate(Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriod tp) { return tp.BeginEventId == evtid; });

                    if (type == null)
                        return null;

                    var newattrets = new global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem();
                    // Rebuilt to whole seconds, which drops milliseconds and sets Kind to
                    // Unspecified. Example: 08:00:05.750 becomes 08:00:05.
                    newattrets.StartDate = new DateTime?(new DateTime(evt.EventDate.Year, evt.EventDate.Month, evt.EventDate.Day, evt.EventDate.Hour, evt.EventDate.Minute, evt.EventDate.Second));
                    newattrets.EventName = evt.TaType.EventName;
                    newattrets.ControllerName = evt.EventController.Name;
                    newattrets.ControllerId = (short) Int32.Parse(evt.EventController.ControlPointTaid);
                    newattrets.Edited = evt.IsEdited;
                    newattrets.EventId = evt.EventID;

                    newattrets.AttendancePeriod = type;
                    newattrets.DayDefId = (short)daydefid;

                    return newattrets;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            private global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> ConvertAttendancePeriodItemsToDto(
                global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay, 
                global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem> list)
            {

                // Any exception while converting returns an empty list, so no detail row of that
                // day is shown.
                try
                {
                    var track = new global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();
                
                    foreach (var singleItem in list)
                    {
                        var evtName = singleItem.EventName != null ? singleItem.EventName : string.Empty;
                        var isOvt = global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsOvertime(singleItem.AttendancePeriod);

                        var calcName = singleItem.AttendancePeriod.Name;
                        var nrwr = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper()
                                       {
                                           AttendanceTypeID = singleItem.AttendancePeriod.AttendanceTypeId,
                                           Flags = singleItem.Flags,
                                           InDateTime =
                                               singleItem.StartDate.HasValue
                                                   ? ApplyPossibleDelay(tAWorkDay, singleItem.StartDate.Value)
                                                   : DateTime.MinValue,
                                           AttendanceName = calcName,
                                           InEventTypeName = singleItem.EventName,
                                           InControlPointName = singleItem.ControllerName,
                                           InControlPointId = singleItem.ControllerId,
                                           AttendanceColor = singleItem.AttendancePeriod.Color,
                                           SunAndHolidayPeriod_ToWorkTime = singleItem.SunAndHolidaysPeriods.HasValue ? singleItem.SunAndHolidaysPeriods.Value : TimeSpan.Zero,
                                           SunAndHolidayPeriod_Total = singleItem.SunAndHolidaysPeriodsTotal.HasValue ? singleItem.SunAndHolidaysPeriodsTotal.Value : TimeSpan.Zero,
                                           NightTimePeriod_ToWorkTime = singleItem.NightPeriods.HasValue ? singleItem.NightPeriods.Value : TimeSpan.Zero,
                                           NightPeriod_Total = singleItem.NightPeriods.HasValue ? singleItem.NightPeriods.Value : TimeSpan.Zero,
                                           InEdited = singleItem.Edited,
                                           InEventID = singleItem.EventId,
                                           IsOvt = isOvt
                                       };

                        // A null CalcTimePeriod or TimePeriod leaves the wrapper's own default
                        // value.
                        if (singleItem.CalcTimePeriod.HasValue)
                            nrwr.CalcTimePeriod = singleItem.CalcTimePeriod.Value;

                        if (singleItem.TimePeriod.HasValue)
                            nrwr.TimePeriod = singleItem.TimePeriod.Value;

                        UpdateAttendancePeriodsWrapperItem(singleItem, ref nrwr);
                        
                        track.Add(nrwr);
                    }


                    // Events not assigned to a period are added as extra rows only when
                    // _hideUndefReg is false. Events whose type matches no attendance period are
                    // skipped.
                    if (tAWorkDay.EventsNotAssigned != null)
                    {
                        if (!_hideUndefReg)
                        {
                            var added = new global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem>();

                            foreach (var evt in tAWorkDay.EventsNotAssigned)
                            {
                                var converted = ConvertEventIntoAttendancePeriodItem(evt, tAWorkDay.WorkDayDef.DayDefinitionId);
                                if (converted == null)
                                    continue;
                                added.Add(converted);
                                var nrwr = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper()
                                               {
                                                   AttendanceTypeID = converted.AttendancePeriod.AttendanceTypeId,
                                                   Flags = 16384,
                                                   InDateTime =
                                                       converted.StartDate.HasValue
                                                           ? ApplyPossibleDelay(tAWorkDay, converted.StartDate.Value)
                                                           : DateTime.MinValue,
                                                   AttendanceName = converted.AttendancePeriod.Name,
                                                   InEventTypeName = converted.EventName,
                                                   InControlPointName = converted.ControllerName,
                                                   InControlPointId = converted.ControllerId,
                                                   AttendanceColor = converted.AttendancePeriod.Color,
                                                   SunAndHolidayPeriod_ToWorkTime = converted.SunAndHolidaysPeriods.HasValue ? converted.SunAndHolidaysPeriods.Value : TimeSpan.Zero,
                                                   SunAndHolidayPeriod_Total = converted.SunAndHolidaysPeriodsTotal.HasValue ? converted.SunAndHolidaysPeriodsTotal.Value : TimeSpan.Zero,
                                                   NightTimePeriod_ToWorkTime = converted.NightPeriods.HasValue ? converted.NightPeriods.Value : TimeSpan.Zero,
                                                   NightPeriod_Total = converted.NightPeriods.HasValue ? converted.NightPeriods.Value : TimeSpan.Zero,
                                                   InEdited = converted.Edited,
                                                   InEventID = converted.EventId,
                                               };

                                if (converted.CalcTimePeriod.HasValue)
                                    nrwr.CalcTimePeriod = converted.CalcTimePeriod.Value;

                                if (converted.TimePeriod.HasValue)
                                    nrwr.TimePeriod = converted.TimePeriod.Value;

                                UpdateAttendancePeriodsWrapperItem(converted, ref nrwr);

                                track.Add(nrwr);
                            }
                        }
                    }

                    return track;
                }
                catch(Exception)
                {
                    return new System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();
                }
            }

            private System.DateTime ApplyPossibleDelay(global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay, System.DateTime dateTime)
            {
                return dateTime;
            }

            /// <summary>
            /// Each predefined code fills its own pair of fields. ToWorkTime comes from
            /// CalcTimePeriod and Total from TimePeriod, with zero when null. The checks are
            /// independent, so every code the period matches is filled.
            /// </summary>
            private void UpdateAttendancePeriodsWrapperItem(
                global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem item, ref global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper nr)
            {
                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("OT1", item.AttendancePeriod))
                {
                    nr.N1_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.N1_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;

                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("OT2", item.AttendancePeriod))
                {
                    nr.N2_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.N2_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;
                }


                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("OT3", item.AttendancePeriod))
                {
                    nr.N3_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.N3_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;

                }


                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("OT4", item.AttendancePeriod))
                {
                    nr.N4_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.N4_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;

                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("OT5", item.AttendancePeriod))
                {
                    nr.N5_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.N5_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;

                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("SN", item.AttendancePeriod))
                {
                    nr.BreakfastPeriod_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.BreakfastPeriod_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;
                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("US1", item.AttendancePeriod))
                {
                    nr.User1_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.User1_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;

                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("US2", item.AttendancePeriod))
                {
                    nr.User2_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.User2_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;
                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("US3", item.AttendancePeriod))
                {
                    nr.User3_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.User3_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;
                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("US4", item.AttendancePeriod))
                {
                    nr.User4_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.User4_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;
                }

                if (global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.AttendancePeriodHelper.IsPredefined("US5", item.AttendancePeriod))
                {
                    nr.User5_ToWorkTime = item.CalcTimePeriod.HasValue ? item.CalcTimePeriod.Value : TimeSpan.Zero;
                    nr.User5_Total = item.TimePeriod.HasValue ? item.TimePeriod.Value : TimeSpan.Zero;
                }


            }

            /// <summary>
            /// One row per sum record. InDateTime is null because sum rows have no point in time.
            /// The list must not be null.
            /// </summary>
            private global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> ConvertAttendanceSumsToDto(System.DateTime inDate, System.Collections.Generic.List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaSumResultRecord> list)
            {
                var nlist = new System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();
                foreach (var item in list)
                {
                    var sr = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper()
                                 {
                                     AttendanceTypeID = item.AttendanceType.AttendanceTypeId,
                                     AttendanceName = item.AttendanceType.Name,
                                     AttendanceColor = item.AttendanceType.Color,
                                     CalcTimePeriod = item.CalcTimePeriod,
                                     TimePeriod = item.TimePeriod,
                                     InDateTime = null,
                                     SunAndHolidayPeriod_ToWorkTime = item.SunAndHolidaysToWorkTime,
                                     SunAndHolidayPeriod_Total = item.SunAndHolidaysTotal,
                                     NightTimePeriod_ToWorkTime = item.NightHours
                                 };

                    nlist.Add(sr);
                }

                return nlist;
            }

            private void GenerateDaySumRow(
                    global::System.Collections.Generic.KeyValuePair<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay,
                    global::System.Collections.Generic.List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem>> singleday,
                    bool warningsonly)
            {
                global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> nlistDto = new global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();
                GenerateDaySumRow(singleday, ref nlistDto, warningsonly);
            }

            /// <summary>
            /// Absence days go through CreateDtoItemFromAbsence and all other days through the
            /// normal-day sum row. firstValidDate is DateTime.MinValue, so a normal day's row
            /// starts at its day definition's begin. The exception is a day with no period items,
            /// which starts at its own start.
            /// </summary>
            private void GenerateDaySumRow(
                global::System.Collections.Generic.KeyValuePair<global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay, 
                global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem>> singleday, 
                ref global::System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> listDto, 
                bool warningsonly)
            {
                var key = singleday.Key;

                if (listDto == null)
                    throw new ArgumentNullException("listDto");

                var firstValidDate = DateTime.MinValue;

                if (key.Absence != null)
                {
                    var converted = CreateDtoItemFromAbsence(key, warningsonly, firstValidDate);
                    listDto.AddRange(converted);
                }
                else
                {
                    var nlistdto = CreateDtoSumRowFromNormalDay(singleday, warningsonly, firstValidDate);
                    listDto.AddRange(nlistdto);
                }
            }

            /// <summary>
            /// Adds at most one row, and only for days without an absence. A single NoStart error
            /// gets Flags 1 one minute after the day definition's begin. A single NoEnd error gets
            /// Flags 2 one minute before its end. Two or more errors get Flags 3 (1 | 2) at the
            /// begin. A single error with any other code still adds a row, with Flags and
            /// InDateTime left at their defaults.
            /// </summary>
            private System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> CreateDtoErrorRowsFromNormalDay(DateTime firstValidDate, global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay)
            {
                    var expectwarningsdto = new System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();


                    if (tAWorkDay.Absence == null)
                    {
                        if (tAWorkDay.ListStandardErrors != null && tAWorkDay.ListStandardErrors.Any())
                        {
                            var nw = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper();
                            if (tAWorkDay.ListStandardErrors.Count == 1)
                            {
                                if (
                                    tAWorkDay.ListStandardErrors[0].ErrorCode ==
                                    global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaErrorCode.NoStart)
                                {
                                    nw.Flags = 1;
                                    nw.InDateTime = tAWorkDay.WorkDayDef.DayDefBegin.AddMinutes(1);

                                }
                                else
                                    if (
                                        tAWorkDay.ListStandardErrors[0].ErrorCode ==
                                        global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaErrorCode.NoEnd)
                                    {
                                        nw.Flags = 2;
                                        nw.InDateTime = tAWorkDay.WorkDayDef.DayDefEnd.AddMinutes(-1);

                                    }
                            }
                            else // more than one 
                            {
                                nw.Flags = 3;
                                nw.InDateTime = tAWorkDay.WorkDayDef.DayDefBegin.AddMinutes(1);
                            }


                            expectwarningsdto.Add(nw);
                        }
                    }

                    expectwarningsdto.Sort();

                    return expectwarningsdto;
            }

            /// <summary>
            /// Absence days get no warnings. Rows are built for min constraints, max constraints,
            /// delay, early exit and registrations on a day off, then sorted.
            /// </summary>
            private System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> CreateDtoWarningRowsFromNormalDay(global::Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay)
            {
                var expectwarningsdto = new System.Collections.Generic.List<global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();

                if (tAWorkDay.Absence != null)
                    return expectwarningsdto;


                if (tAWorkDay.ListMinConstraints != null)
                {
                    if (tAWorkDay.ListMinConstraints.Any())
                    {

                        foreach (var constraint in tAWorkDay.ListMinConstraints)
                        {
                            var current = constraint;
                            var nw = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper();
                            nw.Flags = 4096;

                            // The row is placed one second before the actual end. Without an end,
                            // it goes one second after the start. Without either, it goes one
                            // minute after the day definition's begin.
                            if (current.ActualValue.EndDate.HasValue)
                            {
                                nw.InDateTime = current.ActualValue.EndDate.Value.AddSeconds(-1);
                                nw.AttendanceName = current.AttendancePeriod.Name;
                                
                                TimeSpan minValue = current.TimeValue;
                                TimeSpan? runningsum = current.ActualValue.AttendanceTypeRunningSum;
                                // Shortfall = minimum − running sum. Example: a minimum of 8:00
                                // with 6:30 recorded gives 1:30. A running sum above the minimum
                                // gives a negative value, e.g. 8:00 − 9:00 = −1:00. Without a
                                // running sum, the full minimum is used.
                                TimeSpan? dif = runningsum.HasValue ? minValue - runningsum.GetValueOrDefault() : (TimeSpan?)null;                        
                                
                                nw.TimePeriod = dif ?? current.TimeValue;
                            }
                            else if (current.ActualValue.StartDate.HasValue)
                            {
                                nw.InDateTime = current.ActualValue.StartDate.Value.AddSeconds(1);
                                nw.AttendanceName = current.AttendancePeriod.Name;
                                
                                TimeSpan minValue = current.TimeValue;
                                TimeSpan? runningsum = current.ActualValue.AttendanceTypeRunningSum;
                                TimeSpan? dif = runningsum.HasValue ? minValue - runningsum.GetValueOrDefault() : (TimeSpan?)null;                                

                                nw.TimePeriod = dif ?? current.TimeValue;
                            }
                            else 
                            {
                                nw.InDateTime = tAWorkDay.WorkDayDef.DayDefBegin.AddMinutes(1);
                                nw.AttendanceName = current.AttendancePeriod.Name;
                                
                                TimeSpan minValue = current.TimeValue;
                                TimeSpan? runningsum = current.ActualValue.AttendanceTypeRunningSum;
                                TimeSpan? dif = runningsum.HasValue ? minValue - runningsum.GetValueOrDefault() : (TimeSpan?)null;

                                nw.TimePeriod = dif ?? current.TimeValue;
                            }

                            expectwarningsdto.Add(nw);
                        }
                    }
                }

                if (tAWorkDay.ListMaxConstraints != null)
                {
                    if (tAWorkDay.ListMaxConstraints.Any())
                    {
                        foreach (var constraint in tAWorkDay.ListMaxConstraints)
                        {
                            var current = constraint;
                            var nw = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper();
                            nw.Flags = 8192;

                            // Only max constraints with an end date keep the constraint in Tag and
                            // are named after the event. The others use the period name.
                            if (current.ActualValue.EndDate.HasValue)
                            {
                                nw.InDateTime = current.ActualValue.EndDate.Value.AddSeconds(-1);
                                nw.AttendanceName = current.ActualValue.EventName;
                                nw.Tag = current;
                            }
                            else 
                            {
                                nw.InDateTime = tAWorkDay.WorkDayDef.DayDefBegin.AddMinutes(1);
                                nw.AttendanceName = current.ActualValue.AttendancePeriod.Name;    
                            }

                            expectwarningsdto.Add(nw);
                        }
                    }
                }


                if (tAWorkDay.Delay != null)
                {
                    var nw = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper();
                    nw.Flags = 4;

                    // The row is added even when the related period has no start date, with only
                    // Flags set.
                    if ( tAWorkDay.Delay.RelatesToPeriod.StartDate.HasValue)
                    {
                        nw.InDateTime = tAWorkDay.Delay.InDateTime;
                        nw.AttendanceName = tAWorkDay.Delay.RelatesToPeriod.AttendancePeriod.Name;
                        nw.AttendanceTypeID = -5;

                        if (tAWorkDay.Delay.RelatesToPeriod.LateComings.HasValue)
                        {
                            nw.LateComing = tAWorkDay.Delay.RelatesToPeriod.LateComings.Value;
                            nw.TimePeriod = nw.LateComing;
                        }
                    }

                    expectwarningsdto.Add(nw);
                }

                if (tAWorkDay.EarlyExit != null)
                {
                    var nw = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper();
                    nw.Flags = 8;

                    if (tAWorkDay.EarlyExit.RelatesToPeriod.StartDate.HasValue )
                    {
                        // Placed one second after the early exit time.
                        nw.InDateTime = tAWorkDay.EarlyExit.InDateTime.AddSeconds(1);
                        nw.AttendanceName = tAWorkDay.EarlyExit.RelatesToPeriod.AttendancePeriod.Name;
                        if (tAWorkDay.EarlyExit.RelatesToPeriod.EarlierExits.HasValue)
                        {
                            nw.EarlierExit = tAWorkDay.EarlyExit.RelatesToPeriod.EarlierExits.Value;
                            nw.TimePeriod = nw.EarlierExit;
                        }
                    }

                    expectwarningsdto.Add(nw);
                }

                if (tAWorkDay.RegistrationsOnDayOff != null)
                {
                    if (tAWorkDay.RegistrationsOnDayOff.Any())
                    {
                        foreach (var regaod in tAWorkDay.RegistrationsOnDayOff)
                        {
                            var nw = new global::Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper();
                            // Each registration on a day off gets its own row, one second after
                            // the registration. The event type name repeats the period name.
                            nw.Flags = 2097152;
                            nw.InDateTime = regaod.InDateTime.AddSeconds(1);
                            nw.AttendanceName = regaod.RelatesToPeriod.AttendancePeriod.Name;
                            nw.InEventTypeName = nw.AttendanceName;

                            expectwarningsdto.Add(nw);
                        }

                     
                    }
                }

                if (expectwarningsdto.Count > 0)
                    expectwarningsdto.Sort();

                return expectwarningsdto;
            }

        #endregion

        }

    #pragma warning restore 1591
}
