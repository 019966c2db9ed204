/*
 * Lets the user pick a report period with two date-and-time pickers side by side and a check box
 * below them that switches the from-picker off. The pickers hold the values themselves. The
 * properties read and write those values, and the range properties apply one bound to both pickers
 * at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// The period of a report: from and to, each a day and a time, within MinDateTime and
    /// MaxDateTime. type_selection is the choice of the period from the start of the to-date's year.
    /// </summary>
    public class TimePeriodFilter : UserControl
    {
        private readonly DateTimePicker dateTimePickerFrom = new DateTimePicker();
        private readonly DateTimePicker dateTimePickerTo = new DateTimePicker();
        private readonly CheckBox checkBoxFromYearStart = new CheckBox();

        public TimePeriodFilter()
        {
            foreach (DateTimePicker picker in new[] { dateTimePickerFrom, dateTimePickerTo })
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "yyyy-MM-dd HH:mm";
                picker.Size = new Size(150, 20);
            }
            dateTimePickerFrom.Name = "dateTimePickerFrom";
            dateTimePickerFrom.Location = new Point(3, 3);
            dateTimePickerTo.Name = "dateTimePickerTo";
            dateTimePickerTo.Location = new Point(163, 3);
            checkBoxFromYearStart.Name = "checkBoxFromYearStart";
            checkBoxFromYearStart.Location = new Point(3, 30);
            checkBoxFromYearStart.AutoSize = true;
            // Checking the box only disables the from-picker. FromTime still returns that picker's
            // value, so callers must read type_selection to know which start applies.
            checkBoxFromYearStart.CheckedChanged += (s, e) => dateTimePickerFrom.Enabled = !checkBoxFromYearStart.Checked;
            Controls.Add(dateTimePickerFrom);
            Controls.Add(dateTimePickerTo);
            Controls.Add(checkBoxFromYearStart);
            Size = new Size(320, 55);
        }

        public DateTime FromTime
        {
            get { return dateTimePickerFrom.Value; }
            // DateTimePicker throws when the value lies outside its MinDate and MaxDate, so set
            // MinDateTime and MaxDateTime before FromTime or ToTime.
            set { dateTimePickerFrom.Value = value; }
        }

        public DateTime ToTime
        {
            get { return dateTimePickerTo.Value; }
            set { dateTimePickerTo.Value = value; }
        }

        public DateTime MinDateTime
        {
            get { return dateTimePickerFrom.MinDate; }
            // The to-picker is set first and then the from-picker. The getter reads only the
            // from-picker, and that matches the to-picker because the pickers are private and set
            // only here.
            set { dateTimePickerFrom.MinDate = dateTimePickerTo.MinDate = value; }
        }

        public DateTime MaxDateTime
        {
            get { return dateTimePickerFrom.MaxDate; }
            set { dateTimePickerFrom.MaxDate = dateTimePickerTo.MaxDate = value; }
        }

        public bool type_selection
        {
            get { return checkBoxFromYearStart.Checked; }
        }
    }
}
