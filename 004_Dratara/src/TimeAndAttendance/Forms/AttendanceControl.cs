using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The dialog content for an absence or a correction of an employee's day: the type (in its
    /// colour), how many days are selected, the hours of the definition where one day is edited,
    /// and a comment (Custom1).
    /// </summary>
    public class AttendanceControl : UserControl
    {
        internal Label label1 = new Label();
        internal Label label2 = new Label();
        private readonly Label label3 = new Label();
        private readonly Label label4 = new Label();
        private readonly Label label5 = new Label();
        private readonly DateTimePicker fromDateTimePicker = new DateTimePicker();
        private readonly DateTimePicker toDateTimePicker = new DateTimePicker();
        private readonly TextBox custom1TextBox = new TextBox();
        private readonly bool _hoursShown;

        /// <param name="from">the definition's begin; DateTime.MinValue when no hours are edited</param>
        /// <param name="minDate">the earliest begin and end allowed</param>
        /// <param name="maxDate">the latest begin and end allowed</param>
        public AttendanceControl(string name, Color color, int selectedDays, DateTime from, DateTime to,
            DateTime minDate, DateTime maxDate, AttendanceControlUsage usage)
        {
            _hoursShown = usage != AttendanceControlUsage.AbsenceEdit && from != DateTime.MinValue;
            label2.Name = "label2";
            label2.Text = "label2";
            label2.SetBounds(8, 10, 110, 20);
            label1.Name = "label1";
            label1.Text = name;
            label1.BackColor = color;
            label1.ForeColor = CalcColor.GetForeColorBrightnessForBackColor(Color.Black, color, 1);
            label1.SetBounds(120, 8, 220, 20);
            label3.Name = "label3";
            label3.Text = selectedDays.ToString();
            label3.SetBounds(120, 32, 220, 20);
            foreach (DateTimePicker dtp in new[] { fromDateTimePicker, toDateTimePicker })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = "yyyy-MM-dd HH:mm";
                dtp.Visible = _hoursShown;
                if (_hoursShown)
                {
                    dtp.MinDate = minDate;
                    dtp.MaxDate = maxDate;
                }
            }
            fromDateTimePicker.Name = "fromDateTimePicker";
            fromDateTimePicker.SetBounds(120, 56, 160, 20);
            toDateTimePicker.Name = "toDateTimePicker";
            toDateTimePicker.SetBounds(120, 80, 160, 20);
            label4.Name = "label4";
            label4.Text = "label4";
            label4.Visible = _hoursShown;
            label4.SetBounds(8, 58, 110, 20);
            label5.Name = "label5";
            label5.Text = "label5";
            label5.Visible = _hoursShown;
            label5.SetBounds(8, 82, 110, 20);
            if (_hoursShown)
            {
                fromDateTimePicker.Value = from;
                toDateTimePicker.Value = to;
            }
            custom1TextBox.Name = "custom1TextBox";
            custom1TextBox.SetBounds(120, _hoursShown ? 104 : 56, 220, 20);
            Controls.AddRange(new Control[] { label1, label2, label3, label4, label5, fromDateTimePicker, toDateTimePicker, custom1TextBox });
            Name = "AttendanceControl";
            Size = new Size(360, _hoursShown ? 134 : 86);
        }

        public string Custom1
        {
            get { return custom1TextBox.Text; }
        }

        /// <summary>
        /// The begin of the definition, DateTime.MinValue when no hours were edited.
        /// </summary>
        public DateTime DefinitionFrom
        {
            get { return _hoursShown ? fromDateTimePicker.Value : DateTime.MinValue; }
        }

        public DateTime DefinitionTo
        {
            get { return _hoursShown ? toDateTimePicker.Value : DateTime.MinValue; }
        }
    }
}
