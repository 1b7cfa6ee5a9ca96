// Stand-in for DayPilot.Web.Ui.DayPilotCalendar (the day/week event calendar): only the members
// the events page (Home/Events/Default) and its generated class use. It renders a System.Web Table with one column
// per day from StartDate and one row per hour from BusinessBeginsHour to BusinessEndsHour; each
// event of the bound data shows in the days it covers, at its starting hour. A click on an event
// posts back EventClick with its DataValueField value; a click on a free cell posts back
// FreeTimeClick with the cell's start time. The bound events are kept in view state.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DayPilot.Web.Ui
{
    public delegate void EventClickDelegate(string pk);
    public delegate void FreeClickDelegate(DateTime start);

    public enum UserActionHandling
    {
        Disabled,
        JavaScript,
        PostBack
    }

    public class DayPilotCalendar : WebControl, IPostBackEventHandler
    {
        private const string EventPrefix = "E:";
        private const string FreePrefix = "F:";
        private const string TimeFormat = "yyyy-MM-ddTHH:mm:ss";

        public event EventClickDelegate EventClick;
        public event FreeClickDelegate FreeTimeClick;

        public DayPilotCalendar() : base(HtmlTextWriterTag.Table)
        {
            DataStartField = string.Empty;
            DataEndField = string.Empty;
            DataTextField = string.Empty;
            DataValueField = string.Empty;
        }

        [Browsable(false)]
        public object DataSource { get; set; }

        public string DataStartField { get; set; }
        public string DataEndField { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }

        public int Days
        {
            get { return GetInt("Days", 1); }
            set { ViewState["Days"] = value; }
        }

        public DateTime StartDate
        {
            get
            {
                object v_Value = ViewState["StartDate"];
                return v_Value == null ? DateTime.Today : (DateTime)v_Value;
            }
            set { ViewState["StartDate"] = value.Date; }
        }

        public int BusinessBeginsHour
        {
            get { return GetInt("BusinessBeginsHour", 9); }
            set { ViewState["BusinessBeginsHour"] = value; }
        }

        public int BusinessEndsHour
        {
            get { return GetInt("BusinessEndsHour", 18); }
            set { ViewState["BusinessEndsHour"] = value; }
        }

        public UserActionHandling EventClickHandling
        {
            get
            {
                object v_Value = ViewState["EventClickHandling"];
                return v_Value == null ? UserActionHandling.Disabled : (UserActionHandling)v_Value;
            }
            set { ViewState["EventClickHandling"] = value; }
        }

        public UserActionHandling FreetimeClickHandling
        {
            get
            {
                object v_Value = ViewState["FreetimeClickHandling"];
                return v_Value == null ? UserActionHandling.Disabled : (UserActionHandling)v_Value;
            }
            set { ViewState["FreetimeClickHandling"] = value; }
        }

        // Reads start, end, text and value of every row of DataSource (a DataTable, DataView or
        // list) through the Data*Field names.
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            ArrayList v_Events = new ArrayList();
            foreach (object v_Row in Rows(DataSource))
            {
                DateTime v_Start = Convert.ToDateTime(DataBinder.GetPropertyValue(v_Row, DataStartField), CultureInfo.CurrentCulture);
                DateTime v_End = Convert.ToDateTime(DataBinder.GetPropertyValue(v_Row, DataEndField), CultureInfo.CurrentCulture);
                string v_Text = Convert.ToString(DataBinder.GetPropertyValue(v_Row, DataTextField), CultureInfo.CurrentCulture);
                string v_Value = Convert.ToString(DataBinder.GetPropertyValue(v_Row, DataValueField), CultureInfo.InvariantCulture);
                v_Events.Add(new object[] { v_Start, v_End < v_Start ? v_Start : v_End, v_Text, v_Value });
            }
            ViewState["Events"] = v_Events.ToArray();
        }

        private static IEnumerable Rows(object p_Source)
        {
            if (p_Source == null)
            {
                return new object[0];
            }
            DataTable v_Table = p_Source as DataTable;
            if (v_Table != null)
            {
                return v_Table.DefaultView;
            }
            IListSource v_ListSource = p_Source as IListSource;
            if (v_ListSource != null)
            {
                return v_ListSource.GetList();
            }
            return (IEnumerable)p_Source;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null)
            {
                return;
            }
            if (eventArgument.StartsWith(EventPrefix, StringComparison.Ordinal))
            {
                if (EventClick != null)
                {
                    EventClick(eventArgument.Substring(EventPrefix.Length));
                }
            }
            else if (eventArgument.StartsWith(FreePrefix, StringComparison.Ordinal))
            {
                DateTime v_Start;
                if (FreeTimeClick != null && DateTime.TryParseExact(eventArgument.Substring(FreePrefix.Length), TimeFormat,
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out v_Start))
                {
                    FreeTimeClick(v_Start);
                }
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "2");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int v_Days = Math.Max(1, Days);
            int v_First = Math.Max(0, Math.Min(23, BusinessBeginsHour));
            int v_Last = Math.Max(v_First, Math.Min(23, BusinessEndsHour - 1));
            object[] v_Events = (object[])ViewState["Events"] ?? new object[0];

            TableRow v_Header = new TableRow();
            v_Header.Cells.Add(new TableHeaderCell());
            for (int d = 0; d < v_Days; d++)
            {
                TableHeaderCell v_Day = new TableHeaderCell();
                v_Day.Text = HttpUtility.HtmlEncode(StartDate.AddDays(d).ToString("dddd d MMM yyyy", CultureInfo.CurrentCulture));
                v_Header.Cells.Add(v_Day);
            }
            v_Header.RenderControl(writer);

            for (int h = v_First; h <= v_Last; h++)
            {
                TableRow v_Row = new TableRow();
                TableCell v_Hour = new TableCell();
                v_Hour.Text = h.ToString("00") + ":00";
                v_Hour.Style["white-space"] = "nowrap";
                v_Hour.VerticalAlign = VerticalAlign.Top;
                v_Row.Cells.Add(v_Hour);
                for (int d = 0; d < v_Days; d++)
                {
                    v_Row.Cells.Add(HourCell(StartDate.AddDays(d), h, v_First, v_Last, v_Events));
                }
                v_Row.RenderControl(writer);
            }
        }

        private TableCell HourCell(DateTime p_Day, int p_Hour, int p_First, int p_Last, object[] p_Events)
        {
            TableCell v_Cell = new TableCell();
            v_Cell.VerticalAlign = VerticalAlign.Top;
            v_Cell.Height = Unit.Pixel(20);
            DateTime v_CellStart = p_Day.AddHours(p_Hour);
            if (FreetimeClickHandling == UserActionHandling.PostBack && Page != null)
            {
                v_Cell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(this,
                    FreePrefix + v_CellStart.ToString(TimeFormat, CultureInfo.InvariantCulture));
                v_Cell.Style["cursor"] = "pointer";
            }
            System.Text.StringBuilder v_Html = new System.Text.StringBuilder();
            foreach (object[] v_Event in p_Events)
            {
                DateTime v_Start = (DateTime)v_Event[0];
                DateTime v_End = (DateTime)v_Event[1];
                if (v_Start >= p_Day.AddDays(1) || (v_End <= p_Day && v_Start < p_Day))
                {
                    continue;
                }
                // Shown at its starting hour on its first day, at the first row on later days.
                int v_Row = v_Start < p_Day ? p_First : Math.Max(p_First, Math.Min(p_Last, v_Start.Hour));
                // Unlike DayPilot, which draws each event as a box spanning its duration, this
                // stub puts the event in a single hour cell only.
                if (v_Row != p_Hour)
                {
                    continue;
                }
                string v_Label = HttpUtility.HtmlEncode(v_Start.ToString("t", CultureInfo.CurrentCulture) + " - "
                    + v_End.ToString("t", CultureInfo.CurrentCulture) + " " + (string)v_Event[2]);
                if (EventClickHandling == UserActionHandling.PostBack && Page != null)
                {
                    v_Html.Append("<div class=\"DayPilotEvent\"><a href=\"#\" onclick=\"")
                        .Append(HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, EventPrefix + (string)v_Event[3])))
                        .Append("; if (event.stopPropagation) { event.stopPropagation(); } event.cancelBubble = true; return false;\">")
                        .Append(v_Label).Append("</a></div>");
                }
                else
                {
                    v_Html.Append("<div class=\"DayPilotEvent\">").Append(v_Label).Append("</div>");
                }
            }
            v_Cell.Text = v_Html.Length > 0 ? v_Html.ToString() : "&nbsp;";
            return v_Cell;
        }

        private int GetInt(string p_Key, int p_Default)
        {
            object v_Value = ViewState[p_Key];
            return v_Value == null ? p_Default : (int)v_Value;
        }
    }
}
