// Stand-in for the AJAX timer and panel of the Telerik.WebControls suite (RadAjaxTimer,
// RadAjaxPanel): only the members this project's file-waiting page uses. No AJAX: the timer
// writes a small script that posts the page back after Interval milliseconds; the postback raises
// the timer's Tick and the AjaxRequest of the RadAjaxPanel around it.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebControls
{
    public delegate void AjaxRequestEventHandler(object sender, AjaxRequestEventArgs e);

    public class AjaxRequestEventArgs : EventArgs
    {
        public AjaxRequestEventArgs(string p_Argument)
        {
            Argument = p_Argument;
        }

        public string Argument { get; private set; }
    }

    // A Panel whose AjaxRequest is raised by a RadAjaxTimer inside it.
    public class RadAjaxPanel : Panel
    {
        public event AjaxRequestEventHandler AjaxRequest;

        internal void RaiseAjaxRequest(string p_Argument)
        {
            if (AjaxRequest != null)
            {
                AjaxRequest(this, new AjaxRequestEventArgs(p_Argument));
            }
        }
    }

    public class RadAjaxTimer : Control, IPostBackEventHandler
    {
        public event EventHandler Tick;

        // Milliseconds until the postback; 0 or less writes no script.
        public int Interval
        {
            get
            {
                object v_Value = ViewState["Interval"];
                return v_Value == null ? 0 : (int)v_Value;
            }
            set { ViewState["Interval"] = value; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
            for (Control v_Parent = Parent; v_Parent != null; v_Parent = v_Parent.Parent)
            {
                RadAjaxPanel v_Panel = v_Parent as RadAjaxPanel;
                if (v_Panel != null)
                {
                    v_Panel.RaiseAjaxRequest(eventArgument);
                    break;
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Interval <= 0 || Page == null)
            {
                return;
            }
            writer.Write("<script type=\"text/javascript\">window.setTimeout(function () { "
                + Page.ClientScript.GetPostBackEventReference(this, "tick") + "; }, "
                + Interval.ToString(System.Globalization.CultureInfo.InvariantCulture) + ");</script>");
        }
    }
}
