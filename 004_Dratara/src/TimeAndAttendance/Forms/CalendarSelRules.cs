/*
 * Edits a SelRules value through two date pickers for the period and seven weekday check boxes
 * laid out Monday first. SelectionRules writes or reads every field in one go, so a caller can set
 * it before the dialog is shown and read it back afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The dialog content of the calendar's rule selection: a period and the weekdays to select
    /// in it.
    /// </summary>
    public class CalendarSelRules : UserControl
    {
        private readonly DateTimePicker fromDateTimePicker = new DateTimePicker();
        private readonly DateTimePicker toDateTimePicker = new DateTimePicker();
        /// <summary>
        /// Index 0 is Monday through index 6 Sunday; the getter and setter of SelectionRules rely
        /// on this order.
        /// </summary>
        private readonly CheckBox[] _days = new CheckBox[7];

        public CalendarSelRules()
        {
            fromDateTimePicker.Name = "fromDateTimePicker";
            fromDateTimePicker.Format = DateTimePickerFormat.Short;
            fromDateTimePicker.SetBounds(8, 8, 120, 20);
            toDateTimePicker.Name = "toDateTimePicker";
            toDateTimePicker.Format = DateTimePickerFormat.Short;
            toDateTimePicker.SetBounds(140, 8, 120, 20);
            Controls.Add(fromDateTimePicker);
            Controls.Add(toDateTimePicker);
            // Monday first; the names are the culture's.
            for (int i = 0; i < 7; i++)
            {
                // Maps the Monday-first index to DayOfWeek, where Sunday is 0: i=0 gives 1
                // (Monday), i=5 gives 6 (Saturday), and i=6 gives 7%7=0 (Sunday).
                DayOfWeek day = (DayOfWeek)((i + 1) % 7);
                _days[i] = new CheckBox { Name = "checkBox" + (i + 1), Text = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day), Tag = day };
                // Two columns: even i sits on the left at x=8 and odd i on the right at x=138,
                // with rows 24 px apart, so i=6 lands in the fourth row at y=108.
                _days[i].SetBounds(8 + i % 2 * 130, 36 + i / 2 * 24, 125, 20);
                Controls.Add(_days[i]);
            }
            Name = "CalendarSelRules";
            Size = new Size(270, 136);
        }

        public SelRules SelectionRules
        {
            get
            {
                SelRules r = default(SelRules);
                // Date drops the picker's time of day, so the rules cover whole days.
                r.FromDate = fromDateTimePicker.Value.Date;
                r.ToDate = toDateTimePicker.Value.Date;
                r.Monday = _days[0].Checked;
                r.Tuesday = _days[1].Checked;
                r.Wednesday = _days[2].Checked;
                r.Thursday = _days[3].Checked;
                r.Friday = _days[4].Checked;
                r.Saturday = _days[5].Checked;
                r.Sunday = _days[6].Checked;
                return r;
            }
            set
            {
                fromDateTimePicker.Value = value.FromDate;
                toDateTimePicker.Value = value.ToDate;
                _days[0].Checked = value.Monday;
                _days[1].Checked = value.Tuesday;
                _days[2].Checked = value.Wednesday;
                _days[3].Checked = value.Thursday;
                _days[4].Checked = value.Friday;
                _days[5].Checked = value.Saturday;
                _days[6].Checked = value.Sunday;
            }
        }
    }
}
