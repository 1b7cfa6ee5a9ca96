// Stand-in for the date picker of the Telerik.WebControls suite (RadDatePicker, RadDateInput):
// only the members this project's pages and generated classes use. A System.Web TextBox holds
// the date; a LinkButton posts back to open a RadCalendar (a System.Web Calendar) under it, and a
// day click there sets the date and closes it.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebControls.Base.Calendar;
using Telerik.WebControls.Base.Calendar.Events;

namespace Telerik.WebControls
{
    public class RadDateInput : TextBox
    {
        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        // .NET date format of the text; empty uses the culture's short date pattern.
        public string DateFormat
        {
            get { return (string)ViewState["DateFormat"] ?? string.Empty; }
            set { ViewState["DateFormat"] = value; }
        }

        internal string Format(DateTime p_Date)
        {
            return p_Date.ToString(DateFormat.Length > 0 ? DateFormat : "d", CultureInfo.CurrentCulture);
        }

        internal bool TryParse(string p_Text, out DateTime p_Date)
        {
            if (DateFormat.Length > 0
                && DateTime.TryParseExact(p_Text.Trim(), DateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out p_Date))
            {
                return true;
            }
            return DateTime.TryParse(p_Text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out p_Date);
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadDatePicker : WebControl, INamingContainer
    {
        private RadDateInput m_DateInput = new RadDateInput();
        private LinkButton m_PopupButton = new LinkButton();
        private RadCalendar m_Calendar = new RadCalendar();

        public RadDatePicker() : base(HtmlTextWriterTag.Span)
        {
            m_DateInput.ID = "dateInput";
            m_PopupButton.ID = "popupButton";
            m_PopupButton.Text = "&#9660;";
            m_PopupButton.ToolTip = "Open the calendar";
            m_PopupButton.CausesValidation = false;
            m_PopupButton.Click += new EventHandler(OnPopupClick);
            m_Calendar.ID = "calendar";
            m_Calendar.Visible = false;
            m_Calendar.SelectionChanged += new SelectedDatesEventHandler(OnCalendarSelectionChanged);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadDateInput DateInput
        {
            get { return m_DateInput; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadCalendar Calendar
        {
            get { return m_Calendar; }
        }

        [Browsable(false)]
        public LinkButton DatePopupButton
        {
            get { return m_PopupButton; }
        }

        // Another page's calendar given as the popup: its date range applies to this picker's
        // popup, and it renders nothing itself.
        [Browsable(false)]
        public RadCalendar SharedCalendar
        {
            get { return m_SharedCalendar; }
            set
            {
                m_SharedCalendar = value;
                if (value != null)
                {
                    value.SharedByPicker = true;
                }
            }
        }

        private RadCalendar m_SharedCalendar;

        // The date in the text box (as typed or as last set); MinValue when it holds no date.
        public DateTime SelectedDate
        {
            get
            {
                DateTime v_Date;
                if (m_DateInput.Text.Trim().Length > 0 && m_DateInput.TryParse(m_DateInput.Text, out v_Date))
                {
                    return v_Date;
                }
                object v_Value = ViewState["SelectedDate"];
                return v_Value == null ? DateTime.MinValue : (DateTime)v_Value;
            }
            set
            {
                ViewState["SelectedDate"] = value;
                m_DateInput.Text = value == DateTime.MinValue ? string.Empty : m_DateInput.Format(value);
            }
        }

        [TypeConverter(typeof(DateValueConverter))]
        public DateTime MinDate
        {
            get { return GetDate("MinDate", new DateTime(1980, 1, 1)); }
            set { ViewState["MinDate"] = value; }
        }

        [TypeConverter(typeof(DateValueConverter))]
        public DateTime MaxDate
        {
            get { return GetDate("MaxDate", new DateTime(2099, 12, 31)); }
            set { ViewState["MaxDate"] = value; }
        }

        public bool AllowEmpty { get; set; }

        public string Skin
        {
            get { return (string)ViewState["Skin"] ?? string.Empty; }
            set { ViewState["Skin"] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            if (!Controls.Contains(m_DateInput))
            {
                Controls.Add(m_DateInput);
                Controls.Add(m_PopupButton);
                Controls.Add(new LiteralControl("<div>"));
                Controls.Add(m_Calendar);
                Controls.Add(new LiteralControl("</div>"));
            }
        }

        /// <summary>
        /// The calendar opens through a server postback, and each click of the popup button toggles
        /// it shown or hidden; the Telerik picker opens its popup calendar in the browser without a
        /// postback.
        /// </summary>
        private void OnPopupClick(object sender, EventArgs e)
        {
            m_Calendar.Visible = !m_Calendar.Visible;
            if (m_Calendar.Visible)
            {
                DateTime v_Date = SelectedDate;
                m_Calendar.VisibleDate = v_Date == DateTime.MinValue ? DateTime.Today : v_Date;
                if (v_Date != DateTime.MinValue)
                {
                    m_Calendar.SelectedDate = v_Date;
                }
            }
        }

        private void OnCalendarSelectionChanged(object sender, SelectedDatesEventArgs e)
        {
            if (e.SelectedDates.Count > 0)
            {
                SelectedDate = e.SelectedDates[0].Date;
            }
            m_Calendar.Visible = false;
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The popup offers only the dates inside the picker's range and the range of its
            // calendar (or of the shared calendar).
            RadCalendar v_Range = m_SharedCalendar ?? m_Calendar;
            DateTime v_Min = v_Range.RangeMinDate > MinDate ? v_Range.RangeMinDate : MinDate;
            DateTime v_Max = v_Range.RangeMaxDate < MaxDate ? v_Range.RangeMaxDate : MaxDate;
            if (m_Calendar.RangeMinDate != v_Min)
            {
                m_Calendar.RangeMinDate = v_Min;
            }
            if (m_Calendar.RangeMaxDate != v_Max)
            {
                m_Calendar.RangeMaxDate = v_Max;
            }
            base.OnPreRender(e);
        }

        private DateTime GetDate(string p_Key, DateTime p_Default)
        {
            object v_Value = ViewState[p_Key];
            return v_Value == null ? p_Default : (DateTime)v_Value;
        }
    }
}
