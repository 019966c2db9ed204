/*
 * Shows twelve month calendars of one year in a flow panel and turns a mouse click on a focused
 * day into a DayClick event carrying that date. The DayGotFocus and DayLostFocus handlers of every
 * calendar set or clear one shared date string. The shared MouseClick handler parses that string
 * and raises the event. ActiveYear reads the year from the first calendar and writes it to all
 * twelve.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    using Dratara;
    using Dratara.Windows.Forms;
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class CalendarControl : UserControl
    {
        private Dratara.Windows.Forms.MonthCalendar[] _yearCalendar;
        /// <summary>
        /// Date string of the day that currently has focus in any of the calendars, or null when no
        /// day has focus.
        /// </summary>
        private string _dayFocus;
        private DayClickEventHandler dayClickHandler;
        private FlowLayoutPanel flowLayoutPanel1;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar1;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar2;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar3;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar5;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar6;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar7;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar8;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar9;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar10;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar11;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar12;
        private Dratara.Windows.Forms.MonthCalendar monthCalendar4;
        private System.ComponentModel.IContainer components = null;

        public CalendarControl()
        {
            this.InitializeComponent();
            // Built after InitializeComponent because the fields are null until then. The array
            // runs January to December by number, although the fields are declared and created in
            // a different order.
            this._yearCalendar = new Dratara.Windows.Forms.MonthCalendar[] {
                this.monthCalendar1, this.monthCalendar2, this.monthCalendar3, this.monthCalendar4, this.monthCalendar5, this.monthCalendar6, this.monthCalendar7, this.monthCalendar8, this.monthCalendar9, this.monthCalendar10, this.monthCalendar11,
                this.monthCalendar12
            };
        }

        /// <summary>
        /// Add and remove read the current delegate, combine or remove the handler, and swap the
        /// result in only if the field is unchanged. Otherwise they retry, so two concurrent
        /// subscriptions cannot overwrite each other.
        /// </summary>
        public event DayClickEventHandler DayClick
        {
            add
            {
                DayClickEventHandler handler;
                DayClickEventHandler handler2 = this.dayClickHandler;
                do
                {
                    handler = handler2;
                    DayClickEventHandler handler3 = (DayClickEventHandler) Delegate.Combine(handler, value);
                    handler2 = Interlocked.CompareExchange<DayClickEventHandler>(ref this.dayClickHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                DayClickEventHandler handler;
                DayClickEventHandler handler2 = this.dayClickHandler;
                do
                {
                    handler = handler2;
                    DayClickEventHandler handler3 = (DayClickEventHandler) Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<DayClickEventHandler>(ref this.dayClickHandler, handler3, handler);
                }
                while (handler2 != handler);
            }
        }

        private void monthCalendar1_DayGotFocus(object sender, Dratara.Windows.Forms.DayEventArgs e)
        {
            this._dayFocus = e.Date;
        }

        private void monthCalendar1_DayLostFocus(object sender, Dratara.Windows.Forms.DayEventArgs e)
        {
            this._dayFocus = null;
        }

        private void monthCalendar1_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that lands while no day has focus, or with no subscribers, raises nothing.
            if ((this._dayFocus != null) && (this.dayClickHandler != null))
            {
                // DateTime.Parse uses the current thread culture and throws FormatException on a
                // string it cannot read.
                DateTime day = DateTime.Parse(this._dayFocus);
                this.dayClickHandler(this, new DayClickEventArgs(day));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All twelve calendars receive the same settings and share the same three handlers, so a
        /// click reports the last focused day whichever calendar was clicked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(CalendarControl));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.monthCalendar1 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar2 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar3 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar5 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar6 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar7 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar8 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar9 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar10 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar11 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar12 = new Dratara.Windows.Forms.MonthCalendar();
            this.monthCalendar4 = new Dratara.Windows.Forms.MonthCalendar();
            this.flowLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar1);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar2);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar3);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar4);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar5);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar6);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar7);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar8);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar9);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar10);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar11);
            this.flowLayoutPanel1.Controls.Add(this.monthCalendar12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.monthCalendar1.ActiveMonth.Month = 1;
            this.monthCalendar1.ActiveMonth.Year = 0x7d6;
            this.monthCalendar1.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar1.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar1.Footer.ShowToday = false;
            this.monthCalendar1.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar1.Header.MonthContextMenu = false;
            this.monthCalendar1.Header.MonthSelectors = false;
            this.monthCalendar1.Header.TextColor = Color.White;
            this.monthCalendar1.ImageList = null;
            manager.ApplyResources(this.monthCalendar1, "monthCalendar1");
            this.monthCalendar1.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1b, 0x29, 0x120);
            this.monthCalendar1.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1b, 0x29, 0x120);
            this.monthCalendar1.Month.BackgroundImage = null;
            this.monthCalendar1.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar1.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar1.SelectTrailingDates = false;
            this.monthCalendar1.ShowTrailingDates = false;
            this.monthCalendar1.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar1.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar1.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar1.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar1.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar2.ActiveMonth.Month = 2;
            this.monthCalendar2.ActiveMonth.Year = 0x7d6;
            this.monthCalendar2.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar2.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar2.Footer.ShowToday = false;
            this.monthCalendar2.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar2.Header.MonthContextMenu = false;
            this.monthCalendar2.Header.MonthSelectors = false;
            this.monthCalendar2.Header.TextColor = Color.White;
            this.monthCalendar2.ImageList = null;
            manager.ApplyResources(this.monthCalendar2, "monthCalendar2");
            this.monthCalendar2.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1b, 0x33, 210);
            this.monthCalendar2.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1b, 0x33, 210);
            this.monthCalendar2.Month.BackgroundImage = null;
            this.monthCalendar2.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar2.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar2.Name = "monthCalendar2";
            this.monthCalendar2.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar2.SelectTrailingDates = false;
            this.monthCalendar2.ShowTrailingDates = false;
            this.monthCalendar2.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar2.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar2.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar2.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar2.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar3.ActiveMonth.Month = 3;
            this.monthCalendar3.ActiveMonth.Year = 0x7d6;
            this.monthCalendar3.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar3.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar3.Footer.ShowToday = false;
            this.monthCalendar3.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar3.Header.MonthContextMenu = false;
            this.monthCalendar3.Header.MonthSelectors = false;
            this.monthCalendar3.Header.TextColor = Color.White;
            this.monthCalendar3.ImageList = null;
            manager.ApplyResources(this.monthCalendar3, "monthCalendar3");
            this.monthCalendar3.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1b, 0x36, 0x278);
            this.monthCalendar3.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1b, 0x36, 0x278);
            this.monthCalendar3.Month.BackgroundImage = null;
            this.monthCalendar3.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar3.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar3.Name = "monthCalendar3";
            this.monthCalendar3.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar3.SelectTrailingDates = false;
            this.monthCalendar3.ShowTrailingDates = false;
            this.monthCalendar3.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar3.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar3.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar3.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar3.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar5.ActiveMonth.Month = 5;
            this.monthCalendar5.ActiveMonth.Year = 0x7d6;
            this.monthCalendar5.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar5.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar5.Footer.ShowToday = false;
            this.monthCalendar5.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar5.Header.MonthContextMenu = false;
            this.monthCalendar5.Header.MonthSelectors = false;
            this.monthCalendar5.Header.TextColor = Color.White;
            this.monthCalendar5.ImageList = null;
            manager.ApplyResources(this.monthCalendar5, "monthCalendar5");
            this.monthCalendar5.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x20, 0x305);
            this.monthCalendar5.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x20, 0x305);
            this.monthCalendar5.Month.BackgroundImage = null;
            this.monthCalendar5.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar5.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar5.Name = "monthCalendar5";
            this.monthCalendar5.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar5.SelectTrailingDates = false;
            this.monthCalendar5.ShowTrailingDates = false;
            this.monthCalendar5.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar5.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar5.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar5.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar5.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar6.ActiveMonth.Month = 6;
            this.monthCalendar6.ActiveMonth.Year = 0x7d6;
            this.monthCalendar6.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar6.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar6.Footer.ShowToday = false;
            this.monthCalendar6.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar6.Header.MonthContextMenu = false;
            this.monthCalendar6.Header.MonthSelectors = false;
            this.monthCalendar6.Header.TextColor = Color.White;
            this.monthCalendar6.ImageList = null;
            manager.ApplyResources(this.monthCalendar6, "monthCalendar6");
            this.monthCalendar6.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x23, 0x1bd);
            this.monthCalendar6.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x23, 0x1bd);
            this.monthCalendar6.Month.BackgroundImage = null;
            this.monthCalendar6.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar6.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar6.Name = "monthCalendar6";
            this.monthCalendar6.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar6.SelectTrailingDates = false;
            this.monthCalendar6.ShowTrailingDates = false;
            this.monthCalendar6.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar6.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar6.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar6.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar6.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar7.ActiveMonth.Month = 7;
            this.monthCalendar7.ActiveMonth.Year = 0x7d6;
            this.monthCalendar7.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar7.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar7.Footer.ShowToday = false;
            this.monthCalendar7.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar7.Header.MonthContextMenu = false;
            this.monthCalendar7.Header.MonthSelectors = false;
            this.monthCalendar7.Header.TextColor = Color.White;
            this.monthCalendar7.ImageList = null;
            manager.ApplyResources(this.monthCalendar7, "monthCalendar7");
            this.monthCalendar7.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x25, 0x382);
            this.monthCalendar7.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x25, 0x382);
            this.monthCalendar7.Month.BackgroundImage = null;
            this.monthCalendar7.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar7.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar7.Name = "monthCalendar7";
            this.monthCalendar7.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar7.SelectTrailingDates = false;
            this.monthCalendar7.ShowTrailingDates = false;
            this.monthCalendar7.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar7.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar7.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar7.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar7.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar8.ActiveMonth.Month = 8;
            this.monthCalendar8.ActiveMonth.Year = 0x7d6;
            this.monthCalendar8.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar8.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar8.Footer.ShowToday = false;
            this.monthCalendar8.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar8.Header.MonthContextMenu = false;
            this.monthCalendar8.Header.MonthSelectors = false;
            this.monthCalendar8.Header.TextColor = Color.White;
            this.monthCalendar8.ImageList = null;
            manager.ApplyResources(this.monthCalendar8, "monthCalendar8");
            this.monthCalendar8.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 40, 0x259);
            this.monthCalendar8.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 40, 0x259);
            this.monthCalendar8.Month.BackgroundImage = null;
            this.monthCalendar8.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar8.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar8.Name = "monthCalendar8";
            this.monthCalendar8.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar8.SelectTrailingDates = false;
            this.monthCalendar8.ShowTrailingDates = false;
            this.monthCalendar8.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar8.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar8.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar8.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar8.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar9.ActiveMonth.Month = 9;
            this.monthCalendar9.ActiveMonth.Year = 0x7d6;
            this.monthCalendar9.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar9.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar9.Footer.ShowToday = false;
            this.monthCalendar9.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar9.Header.MonthContextMenu = false;
            this.monthCalendar9.Header.MonthSelectors = false;
            this.monthCalendar9.Header.TextColor = Color.White;
            this.monthCalendar9.ImageList = null;
            manager.ApplyResources(this.monthCalendar9, "monthCalendar9");
            this.monthCalendar9.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x2e, 0x3e0);
            this.monthCalendar9.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x2e, 0x3e0);
            this.monthCalendar9.Month.BackgroundImage = null;
            this.monthCalendar9.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar9.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar9.Name = "monthCalendar9";
            this.monthCalendar9.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar9.SelectTrailingDates = false;
            this.monthCalendar9.ShowTrailingDates = false;
            this.monthCalendar9.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar9.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar9.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar9.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar9.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar10.ActiveMonth.Month = 10;
            this.monthCalendar10.ActiveMonth.Year = 0x7d6;
            this.monthCalendar10.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar10.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar10.Footer.ShowToday = false;
            this.monthCalendar10.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar10.Header.MonthContextMenu = false;
            this.monthCalendar10.Header.MonthSelectors = false;
            this.monthCalendar10.Header.TextColor = Color.White;
            this.monthCalendar10.ImageList = null;
            manager.ApplyResources(this.monthCalendar10, "monthCalendar10");
            this.monthCalendar10.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x31, 0x343);
            this.monthCalendar10.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x31, 0x343);
            this.monthCalendar10.Month.BackgroundImage = null;
            this.monthCalendar10.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar10.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar10.Name = "monthCalendar10";
            this.monthCalendar10.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar10.SelectTrailingDates = false;
            this.monthCalendar10.ShowTrailingDates = false;
            this.monthCalendar10.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar10.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar10.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar10.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar10.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar11.ActiveMonth.Month = 11;
            this.monthCalendar11.ActiveMonth.Year = 0x7d6;
            this.monthCalendar11.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar11.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar11.Footer.ShowToday = false;
            this.monthCalendar11.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar11.Header.MonthContextMenu = false;
            this.monthCalendar11.Header.MonthSelectors = false;
            this.monthCalendar11.Header.TextColor = Color.White;
            this.monthCalendar11.ImageList = null;
            manager.ApplyResources(this.monthCalendar11, "monthCalendar11");
            this.monthCalendar11.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x34, 460);
            this.monthCalendar11.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x34, 460);
            this.monthCalendar11.Month.BackgroundImage = null;
            this.monthCalendar11.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar11.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar11.Name = "monthCalendar11";
            this.monthCalendar11.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar11.SelectTrailingDates = false;
            this.monthCalendar11.ShowTrailingDates = false;
            this.monthCalendar11.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar11.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar11.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar11.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar11.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar12.ActiveMonth.Month = 12;
            this.monthCalendar12.ActiveMonth.Year = 0x7d6;
            this.monthCalendar12.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar12.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar12.Footer.ShowToday = false;
            this.monthCalendar12.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar12.Header.MonthContextMenu = false;
            this.monthCalendar12.Header.MonthSelectors = false;
            this.monthCalendar12.Header.TextColor = Color.White;
            this.monthCalendar12.ImageList = null;
            manager.ApplyResources(this.monthCalendar12, "monthCalendar12");
            this.monthCalendar12.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 0x37, 0x2a7);
            this.monthCalendar12.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 0x37, 0x2a7);
            this.monthCalendar12.Month.BackgroundImage = null;
            this.monthCalendar12.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar12.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar12.Name = "monthCalendar12";
            this.monthCalendar12.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar12.SelectTrailingDates = false;
            this.monthCalendar12.ShowTrailingDates = false;
            this.monthCalendar12.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar12.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar12.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar12.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar12.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            this.monthCalendar4.ActiveMonth.Month = 4;
            this.monthCalendar4.ActiveMonth.Year = 0x7d6;
            this.monthCalendar4.Culture = new System.Globalization.CultureInfo(Properties.Settings.Default.UICultureName);
            this.monthCalendar4.Footer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar4.Footer.ShowToday = false;
            this.monthCalendar4.Header.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.monthCalendar4.Header.MonthContextMenu = false;
            this.monthCalendar4.Header.MonthSelectors = false;
            this.monthCalendar4.Header.TextColor = Color.White;
            this.monthCalendar4.ImageList = null;
            manager.ApplyResources(this.monthCalendar4, "monthCalendar4");
            this.monthCalendar4.MaxDate = new DateTime(0x7e0, 11, 14, 15, 0x1c, 10, 0x16f);
            this.monthCalendar4.MinDate = new DateTime(0x7cc, 11, 14, 15, 0x1c, 10, 0x16f);
            this.monthCalendar4.Month.BackgroundImage = null;
            this.monthCalendar4.Month.DateFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar4.Month.TextFont = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar4.Name = "monthCalendar4";
            this.monthCalendar4.SelectionMode = Dratara.Windows.Forms.mcSelectionMode.MultiExtended;
            this.monthCalendar4.SelectTrailingDates = false;
            this.monthCalendar4.ShowTrailingDates = false;
            this.monthCalendar4.Weekdays.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar4.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.monthCalendar4.DayLostFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayLostFocus);
            this.monthCalendar4.MouseClick += new MouseEventHandler(this.monthCalendar1_MouseClick);
            this.monthCalendar4.DayGotFocus += new Dratara.Windows.Forms.DayEventHandler(this.monthCalendar1_DayGotFocus);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.flowLayoutPanel1);
            base.Name = "CalendarControl";
            this.flowLayoutPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public int ActiveYear
        {
            get
            {
                // Only the first calendar is read; it matches the others as long as the year is
                // changed through this setter.
                return this.monthCalendar1.ActiveMonth.Year;
            }
            set
            {
                // Writes the year to every calendar in the array.
                foreach (Dratara.Windows.Forms.MonthCalendar calendar in this._yearCalendar)
                {
                    calendar.ActiveMonth.Year = value;
                }
            }
        }

        public Dratara.Windows.Forms.MonthCalendar[] YearCalendar
        {
            get
            {
                return this._yearCalendar;
            }
        }
    }
}
