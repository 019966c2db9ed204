/*
 * Draws and drives a one-month calendar control in which days can be coloured and selected. The
 * active month and the culture fix a 6-by-7 grid that starts on the culture's first weekday. The
 * same layout arithmetic serves both painting and hit-testing, so a click lands on the day drawn
 * there. DateItems from Dates decorate single days, and the selection is a list of dates painted
 * as a translucent overlay. The mouse handlers keep a focus day and an anchor day for range
 * selection, and every change of month, items or selection invalidates the control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Dratara.Windows.Forms
{
    /// <summary>
    /// None turns mouse selection off, and One keeps a single day. Shift ranges work in every other
    /// mode, but drag ranges work only in MultiExtended and MultiRange, which behave alike.
    /// </summary>
    public enum mcSelectionMode { None, One, MultiSimple, MultiExtended, MultiRange }

    /// <summary>
    /// Picks the direction of the gradient from BackColor1 to BackColor2. None fills with
    /// BackColor1 alone.
    /// </summary>
    public enum mcGradientMode { None, Horizontal, Vertical }

    public delegate void DayEventHandler(object sender, DayEventArgs e);

    /// <summary>
    /// The day under the mouse; Date is the date as text in the current culture's short format.
    /// </summary>
    public class DayEventArgs : EventArgs
    {
        /// <summary>
        /// Filled from ToShortDateString, so the text follows the thread's culture, not the
        /// calendar's Culture property.
        /// </summary>
        private readonly string _date;

        public DayEventArgs(string date)
        {
            _date = date;
        }

        public string Date
        {
            get { return _date; }
        }
    }

    /// <summary>
    /// How one date of a MonthCalendar is drawn; Tag carries the caller's data.
    /// </summary>
    public class DateItem
    {
        /// <summary>
        /// Only the day part of Date is compared when drawing. Color.Empty means unset: no
        /// BackColor1 means no fill, no BackColor2 means a solid fill, no BorderColor gives a black
        /// border when DrawBorder is set, and no DateColor keeps the default text colour.
        /// </summary>
        public DateTime Date;
        public Color BackColor1 = Color.Empty;
        public Color BackColor2 = Color.Empty;
        public Image BackgroundImage;
        public bool BoldedDate;
        public Color BorderColor = Color.Empty;
        public Color DateColor = Color.Empty;
        public bool DrawBorder;
        public mcGradientMode GradientMode = mcGradientMode.None;
        public object Tag;
    }

    /// <summary>
    /// The date items of a MonthCalendar; changes repaint the calendar.
    /// </summary>
    public class DateItemCollection : IEnumerable<DateItem>
    {
        /// <summary>
        /// Items are kept in the order they were added, and several items may name the same day.
        /// </summary>
        private readonly List<DateItem> _items = new List<DateItem>();
        private readonly Control _owner;

        internal DateItemCollection(Control owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public DateItem this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(DateItem item)
        {
            _items.Add(item);
            // Every change repaints the owning calendar, even a Remove of an item that is not in
            // the list.
            _owner.Invalidate();
        }

        public void AddRange(DateItem[] items)
        {
            _items.AddRange(items);
            _owner.Invalidate();
        }

        public void Remove(DateItem item)
        {
            _items.Remove(item);
            _owner.Invalidate();
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
            _owner.Invalidate();
        }

        public void Clear()
        {
            _items.Clear();
            _owner.Invalidate();
        }

        /// <summary>
        /// The items of the given day, in the order they were added.
        /// </summary>
        public DateItem[] DateInfo(DateTime date)
        {
            // Time of day is ignored on both sides, so an item dated at noon matches a query for
            // midnight.
            return _items.FindAll(i => i.Date.Date == date.Date).ToArray();
        }

        public IEnumerator<DateItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>
    /// One month as a grid of days: a header with the month's name, the weekday names, six weeks
    /// and an optional footer. Dates carries the colours of single days; days are selected with
    /// the mouse (Ctrl adds, Shift or a drag selects a range) or through SelectDate, SelectRange
    /// and SelectWeekday.
    /// </summary>
    public class MonthCalendar : Control
    {
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class MonthPart
        {
            private readonly Control _owner;
            private int _month = DateTime.Today.Month;
            private int _year = DateTime.Today.Year;
            internal MonthPart(Control owner) { _owner = owner; }
            /// <summary>
            /// Month and Year are not checked. A month outside 1 to 12 makes FirstOfMonth throw,
            /// and with it every paint. Changing them repaints but leaves the selection as it is.
            /// </summary>
            public int Month { get { return _month; } set { _month = value; _owner.Invalidate(); } }
            public int Year { get { return _year; } set { _year = value; _owner.Invalidate(); } }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class HeaderPart
        {
            public Font Font = Control.DefaultFont;
            public Color TextColor = Color.White;
            public bool MonthSelectors = true;
            public bool MonthContextMenu = true;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class FooterPart
        {
            public Font Font = Control.DefaultFont;
            /// <summary>
            /// ShowToday both draws today's date and reserves the footer's height; when it is off,
            /// the day rows grow into that space.
            /// </summary>
            public bool ShowToday = true;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class DaysPart
        {
            public Image BackgroundImage;
            public Font DateFont = Control.DefaultFont;
            public Font TextFont = Control.DefaultFont;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class FontPart
        {
            public Font Font = Control.DefaultFont;
        }

        private readonly MonthPart _activeMonth;
        private readonly HeaderPart _header = new HeaderPart();
        private readonly FooterPart _footer = new FooterPart();
        private readonly DaysPart _month = new DaysPart();
        private readonly FontPart _weekdays = new FontPart();
        private readonly FontPart _weeknumbers = new FontPart();
        private readonly DateItemCollection _dates;
        /// <summary>
        /// Dates without time of day, in the order they were selected; SelectedDates sorts a copy.
        /// </summary>
        private readonly List<DateTime> _selected = new List<DateTime>();
        private CultureInfo _culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// _focusDate is the day under the mouse and _anchor the day of the last plain or Ctrl
        /// click. DateTime.MinValue means there is none.
        /// </summary>
        private DateTime _focusDate = DateTime.MinValue;
        private DateTime _anchor = DateTime.MinValue;

        public event DayEventHandler DayGotFocus;
        public event DayEventHandler DayLostFocus;

        public MonthCalendar()
        {
            _activeMonth = new MonthPart(this);
            _dates = new DateItemCollection(this);
            // Turns on user painting with double buffering. ResizeRedraw makes the control redraw
            // on every resize, because its cells scale with its size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Size = new Size(190, 170);
            MinDate = new DateTime(1900, 1, 1);
            MaxDate = new DateTime(9998, 12, 31);
            SelectionMode = mcSelectionMode.MultiExtended;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MonthPart ActiveMonth { get { return _activeMonth; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderPart Header { get { return _header; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FooterPart Footer { get { return _footer; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DaysPart Month { get { return _month; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FontPart Weekdays { get { return _weekdays; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FontPart Weeknumbers { get { return _weeknumbers; } }

        public CultureInfo Culture
        {
            get { return _culture; }
            // A null culture falls back to the current culture. The culture decides the first
            // weekday, the month and weekday names, and how the day numbers and today's date are
            // written.
            set { _culture = value ?? CultureInfo.CurrentCulture; Invalidate(); }
        }

        public ImageList ImageList { get; set; }
        /// <summary>
        /// Kept as the layouts set them; this calendar has no navigation of its own for them to
        /// bound, and every day of its active month can be selected.
        /// </summary>
        public DateTime MinDate { get; set; }
        public DateTime MaxDate { get; set; }
        public mcSelectionMode SelectionMode { get; set; }
        public bool SelectTrailingDates { get; set; }
        public bool ShowTrailingDates { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateItemCollection Dates { get { return _dates; } }

        /// <summary>
        /// The selected days, sorted; a copy, so callers may change Dates while they walk it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<DateTime> SelectedDates
        {
            get
            {
                List<DateTime> l = new List<DateTime>(_selected);
                l.Sort();
                return l.AsReadOnly();
            }
        }

        private DateTime FirstOfMonth
        {
            get { return new DateTime(_activeMonth.Year, _activeMonth.Month, 1); }
        }

        /// <summary>
        /// None allows nothing. Otherwise a day must lie from the 1st of the active month up to,
        /// but not including, the 1st of the next month, unless SelectTrailingDates is set, which
        /// accepts any date.
        /// </summary>
        private bool CanSelect(DateTime date)
        {
            if (SelectionMode == mcSelectionMode.None) return false;
            DateTime first = FirstOfMonth;
            return SelectTrailingDates || (date >= first && date < first.AddMonths(1));
        }

        public void SelectDate(DateTime date)
        {
            // Time of day is dropped so that entries compare by day. A duplicate or refused day
            // returns without a repaint.
            date = date.Date;
            if (!CanSelect(date) || _selected.Contains(date)) return;
            _selected.Add(date);
            Invalidate();
        }

        public void SelectRange(DateTime from, DateTime to)
        {
            // Both ends are included, and a from later than to selects nothing. Each day goes
            // through SelectDate, so days outside the month are skipped unless SelectTrailingDates
            // is set.
            for (DateTime d = from.Date; d <= to.Date; d = d.AddDays(1))
                SelectDate(d);
        }

        public void SelectWeekday(DayOfWeek day)
        {
            DateTime first = FirstOfMonth;
            // Only days of the active month are visited, so this selects four or five days.
            for (DateTime d = first; d < first.AddMonths(1); d = d.AddDays(1))
                if (d.DayOfWeek == day) SelectDate(d);
        }

        public void ClearSelection()
        {
            // The anchor is kept, so a later Shift-click still ranges from the last clicked day.
            _selected.Clear();
            Invalidate();
        }

        /// <summary>
        /// The calendar as it is drawn now.
        /// </summary>
        public Bitmap Snapshot()
        {
            // Bitmap throws on a zero size, so the size is at least 1 by 1. Draw is called
            // directly, so Paint handlers add nothing to the picture. The caller owns the bitmap
            // and must dispose it.
            Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bmp))
                Draw(g);
            return bmp;
        }

        #region layout and drawing

        private int HeaderHeight { get { return _header.Font.Height + 6; } }
        private int WeekdaysHeight { get { return _weekdays.Font.Height + 4; } }
        private int FooterHeight { get { return _footer.ShowToday ? _footer.Font.Height + 4 : 0; } }

        private SizeF CellSize
        {
            get
            {
                // The height left after the header, the weekday row and the footer is split over
                // six rows, and Math.Max keeps the cell height positive on a control too short for
                // its fonts. With 13-pixel fonts, a height of 170 leaves 170 - 19 - 17 - 17 = 117,
                // which gives rows of 19.5.
                int rows = Height - HeaderHeight - WeekdaysHeight - FooterHeight;
                return new SizeF(Width / 7f, Math.Max(1, rows) / 6f);
            }
        }

        /// <summary>
        /// The first day shown: the first day of the week on or before the 1st of the month.
        /// </summary>
        private DateTime GridStart
        {
            get
            {
                DateTime first = FirstOfMonth;
                // Steps back to the culture's first weekday. With the 1st on a Wednesday (3) and
                // weeks starting on Monday (1), (3 - 1 + 7) % 7 = 2, so the grid starts two days
                // earlier; a Sunday 1st (0) gives 6. Adding 7 keeps the difference non-negative
                // before the modulo.
                int offset = ((int)first.DayOfWeek - (int)_culture.DateTimeFormat.FirstDayOfWeek + 7) % 7;
                return first.AddDays(-offset);
            }
        }

        private RectangleF CellRect(int index)
        {
            SizeF cs = CellSize;
            // Cells run row by row from index 0 to 41; for example, index 9 is row 1, column 2.
            return new RectangleF(index % 7 * cs.Width, HeaderHeight + WeekdaysHeight + index / 7 * cs.Height, cs.Width, cs.Height);
        }

        /// <summary>
        /// The day at the point, or DateTime.MinValue where no day is shown.
        /// </summary>
        private DateTime DateAt(Point p)
        {
            SizeF cs = CellSize;
            int top = HeaderHeight + WeekdaysHeight;
            // Points above the day grid or beside the control hit no day. Rows past the sixth,
            // which include the footer, are rejected next.
            if (p.Y < top || p.X < 0 || p.X >= Width) return DateTime.MinValue;
            int row = (int)((p.Y - top) / cs.Height), col = (int)(p.X / cs.Width);
            if (row > 5 || col > 6) return DateTime.MinValue;
            DateTime d = GridStart.AddDays(row * 7 + col);
            // A hidden trailing day counts as no day, so it can't take focus or be clicked.
            if (!ShowTrailingDates && d.Month != _activeMonth.Month) return DateTime.MinValue;
            return d;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
            // base.OnPaint raises Paint after the calendar is drawn, so handlers draw on top of
            // it.
            base.OnPaint(e);
        }

        private void Draw(Graphics g)
        {
            g.Clear(BackColor);
            DateTime first = FirstOfMonth;
            using (Brush hb = new SolidBrush(SystemColors.ActiveCaption))
            using (Brush ht = new SolidBrush(_header.TextColor))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(hb, 0, 0, Width, HeaderHeight);
                g.DrawString(first.ToString("MMMM yyyy", _culture), _header.Font, ht, new RectangleF(0, 0, Width, HeaderHeight), sf);
                SizeF cs = CellSize;
                DateTime day = GridStart;
                // Weekday names start from the grid's first day, so each heading sits over its own
                // column whatever the culture's first weekday is.
                for (int i = 0; i < 7; i++)
                    g.DrawString(_culture.DateTimeFormat.GetShortestDayName(day.AddDays(i).DayOfWeek), _weekdays.Font, Brushes.Black,
                        new RectangleF(i * cs.Width, HeaderHeight, cs.Width, WeekdaysHeight), sf);
                if (_month.BackgroundImage != null)
                    g.DrawImage(_month.BackgroundImage, 0, HeaderHeight + WeekdaysHeight, Width, cs.Height * 6);
                for (int i = 0; i < 42; i++, day = day.AddDays(1))
                {
                    bool trailing = day.Month != first.Month;
                    if (trailing && !ShowTrailingDates) continue;
                    DrawDay(g, day, CellRect(i), trailing, sf);
                }
                if (_footer.ShowToday)
                    g.DrawString(DateTime.Today.ToString("d", _culture), _footer.Font, Brushes.Black,
                        new RectangleF(0, Height - FooterHeight, Width, FooterHeight), sf);
            }
        }

        private void DrawDay(Graphics g, DateTime day, RectangleF r, bool trailing, StringFormat sf)
        {
            Color dateColor = trailing ? SystemColors.GrayText : ForeColor;
            bool bold = false;
            // Items are applied in the order they were added: later fills and images cover earlier
            // ones, the last DateColor that is set wins, and the day is bold if any item asks for
            // it.
            foreach (DateItem di in _dates.DateInfo(day))
            {
                if (di.BackColor1 != Color.Empty)
                {
                    Color c2 = di.BackColor2 == Color.Empty ? di.BackColor1 : di.BackColor2;
                    if (di.GradientMode == mcGradientMode.None || c2 == di.BackColor1)
                        using (Brush b = new SolidBrush(di.BackColor1)) g.FillRectangle(b, r);
                    else
                        using (Brush b = new LinearGradientBrush(r, di.BackColor1, c2,
                            di.GradientMode == mcGradientMode.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                            g.FillRectangle(b, r);
                }
                if (di.BackgroundImage != null) g.DrawImage(di.BackgroundImage, r);
                if (di.DrawBorder)
                    using (Pen p = new Pen(di.BorderColor == Color.Empty ? Color.Black : di.BorderColor))
                        g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
                if (di.DateColor != Color.Empty) dateColor = di.DateColor;
                bold |= di.BoldedDate;
            }
            // The selection is drawn after the items with alpha 110 of 255, so their colours still
            // show through it.
            if (_selected.Contains(day))
            {
                using (Brush b = new SolidBrush(Color.FromArgb(110, SystemColors.Highlight)))
                    g.FillRectangle(b, r);
            }
            if (day == _focusDate)
                g.DrawRectangle(Pens.DimGray, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
            // A font is made for each cell in its bold or regular style and disposed right after.
            using (Font f = new Font(_month.DateFont, bold ? FontStyle.Bold : FontStyle.Regular))
            using (Brush b = new SolidBrush(dateColor))
                g.DrawString(day.Day.ToString(_culture), f, b, r, sf);
        }

        #endregion

        #region mouse

        /// <summary>
        /// Raises DayLostFocus for the old day and then DayGotFocus for the new one, skipping
        /// MinValue, which stands for no day. Nothing happens when the day has not changed.
        /// </summary>
        private void SetFocusDate(DateTime date)
        {
            if (date == _focusDate) return;
            if (_focusDate != DateTime.MinValue && DayLostFocus != null)
                DayLostFocus(this, new DayEventArgs(_focusDate.ToShortDateString()));
            _focusDate = date;
            if (_focusDate != DateTime.MinValue && DayGotFocus != null)
                DayGotFocus(this, new DayEventArgs(_focusDate.ToShortDateString()));
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            DateTime d = DateAt(e.Location);
            SetFocusDate(d);
            // Dragging with the left button rebuilds the range from the anchor on every move, so
            // moving back shrinks it. With Ctrl the range is added to the earlier selection
            // instead. The anchor comes from a preceding click.
            if (e.Button == MouseButtons.Left && d != DateTime.MinValue && _anchor != DateTime.MinValue
                && (SelectionMode == mcSelectionMode.MultiRange || SelectionMode == mcSelectionMode.MultiExtended))
                SelectFromAnchor(d, (ModifierKeys & Keys.Control) == Keys.Control);
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control drops the focus day and raises DayLostFocus for it.
            SetFocusDate(DateTime.MinValue);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DateTime d = DateAt(e.Location);
            SetFocusDate(d);
            if (e.Button == MouseButtons.Left && d != DateTime.MinValue && SelectionMode != mcSelectionMode.None)
            {
                bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
                bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
                // Shift-click ranges from the anchor without moving it, so repeated Shift-clicks
                // pivot on the same day. In One mode Shift is ignored and the click acts as a
                // plain one.
                if (shift && _anchor != DateTime.MinValue && SelectionMode != mcSelectionMode.One)
                    SelectFromAnchor(d, ctrl);
                else
                {
                    // A plain click replaces the selection, and a Ctrl-click toggles the day and
                    // keeps the rest. In One mode Ctrl also clears first, so only the clicked day
                    // remains.
                    if (!ctrl || SelectionMode == mcSelectionMode.One) _selected.Clear();
                    if (ctrl && _selected.Contains(d)) _selected.Remove(d);
                    else SelectDate(d);
                    // The anchor moves to the clicked day even when SelectDate refused that day,
                    // as with a shown trailing day while SelectTrailingDates is off.
                    _anchor = d;
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        private void SelectFromAnchor(DateTime to, bool keep)
        {
            // Without keep the selection is rebuilt. The ends are put in order so a backward drag
            // works: an anchor on the 10th and the pointer on the 7th select the 7th to the 10th.
            if (!keep) _selected.Clear();
            if (to < _anchor) SelectRange(to, _anchor);
            else SelectRange(_anchor, to);
            Invalidate();
        }

        #endregion
    }
}
