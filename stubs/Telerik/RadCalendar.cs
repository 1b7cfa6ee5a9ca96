// Stand-in for the calendar of the Telerik.WebControls suite (RadCalendar): only the members this
// project's pages and generated classes use. The work is done by a System.Web Calendar inside:
// day clicks and month navigation post back through it and come out as SelectionChanged and
// DefaultViewChanged; its DayRender comes out as DayRender.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebControls.Base.Calendar;

namespace Telerik.WebControls.Base.Calendar
{
    // The part of the calendar on show; the calendar shows one month.
    public class CalendarView
    {
        /// <summary>
        /// Wraps the System.Web Calendar built in the RadCalendar constructor, which Init adds as a
        /// child control. Its selection, month-change and day-render handlers repack the System.Web
        /// event data into the small read-only types declared above (MonthView, RadDateCollection,
        /// RadCalendarDay) before raising the matching events. Settings other than the selected and
        /// visible dates live in this control's view state. RangeMinDate, RangeMaxDate and
        /// ShowOtherMonthsDays act only while days render, by making days unselectable or blank.
        /// </summary>
        internal CalendarView(string p_TitleContent)
        {
            TitleContent = p_TitleContent;
        }

        // The title as shown, formatted with RadCalendar.TitleFormat (e.g. "March 2008").
        public string TitleContent { get; private set; }
    }

    public class MonthView : CalendarView
    {
        internal MonthView(DateTime p_Month, string p_TitleFormat)
            : base(new DateTime(p_Month.Year, p_Month.Month, 1).ToString(p_TitleFormat))
        {
            MonthStartDate = new DateTime(p_Month.Year, p_Month.Month, 1);
            MonthEndDate = MonthStartDate.AddMonths(1).AddDays(-1);
        }

        public DateTime MonthStartDate { get; private set; }
        public DateTime MonthEndDate { get; private set; }
    }

    public class RadDate
    {
        internal RadDate(DateTime p_Date)
        {
            Date = p_Date;
        }

        public DateTime Date { get; private set; }
    }

    // Reads a date given in markup ("1980-01-01") and lets the page compiler write it back as
    // code (new DateTime(ticks)).
    public class DateValueConverter : System.ComponentModel.DateTimeConverter
    {
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)
                || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is DateTime)
            {
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                    typeof(DateTime).GetConstructor(new Type[] { typeof(long) }), new object[] { ((DateTime)value).Ticks });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class RadDateCollection : ReadOnlyCollectionBase
    {
        public RadDate this[int p_Index]
        {
            get { return (RadDate)InnerList[p_Index]; }
        }

        internal void Add(RadDate p_Date)
        {
            InnerList.Add(p_Date);
        }
    }

    public class RadCalendarDay
    {
        internal RadCalendarDay(DateTime p_Date)
        {
            Date = p_Date;
        }

        public DateTime Date { get; private set; }
    }
}

namespace Telerik.WebControls.Base.Calendar.Events
{
    public delegate void SelectedDatesEventHandler(object sender, SelectedDatesEventArgs e);
    public delegate void DefaultViewChangedEventHandler(object sender, DefaultViewChangedEventArgs e);
    public delegate void DayRenderEventHandler(object sender, DayRenderEventArgs e);

    public class SelectedDatesEventArgs : EventArgs
    {
        internal SelectedDatesEventArgs(RadDateCollection p_Dates)
        {
            SelectedDates = p_Dates;
        }

        public RadDateCollection SelectedDates { get; private set; }
    }

    public class DefaultViewChangedEventArgs : EventArgs
    {
        internal DefaultViewChangedEventArgs(CalendarView p_NewView)
        {
            NewView = p_NewView;
        }

        public CalendarView NewView { get; private set; }
    }

    public class DayRenderEventArgs : EventArgs
    {
        internal DayRenderEventArgs(RadCalendarDay p_Day, TableCell p_Cell)
        {
            Day = p_Day;
            Cell = p_Cell;
        }

        public RadCalendarDay Day { get; private set; }
        public TableCell Cell { get; private set; }
    }
}

