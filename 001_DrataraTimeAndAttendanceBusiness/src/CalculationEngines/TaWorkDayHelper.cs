/*
 * Wraps one TaWorkDay and answers questions about its day definition: overtime mode, entry and
 * exit rounding, maximum and minimum attendance constraints, and fixed working time. It also
 * records missing-punch errors on the work day and builds the earliest allowed start time. Every
 * method reads through the TaWorkDay property, so it must be assigned before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public class TaWorkDayHelper : ITaWorkDayManipulator
    {
        /// <summary>
        /// Plain backing field with no validation. Swapping the work day through the property
        /// redirects every later query and error insertion.
        /// </summary>
        private TaWorkDay _taWorkDay;

        public TaWorkDay TaWorkDay { get => _taWorkDay; set => _taWorkDay = value; }

        /// <summary>
        /// Verifica la existencia de la opción Horas de Sobretiempo
        /// </summary>
        public bool HasFloatOvertimesOptionOn()
        {
            // Only the OnlyLate calculation type turns this option on. Any other value counts as off.
            return TaWorkDay.WorkDayDef.OvertimeCalcType == TaOvertimeCalcType.OnlyLate;
        }
        /// <summary>
        /// Verifica redondeo de entradas
        /// </summary>
        public bool IsBeginRoundingOn()
        {
            return TaWorkDay.WorkDayDef.BeginWorkPrecisionEnabled;
        }
        public bool IsEndRoundingOn()
        {
            return TaWorkDay.WorkDayDef.EndWorkPrecisionEnabled;
        }
        public bool IsRoundingOn()
        {
            // Returns true if either the begin flag or the end flag is on, so one enabled side is
            // enough.
            return IsBeginRoundingOn() || IsEndRoundingOn();
        }

        /// <summary>
        /// Verifica la existencia de horario con máximos
        /// </summary>
        public bool HasMaxAttendancesOptionOn()
        {
            // A null list and an empty list both count as the option being off.
            return TaWorkDay.WorkDayDef.ListNormativeMaxConstraints != null && TaWorkDay.WorkDayDef.ListNormativeMaxConstraints.Any();
        }
        /// <summary>
        /// Verifica la existencia de horario con mínimos
        /// </summary>
        public bool HasMinAttendancesOptionOn()
        {
            // Same rule as the maximums: a null or empty list means no minimum constraints.
            return TaWorkDay.WorkDayDef.ListNormativeMinConstraints != null && TaWorkDay.WorkDayDef.ListNormativeMinConstraints.Any();
        }
        /// <summary>
        /// Valida si la jornada del colaborador esta en horario fijo
        /// </summary>
        public bool IsFixedWorkday()
        {
            return TaWorkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed;
        }
        public void AddBeginWorkMissing()
        {
            // The error list is created on first use, so the add methods work on a work day that
            // has no list yet.
            if (TaWorkDay.ListStandardErrors == null)
            {
                TaWorkDay.ListStandardErrors = new List<TaError>();
            }

            // Null entries in the list are skipped. At most one error with this code is added, so
            // calling this twice leaves one TaMissingEntry error.
            var existingError = TaWorkDay.ListStandardErrors.Find(err => err != null &&
                    err.ErrorCode == TaErrorCode.TaMissingEntry);
            if (existingError == null)
            {
                TaWorkDay.ListStandardErrors.Add(new TaError
                {
                    ErrorCode = TaErrorCode.TaMissingEntry,
                    ErrorType = TaErrorType.TaError
                });
            }
        }

        public void AddEndWorkMissing()
        {
            if (TaWorkDay.ListStandardErrors == null)
            {
                TaWorkDay.ListStandardErrors = new List<TaError>();
            }
            var existingError = TaWorkDay.ListStandardErrors.Find(err => err != null &&
                   err.ErrorCode == TaErrorCode.TaMissingExit);
            if (existingError == null)
            {
                TaWorkDay.ListStandardErrors.Add(new TaError
                {
                    ErrorCode = TaErrorCode.TaMissingExit,
                    ErrorType = TaErrorType.TaError
                });
            }
        }

        /// <summary>
        /// Looks only for its own combined code, so an existing TaMissingEntry or TaMissingExit
        /// error does not stop this one from being added.
        /// </summary>
        public void AddBeginaAndEndMissing()
        {
            if (TaWorkDay.ListStandardErrors == null)
            {
                TaWorkDay.ListStandardErrors = new List<TaError>();
            }
            var existingError = TaWorkDay.ListStandardErrors.Find(err => err != null &&
                   err.ErrorCode == TaErrorCode.TaMissingEntryandExit);
            if (existingError == null)
            {
                TaWorkDay.ListStandardErrors.Add(new TaError
                {
                    ErrorCode = TaErrorCode.TaMissingEntryandExit,
                    ErrorType = TaErrorType.TaError
                });
            }
        }
        public DateTime GetEarliestStart()
        {
            // Takes the calendar date from DayDefBegin and the hour and minute from
            // EarlierEntryTime, with seconds set to zero. For example, a day definition beginning
            // at 22:00 with an earliest entry of 06:45 gives 06:45 on that same date, which is
            // earlier than DayDefBegin.
            return new DateTime(TaWorkDay.WorkDayDef.DayDefBegin.Year, TaWorkDay.WorkDayDef.DayDefBegin.Month, TaWorkDay.WorkDayDef.DayDefBegin.Day,
                TaWorkDay.WorkDayDef.EarlierEntryTime.Hour, TaWorkDay.WorkDayDef.EarlierEntryTime.Minute, 0);
        }
    }
}