namespace Telerik.WebControls
{
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadCalendar : WebControl, INamingContainer
    {
        private System.Web.UI.WebControls.Calendar m_Calendar = new System.Web.UI.WebControls.Calendar();

        public event Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventHandler SelectionChanged;
        public event Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventHandler DefaultViewChanged;
        public event Telerik.WebControls.Base.Calendar.Events.DayRenderEventHandler DayRender;

        public RadCalendar() : base(HtmlTextWriterTag.Div)
        {
            m_Calendar.ID = "cal";
            m_Calendar.SelectionMode = CalendarSelectionMode.Day;
            m_Calendar.TitleFormat = System.Web.UI.WebControls.TitleFormat.MonthYear;
            m_Calendar.SelectionChanged += new EventHandler(OnCalendarSelectionChanged);
            m_Calendar.VisibleMonthChanged += new MonthChangedEventHandler(OnCalendarMonthChanged);
            m_Calendar.DayRender += new System.Web.UI.WebControls.DayRenderEventHandler(OnCalendarDayRender);
            m_Calendar.SelectedDayStyle.Font.Bold = true;
        }

        public DateTime SelectedDate
        {
            get { return m_Calendar.SelectedDate; }
            set
            {
                m_Calendar.SelectedDate = value;
                // The month of a newly selected date comes into view.
                DateTime v_Shown = ShownMonth;
                if (v_Shown.Year != value.Year || v_Shown.Month != value.Month)
                {
                    m_Calendar.VisibleDate = value;
                }
            }
        }

        public DateTime VisibleDate
        {
            get { return m_Calendar.VisibleDate; }
            set { m_Calendar.VisibleDate = value; }
        }

        // The month on show (a MonthView).
        public CalendarView CalendarView
        {
            get { return new MonthView(ShownMonth, TitleFormat); }
        }

        public string TitleFormat
        {
            get { return (string)ViewState["TitleFormat"] ?? "MMMM yyyy"; }
            set { ViewState["TitleFormat"] = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(DateValueConverter))]
        public DateTime RangeMinDate
        {
            get { return GetDate("RangeMinDate", DateTime.MinValue); }
            set { ViewState["RangeMinDate"] = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(DateValueConverter))]
        public DateTime RangeMaxDate
        {
            get { return GetDate("RangeMaxDate", DateTime.MaxValue); }
            set { ViewState["RangeMaxDate"] = value; }
        }

        public bool ShowOtherMonthsDays
        {
            get { return GetBool("ShowOtherMonthsDays", true); }
            set { ViewState["ShowOtherMonthsDays"] = value; }
        }

        // Day clicks always post back here; the next three are accepted for the markup.
        public bool AutoPostBack { get; set; }
        public bool EnableMultiSelect { get; set; }
        public bool ShowRowHeaders { get; set; }

        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        // Set while a date picker uses this calendar as its shared popup: the picker shows the
        // popup, so this one renders nothing itself.
        internal bool SharedByPicker { get; set; }

        // The month the System.Web calendar shows: VisibleDate, or today's month when unset.
        private DateTime ShownMonth
        {
            get
            {
                DateTime v_Date = m_Calendar.VisibleDate;
                return v_Date == DateTime.MinValue ? m_Calendar.TodaysDate : v_Date;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (!Controls.Contains(m_Calendar))
            {
                Controls.Add(m_Calendar);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!SharedByPicker)
            {
                base.Render(writer);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The calendar takes the look given to this control; set at render time, so it is
            // not kept in view state.
            m_Calendar.ControlStyle.CopyFrom(ControlStyle);
            m_Calendar.CssClass = Skin.Length > 0 ? "RadCalendar_" + Skin : string.Empty;
            m_Calendar.Width = Unit.Empty;
            base.RenderContents(writer);
        }

        private void OnCalendarSelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged == null)
            {
                return;
            }
            RadDateCollection v_Dates = new RadDateCollection();
            foreach (DateTime v_Date in m_Calendar.SelectedDates)
            {
                v_Dates.Add(new RadDate(v_Date));
            }
            SelectionChanged(this, new Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventArgs(v_Dates));
        }

        private void OnCalendarMonthChanged(object sender, MonthChangedEventArgs e)
        {
            if (DefaultViewChanged != null)
            {
                DefaultViewChanged(this, new Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventArgs(new MonthView(e.NewDate, TitleFormat)));
            }
        }

        private void OnCalendarDayRender(object sender, System.Web.UI.WebControls.DayRenderEventArgs e)
        {
            DateTime v_Date = e.Day.Date;
            if (v_Date < RangeMinDate || v_Date > RangeMaxDate)
            {
                e.Day.IsSelectable = false;
            }
            if (e.Day.IsOtherMonth && !ShowOtherMonthsDays)
            {
                e.Day.IsSelectable = false;
                e.Cell.Controls.Clear();
                e.Cell.Text = "&nbsp;";
                return;
            }
            if (DayRender != null)
            {
                DayRender(this, new Telerik.WebControls.Base.Calendar.Events.DayRenderEventArgs(new RadCalendarDay(v_Date), e.Cell));
            }
        }

        private DateTime GetDate(string p_Key, DateTime p_Default)
        {
            object v_Value = ViewState[p_Key];
            return v_Value == null ? p_Default : (DateTime)v_Value;
        }

        private bool GetBool(string p_Key, bool p_Default)
        {
            object v_Value = ViewState[p_Key];
            return v_Value == null ? p_Default : (bool)v_Value;
        }
    }
}
